/*
 * When destroyed, asks the EducationNode singleton, if one exists, to run its own cleanup.
 */
using UnityEngine;
using FairyGUI;


public class PretreatEducationController : MonoBehaviour
{
	void OnDestroy()
	{
        if (EducationUI.EducationNode.Instance != null)
        {
            EducationUI.EducationNode.Instance.OnDestroy();
        }
    }
}
