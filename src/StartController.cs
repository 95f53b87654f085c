/*
 * Does nothing but load the scene named Loading from Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartController : MonoBehaviour
{

    void Awake ()
    {

	}
	
	void Start ()
    {
        SceneManager.LoadScene("Loading");
	}

    void OnDestroy()
    {
        
    }
}
