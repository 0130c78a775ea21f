/*
 * Plays a randomly chosen clip from SoundList on this object's AudioSource.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayRandomSound: MonoBehaviour {
    public List<AudioClip> SoundList;
	void Start ()
	{
	}
	public void RandomSound()
	{
        // For example, Random.value 0.37 becomes 37, and 37 % 5 gives 2. Indices run from 0 to 4,
        // so SoundList needs at least five clips.
        int randomvalue = (int)(Random.value * 100);
        randomvalue %= 5;
        GetComponent<AudioSource>().clip = SoundList[randomvalue];
        GetComponent<AudioSource>().Play();
	}
}
