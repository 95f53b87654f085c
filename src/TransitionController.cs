/*
 * Every method here is empty, so attaching this component adds no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using FairyGUI;


public class TransitionController : MonoBehaviour
{

    public TransitionController()
    {
        
    }

    void OnDestroy()
    {
        
    }

    void Awake ()
    {

	}
	
	void Start ()
    {
        
    }
}
