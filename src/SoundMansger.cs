using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps one music player alive across scene loads; a later copy destroys itself in Awake.
/// </summary>
public class SoundMansger : MonoBehaviour 
{


	public static SoundMansger INSTANCE;
	public List<AudioClip> SoundsList;

	// Use this for initialization
	void Awake () 
	{
		getinstance ();
		if(INSTANCE != this)
		{
			Destroy(this.gameObject);
		}
	
	}


	/// <summary>
	/// Clip 1 plays only in "selectionscene" and clip 0 everywhere else, so SoundsList needs at
	/// least two clips.
	/// </summary>
	void OnLevelWasLoaded(int level)
	{

			if(Application.loadedLevelName == "selectionscene")
			{
				this.GetComponent<AudioSource>().clip = SoundsList[1];
				this.GetComponent<AudioSource>().Play();
			}
			else
			{
				this.GetComponent<AudioSource>().clip = SoundsList[0];
				this.GetComponent<AudioSource>().Play();
			}


	
	}


	public SoundMansger getinstance()
	{
		// INSTANCE is shared by every copy, so only the first one to wake keeps it.
		if(INSTANCE == null)
		{
			INSTANCE = this;
			DontDestroyOnLoad(this.gameObject);
			return INSTANCE;
		}
	
		return INSTANCE;
	}
}
