/*
 * Handles the back key and the quit dialogue. On Android, Escape opens the dialogue in the main
 * scene. In the makeup, dress-up, spa and selection scenes it loads the scene before them: spa,
 * makeup, main and main. The dialogue's "yes" and "no" buttons use the same script to quit the app
 * or close the dialogue.
 */
using UnityEngine;

public class KeyBack : MonoBehaviour {

    public GameObject dialogue;
    void OnMouseDown() {
        // Shrinks on press; the release handler restores the scale before acting.
        transform.localScale = new Vector2(0.8f, 0.8f);
    }
    void OnMouseUp() {
        transform.localScale = Vector2.one;
        if (gameObject.name == "yes")
        {
            Application.Quit(); 
        }
        if (gameObject.name == "no") {
            dialogue.SetActive(false);
        }
    }
    // Update is called once per frame
	void Update () {
        if (Application.platform == RuntimePlatform.Android) {
            if (Input.GetKeyDown(KeyCode.Escape)) {
                if (Application.loadedLevelName == "mainscene")
                {
                    print("quiting appllicatoin");
                    dialogue.SetActive(true);
                }
                if (Application.loadedLevelName == "makeup") {
                    Application.LoadLevel("spascene");
                }
                if (Application.loadedLevelName == "dressupscene") {
                    Application.LoadLevel("makeup");
                }
                if (Application.loadedLevelName == "spascene") {
                    Application.LoadLevel("mainscene");
                }
                if (Application.loadedLevelName == "selectionscene") {
                    Application.LoadLevel("mainscene");
                }
            }
        }
	}
}
