/*
 * Handles the dress-up item buttons, each Show method running from a UI button click. A method
 * reads the clicked button from the event system, spawns the category prefab at that button, and
 * animates it toward a fixed point on the character, using a sprite from the matching list. The
 * spawned object's name ("dress", "hair" and so on) is what DressupColliderManager compares with a
 * slot's own name. Each method also raises its category flag, and ShowNextButton shows the next
 * button once all five are set.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class DressupGridManager : MonoBehaviour {

    public GameObject dressprefab;
    public List<Sprite> dressesList;
    public GameObject hairprefab;
    public List<Sprite> hairList;
    public GameObject shoesprefab;
    public List<Sprite> shoesList;
    public GameObject earringprefab;
    public List<Sprite> earringList;
    public GameObject braceletprefab;
    public List<Sprite> braceletList;
    /// <summary>
    /// These flags are only set to true here and never cleared, so picking the same category twice
    /// still counts once.
    /// </summary>
    public bool flagdress;
    public bool flaghair;
    public bool flagshoes;
    public bool flagearring;
    public bool flagbraclet;
    public GameObject nextbutton;
    public GameObject handpointer;

    public void ShowDress()
    {
        flagdress = true;
        // Runs after the flag is set, so the fifth category picked is the one that reveals the
        // next button.
        ShowNextButton();
        GameObject.Find("btnclicksound").GetComponent<AudioSource>().Play();
        // The button's name is its 1-based position in the sprite list: a button named "3" shows
        // dressesList[2]. A name that is not an integer makes int.Parse throw. A number beyond the
        // list's count fails the list lookup.
        GameObject btn = EventSystem.current.currentSelectedGameObject;
        Vector3 newpos = btn.transform.position;
        GameObject dress = Instantiate(dressprefab, newpos, Quaternion.identity) as GameObject;
        dress.name = "dress";
        // Both components get 0.7 seconds, so the scaling and the move are timed to end together.
        dress.AddComponent<CCScaleTo>().create(Vector3.one, 0.7f);
        dress.AddComponent<CCMoveTo>().create(new Vector3(-1.71f, 0.02f, 0f), 0.7f);
        dress.GetComponent<SpriteRenderer>().sprite = dressesList[int.Parse(btn.name) - 1];
    }
    public void ShowHair()
    {
        flaghair = true;
        ShowNextButton();
        GameObject.Find("btnclicksound").GetComponent<AudioSource>().Play();
        GameObject btn = EventSystem.current.currentSelectedGameObject;
        Vector3 newpos = btn.transform.position;
        GameObject hair = Instantiate(hairprefab, newpos, Quaternion.identity) as GameObject;
        hair.name = "hair";
        hair.AddComponent<CCScaleTo>().create(Vector3.one, 0.7f);
        hair.AddComponent<CCMoveTo>().create(new Vector3(-1.6f, 3.395f, 0f), 0.7f);
        hair.GetComponent<SpriteRenderer>().sprite = hairList[int.Parse(btn.name) - 1];

    }
    public void ShowShoes()
    {
        flagshoes = true;
        ShowNextButton();
        GameObject.Find("btnclicksound").GetComponent<AudioSource>().Play();
        GameObject btn = EventSystem.current.currentSelectedGameObject;
        Vector3 newpos = btn.transform.position;
        GameObject shoes = Instantiate(shoesprefab, newpos, Quaternion.identity) as GameObject;
        shoes.name = "shoes";
        shoes.AddComponent<CCScaleTo>().create(Vector3.one, 0.7f);
        shoes.AddComponent<CCMoveTo>().create(new Vector3(-1.545f, -4.54f, 0f), 0.7f);
        shoes.GetComponent<SpriteRenderer>().sprite = shoesList[int.Parse(btn.name) - 1];
    }
    public void ShowBracelets()
    {
        flagbraclet = true;
        ShowNextButton();
        GameObject.Find("btnclicksound").GetComponent<AudioSource>().Play();
        GameObject btn = EventSystem.current.currentSelectedGameObject;
        Vector3 newpos = btn.transform.position;
        GameObject bracelet = Instantiate(braceletprefab, newpos, Quaternion.identity) as GameObject;
        bracelet.name = "bracelet";
        bracelet.AddComponent<CCScaleTo>().create(Vector3.one, 0.7f);
        bracelet.AddComponent<CCMoveTo>().create(new Vector3(0.296f, 2.03f, 0f), 0.7f);
        bracelet.GetComponent<SpriteRenderer>().sprite = braceletList[int.Parse(btn.name) - 1];
    }
    public void ShowEarrings()
    {
        flagearring = true;
        ShowNextButton();
        GameObject.Find("btnclicksound").GetComponent<AudioSource>().Play();
        GameObject btn = EventSystem.current.currentSelectedGameObject;
        Vector3 newpos = btn.transform.position;
        GameObject earring = Instantiate(earringprefab, newpos, Quaternion.identity) as GameObject;
        earring.name = "earring";
        earring.AddComponent<CCScaleTo>().create(Vector3.one, 0.7f);        
        earring.AddComponent<CCMoveTo>().create(new Vector3(-1.65f, 3.71f, 0f), 0.7f);
        earring.GetComponent<SpriteRenderer>().sprite = earringList[int.Parse(btn.name) - 1];
    }
    /// <summary>
    /// Hides the hand pointer on every pick, even before all five categories are done.
    /// </summary>
    private void ShowNextButton() {
        handpointer.SetActive(false);
        if (flagshoes && flaghair && flagearring && flagdress && flagbraclet) {
            nextbutton.SetActive(true);
        }
    }


}
