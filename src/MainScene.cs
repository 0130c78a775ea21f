/*
 * Runs the title screen. Four seconds after Start, the static play button is swapped for an
 * animated, clickable one, and the rate and more buttons appear. Presses are ignored while the
 * back-key dialogue is open. Releasing the object named "play" loads the selection scene.
 */
using UnityEngine;

public class MainScene : MonoBehaviour {
    public GameObject playbtn1;
    public GameObject playbtn2;
    public GameObject rateus;
    public GameObject morefun;
    public GameObject keybackdiaglogue;
    void Start() {
        UnityEngine.Camera.main.aspect = 0.5625f;
        Invoke("ShowPlayBtn", 4.0f);
    }
    void ShowPlayBtn() {
        playbtn1.SetActive(false);
        Animator anim = playbtn2.GetComponent<Animator>();
        playbtn2.GetComponent<SpriteRenderer>().enabled = true;
        // Renderer, collider and animator are enabled one by one, so playbtn2 can sit in the scene
        // invisible and unclickable until now.
        playbtn2.GetComponent<BoxCollider2D>().enabled = true;
        anim.enabled = true;
        rateus.SetActive(true);
        morefun.SetActive(true);
    }

	void OnMouseDown() {
        // This check stops the title buttons from reacting while the quit dialogue covers them.
        if (!keybackdiaglogue.activeSelf)
        {
            GetComponent<AudioSource>().Play();
            GetComponent<Animator>().enabled = false;
            transform.localScale = new Vector2(1.2f, 1.2f);
        }
    }
    void OnMouseUp() {
        if (!keybackdiaglogue.activeSelf) {
            if (gameObject.name == "play") {
                Application.LoadLevel("selectionscene"); 
            }
            if (gameObject.name == "rate us") {

            }
            if (gameObject.name == "more fun") {

            }
            transform.localScale = Vector2.one;
        }
    }
}
