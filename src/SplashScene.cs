using UnityEngine;

public class SplashScene : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// The splash screen stays up for five seconds before the main scene loads.
		Invoke("ChangeScene" ,5);
	}
	
	void ChangeScene () 
	{
		Application.LoadLevel("mainscene");
	}
}
