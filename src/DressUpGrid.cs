/*
 * Switches the dress-up item grids for buttons named "1" to "5". A press plays the shared click
 * sound, enlarges the button, activates the matching grid while hiding the other four, and moves
 * the hand pointer to a spot for that category. Awake forces a portrait aspect and gathers the
 * five grid fields into GridList, which ShowGrid walks. Releasing the button restores its scale.
 */
using System.Collections.Generic;
using UnityEngine;

public class DressUpGrid : MonoBehaviour {
    public GameObject dressgrid;
    public GameObject hairgrid;
    public GameObject shoesgrid;
    public GameObject braceletgrid;
    public GameObject earringgrid;
    /// <summary>
    /// Filled in Awake in a fixed order; ShowGrid can only switch grids that were added here.
    /// </summary>
    private List<GameObject> GridList;
    public GameObject handpointer;
    // Use this for initialization
    private void Awake() { //add the grids in list
        // 0.5625 is 9 divided by 16, so the camera uses a portrait width-to-height ratio whatever
        // the screen.
        UnityEngine.Camera.main.aspect = 0.5625f;
        GridList = new List<GameObject>();
        GridList.Add(dressgrid);
        GridList.Add(hairgrid);
        GridList.Add(shoesgrid);
        GridList.Add(braceletgrid);
        GridList.Add(earringgrid);
    }
	void OnMouseDown()
	{
        GameObject.Find("btnclicksound").GetComponent<AudioSource>().Play();
        transform.localScale = new Vector2(1.2f, 1.2f);
        string btnname = gameObject.name;
        if (btnname == "1") //show the dresses grid
        {
            ShowGrid(dressgrid.name);
            handpointer.transform.position = new Vector2(0.96f, 0.21f);
        }
        if (btnname == "2") //show the hairs grid
        {
            handpointer.transform.position = new Vector2(0.81f, 1.19f);
            ShowGrid(hairgrid.name);
        }
        if (btnname == "3") //show the shoes grid
        {
            handpointer.transform.position = new Vector2(0.96f, 0.21f);
            ShowGrid(shoesgrid.name);
        }
        if (btnname == "4") //show the braclets grid
        {
            handpointer.transform.position = new Vector2(0.95f, -1.3f);
            ShowGrid(braceletgrid.name);
        }
        if (btnname == "5")//show the earrings grid
        {
            handpointer.transform.position = new Vector2(0.96f, 0.21f);
            ShowGrid(earringgrid.name);
        }
	}
    void OnMouseUp() {
        transform.localScale = Vector2.one;
    }
    /// <summary>
    /// Grids are matched by name, so they need distinct names: a grid sharing the target's name
    /// would also stay active. A name matching no grid hides all five.
    /// </summary>
    private void ShowGrid(string gridname) {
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
