/*
 * Switches the makeup tool grids for buttons named "1" to "7". A press plays the click sound,
 * enlarges the button, and activates only the matching grid through ShowGrid. Only button "1" also
 * shows the hand pointer and moves it. Awake forces a portrait aspect and rebuilds GridList from
 * the seven grid fields.
 */
using System.Collections.Generic;
using UnityEngine;

public class MakeUpGrid : MonoBehaviour {
    public GameObject lipstickgrid;
    public GameObject cheekshadegrid;
    public GameObject earringgrid;
    public GameObject eyelashesgrid;
    public GameObject eyeshadegrid;
    public GameObject eyebrowsgrid;
    public GameObject lensgrid;
    /// <summary>
    /// Public, but Awake replaces any list set in the inspector with a new one built from the
    /// fields.
    /// </summary>
    public List<GameObject> GridList;
    public GameObject handpointer;
    // Use this for initialization
    private void Awake() { //add the grids in list
        UnityEngine.Camera.main.aspect = 0.5625f;
        GridList = new List<GameObject>();
        GridList.Add(lipstickgrid);
        GridList.Add(cheekshadegrid);
        GridList.Add(earringgrid);
        GridList.Add(eyelashesgrid);
        GridList.Add(eyeshadegrid);
        GridList.Add(eyebrowsgrid);
        GridList.Add(lensgrid);
    }
	void OnMouseDown()
	{
        GameObject.Find("btnclicksound").GetComponent<AudioSource>().Play();
        transform.localScale = new Vector2(1.2f, 1.2f);
        string btnname = gameObject.name;
        if (btnname == "1") //show the lipstick grid
        {
            ShowGrid(lipstickgrid.name);
            // The pointer is activated before it is moved. The other buttons leave the pointer as
            // it is.
            handpointer.SetActive(true);
            handpointer.transform.position = new Vector2(0.11f, -4.60f);
        }
        if (btnname == "2") //show the cheekshade grid
        {
            ShowGrid(cheekshadegrid.name);
        }
        if (btnname == "3") //show the earring grid
        {
            ShowGrid(earringgrid.name);
        }
        if (btnname == "4") //show the eyelashes grid
        {
            ShowGrid(eyelashesgrid.name);
        }
        if (btnname == "5") //show the eyeshadegrid
        {
            ShowGrid(eyeshadegrid.name);
        }
        if (btnname == "6") //show the eyebrows grid
        {
            ShowGrid(eyebrowsgrid.name);
        }
        if (btnname == "7") //show the lens grid
        {
            ShowGrid(lensgrid.name);
            print(lensgrid.name);
        }
	}
    void OnMouseUp() {
        transform.localScale = Vector2.one;
    }
    /// <summary>
    /// Grids are compared by name, so they must be named distinctly; an unmatched name hides all
    /// seven.
    /// </summary>
    private void ShowGrid(string gridname)
    {
        print(gridname);
        foreach (GameObject grid in GridList)
        {
            if (grid.name.Equals(gridname))
            {
                grid.SetActive(true);
            }
            else {
                grid.SetActive(false);
            }
        }
    }
}
