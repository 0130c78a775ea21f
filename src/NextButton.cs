/*
 * Handles the next, replay, rate and more buttons, telling them apart by object name. In the spa
 * and makeup scenes, next sets TextManager.SCENENUMEBR to 2 or 3 and loads the selection scene. In
 * the dress-up scene it sets the value to 1 and stays: it hides the grids, moves and shrinks the
 * character, shows the frame, plays a random sound, turns itself off and enables admanger. Replay
 * returns to the main scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class NextButton : MonoBehaviour {
    public List<GameObject> GridsList;
    public GameObject character;
    public GameObject frame;
    public GameObject randomsound;
    public GameObject admanger;
	void OnMouseDown()
	{
        GetComponent<AudioSource>().Play();
        transform.localScale = new Vector2(1.2f, 1.2f);
        if (name.Equals("next"))
        {
            GetComponent<Animator>().enabled = false;
        }
	}
    void OnMouseUp() {
        if (name.Equals("next"))//Next button in the levels
        {
            if (Application.loadedLevelName == "spascene")
            {
                // A static field keeps its value across scene loads, so the value set here is
                // still there after the selection scene loads.
                TextManager.SCENENUMEBR = 2;
                Application.LoadLevel("selectionscene");
            }
            if (Application.loadedLevelName == "makeup")
            {
                TextManager.SCENENUMEBR = 3;
                Application.LoadLevel("selectionscene");
            }
            if (Application.loadedLevelName == "dressupscene")
            {
                TextManager.SCENENUMEBR = 1;
                foreach (GameObject grid in GridsList)
                {
                    grid.SetActive(false);
                }
                character.transform.position = new Vector3(0.36f,0f,0f);
                character.transform.localScale = new Vector2(0.925f,0.925f);
                frame.SetActive(true);
                randomsound.GetComponent<PlayRandomSound>().RandomSound();
                gameObject.SetActive(false);
                admanger.SetActive(true);
            }
        }
        if (name.Equals("btn_replay"))//Next button in final screen
        {
            Application.LoadLevel("mainscene");
        }
        if (name.Equals("rate")) {
            print("rate");
        }
        if (name.Equals("more")) { 
            
        }
        transform.localScale = Vector2.one;
    }
}
