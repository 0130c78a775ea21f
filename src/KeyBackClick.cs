/*
 * On Android, clicking the object named "yes" quits the application, while "no" hides the exit
 * panel.
 */
using System;
using UnityEngine;
public class KeyBackClick : MonoBehaviour
{
	private ShowAdmob obj;
	public GameObject exit;
	void Start ()
	{
	}
	void OnMouseDown ()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			if(name.Equals("yes"))
			{
				Application.Quit();
			}
			if(name.Equals("no"))
			{
				exit.SetActive(false);
			}
		}
	}
}
