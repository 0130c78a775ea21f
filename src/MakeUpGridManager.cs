/*
 * Applies makeup picks from the tool grids. Each public Show method runs from a UI button click,
 * reads the clicked button from the event system, and uses its name as a 1-based index into the
 * matching sprite list. Lipstick, earring, eyelash, eyebrow and lens picks spawn prefabs at the
 * button that scale and move toward the face. There, MakeupColliderManager slots with the same
 * name take over their sprites. Cheek and eye shade picks instead change the sprite of objects
 * already in the scene and enable a brush. Update checks the seven flags every frame and shows the
 * next button once all are true.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;

public class MakeUpGridManager : MonoBehaviour {

    public GameObject Lipstickprefab;
    public List<Sprite> LipstickList;
    public GameObject cheekshadebrush;
    public GameObject cheekshade;
    public List<Sprite> CheekshadeList;
    public GameObject Earringprefab;
    public List<Sprite> EarringList;
    public GameObject Eyelashprefab;
    public List<Sprite> EyelashesList;
    public GameObject eyeshade;
    public List<Sprite> EyeshadesList;
    public GameObject eyeshadebrush;
    public GameObject Eyebrowprefab;
    public List<Sprite> EyebrowsList;
    public GameObject Lensprefab;
    public List<Sprite> LensList;

    public List<GameObject> EyeBalls;
    /// <summary>
    /// earring and earringtag hold the latest earring pick until changeEarring runs 0.5 seconds
    /// later. A second pick within that time replaces both, so both pending calls update the newer
    /// earring.
    /// </summary>
    private GameObject earring;
    private int earringtag;
    private GameObject eyelash;
    private int eyelashtag;
    public List<GameObject> EyeBrows;
    public bool flaglipstick;
    public bool flagcheekshade;
    public bool flagearring;
    public bool flageyeshade;
    public bool flaglens;
    public bool flageybrows;
    public bool flaglashes;
    public GameObject nextbutton;
    public GameObject handpointer;

    //show LipStick Function to instantiate new lips prefab
    public void ShowLipsStick()
    {
        flaglipstick = true;
        GameObject.Find("btnclicksound").GetComponent<AudioSource>().Play();
        GameObject btn = EventSystem.current.currentSelectedGameObject;
        Vector3 newpos = btn.transform.position;
        GameObject lips = Instantiate(Lipstickprefab, newpos, Quaternion.identity) as GameObject;
        lips.name = "lips";
        lips.AddComponent<CCScaleTo>().create(Vector3.one,0.4f);
        lips.AddComponent<CCMoveTo>().create(new Vector3(0.51f,-2.44f,0f), 0.4f);
        // A button named "2" selects LipstickList[1]; a name that is not an integer makes
        // int.Parse throw.
        lips.GetComponent<SpriteRenderer>().sprite = LipstickList[int.Parse(btn.name) - 1];
        handpointer.SetActive(false);
    }
    public void ShowCheekshade() {//show cheekshade
        handpointer.SetActive(false);
        GameObject.Find("btnclicksound").GetComponent<AudioSource>().Play();
        GameObject btn = EventSystem.current.currentSelectedGameObject;
        cheekshade.GetComponent<SpriteRenderer>().sprite = CheekshadeList[int.Parse(btn.name) - 1];
        // Alpha 0 leaves the new cheek shade fully transparent; here only its sprite changes, and
        // the brush is switched on.
        cheekshade.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        cheekshadebrush.SetActive(true);
    }
    public void ShowEarring()//show earring
    {
        handpointer.SetActive(false);
        flagearring = true;
        GameObject.Find("btnclicksound").GetComponent<AudioSource>().Play();
        GameObject btn = EventSystem.current.currentSelectedGameObject;
        Vector3 newpos = btn.transform.position;
        earring = Instantiate(Earringprefab, newpos, Quaternion.identity) as GameObject;
        earring.name ="earring";
        earring.AddComponent<CCScaleTo>().create(Vector3.one, 0.7f);
        earring.AddComponent<CCMoveTo>().create(new Vector3(0.52f, -2.03f, 0f), 0.7f);
        // The earring first shows the button's own Image sprite. changeEarring swaps in
        // EarringList[earringtag - 1] after 0.5 seconds, before the 0.7-second move ends.
        earring.GetComponent<SpriteRenderer>().sprite = btn.GetComponent<Image>().sprite;
        earringtag = int.Parse(btn.name);
        Invoke("changeEarring",0.5f);
    }
    public void ShowEyelashes()//show Eyelashes
    {
        handpointer.SetActive(false);
        flaglashes = true;
        GameObject.Find("btnclicksound").GetComponent<AudioSource>().Play();
        GameObject btn = EventSystem.current.currentSelectedGameObject;
        Vector3 newpos = btn.transform.position;
        eyelash = Instantiate(Eyelashprefab, newpos, Quaternion.identity) as GameObject;
        eyelash.name = "eyelash";
        eyelash.AddComponent<CCScaleTo>().create(Vector3.one, 0.7f);
        eyelash.AddComponent<CCMoveTo>().create(new Vector3(0.55f, -0.09f, 0f), 0.7f);
        // Same two-step sprite as the earring: first the button image, then the EyelashesList
        // entry set by changeEyelash 0.5 seconds later.
        eyelash.GetComponent<SpriteRenderer>().sprite = btn.GetComponent<Image>().sprite;
        eyelashtag = int.Parse(btn.name);
        Invoke("changeEyelash", 0.5f);
    }
    public void ShowEyeshades()//show Eyeshades
    {
        handpointer.SetActive(false);
        GameObject.Find("btnclicksound").GetComponent<AudioSource>().Play();
        GameObject btn = EventSystem.current.currentSelectedGameObject;
        eyeshade.GetComponent<SpriteRenderer>().sprite = EyeshadesList[int.Parse(btn.name)-1];
        // As with cheek shade, the new eye shade starts fully transparent while its brush is
        // enabled.
        eyeshade.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        eyeshadebrush.SetActive(true); 
    }
    public void ShowEyeBrows() //show eyebrows
    {
        handpointer.SetActive(false);
        flageybrows = true;
        GameObject.Find("btnclicksound").GetComponent<AudioSource>().Play();
        GameObject btn = EventSystem.current.currentSelectedGameObject;

        getEyebrows(btn.transform.position, btn.name);
    }
    public void ShowLens()
    { //show Lens
        flaglens = true;
        GameObject.Find("btnclicksound").GetComponent<AudioSource>().Play();
        GameObject btn = EventSystem.current.currentSelectedGameObject;
        GetLens(btn.transform.position, btn.name);
    }

    /// <summary>
    /// Spawns one lens per entry in EyeBalls, each moving to its own eyeball's position, all with
    /// the same LensList sprite. An empty EyeBalls list spawns nothing.
    /// </summary>
    private void GetLens(Vector3 point, string btnname)
    {
        for (int i = 0; i < EyeBalls.Count; i++)
        {
            GameObject eyeball = EyeBalls[i];

            GameObject lens = Instantiate(Lensprefab, point, Quaternion.identity) as GameObject;
            lens.name = "lens";
            lens.AddComponent<CCScaleTo>().create(Vector3.one, 0.7f);
            lens.AddComponent<CCMoveTo>().create(eyeball.transform.position, 0.7f);
            lens.GetComponent<SpriteRenderer>().sprite = LensList[int.Parse(btnname) - 1];
        }
    }
    /// <summary>
    /// Spawns one eyebrow per entry in EyeBrows, each sent to its own target. Index 1 is mirrored:
    /// it starts at x scale -1.2, and its scale target keeps -1.2, so the flip holds during the
    /// animation. Other indices grow to 1.2 wide. MakeupColliderManager copies an eyebrow's scale
    /// into the slot, which carries the mirroring over.
    /// </summary>
    private void getEyebrows(Vector3 point, string btnname){
        for (int i = 0; i < EyeBrows.Count; i++)
        {
            GameObject eyebrow = EyeBrows[i];

            GameObject neweyebrow = Instantiate(Eyebrowprefab, point, Quaternion.identity) as GameObject;
            neweyebrow.name = "eyebrow";
            if (i == 1)
            {
                neweyebrow.transform.localScale = new Vector2(-1.2f, 1f);
                neweyebrow.AddComponent<CCScaleTo>().create(new Vector3(-1.2f, 1f, 1f), 0.6f);
            }
            else
            {
                neweyebrow.AddComponent<CCScaleTo>().create(new Vector3(1.2f, 1f, 1f), 0.6f);
            }
            neweyebrow.AddComponent<CCMoveTo>().create(eyebrow.transform.position, 0.7f);
            neweyebrow.GetComponent<SpriteRenderer>().sprite = EyebrowsList[int.Parse(btnname) - 1];
            print(eyebrow.transform.position);
        }
    }
    void changeEarring()//change the sprite of eaarring
    {
        earring.GetComponent<SpriteRenderer>().sprite= EarringList[earringtag - 1];
    }
    void changeEyelash() //change the sprite of eyelash
    {
        eyelash.GetComponent<SpriteRenderer>().sprite = EyelashesList[eyelashtag - 1];
    }

    // Update is called once per frame
	void Update () {
        // Checked every frame rather than after each pick, so the next button appears as soon as
        // the last of the seven flags becomes true.
        ShowNextButton();
	}

    void ShowNextButton()
    {     
        if (flagcheekshade && flagearring && flageybrows && flageyeshade && flaglashes && flaglens && flaglipstick){
            nextbutton.SetActive(true);
        }
    }
}
