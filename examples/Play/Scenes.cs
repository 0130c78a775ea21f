// The host's part for the opening of the game: what the splash, main and selection scenes hold, as
// the engine stand-in's Player.levels. Only the objects and fields that their scripts use; no art.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static GameObject Obj(string name, params Type[] components) => Obj(null, name, components);

    public static GameObject Obj(GameObject parent, string name, params Type[] components)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        foreach (var type in components) g.AddComponent(type);
        return g;
    }

    public static void Opening()
    {
        Player.levels["splashscene"] = () =>
        {
            Music();
            Obj("splash", typeof(SplashScene));
        };
        Player.levels["mainscene"] = () =>
        {
            Music();
            Obj("Main Camera", typeof(Camera));
            var dialogue = Obj("keybackdialogue");
            foreach (var name in new[] { "yes", "no", "keyback" })
                Obj(name == "keyback" ? null : dialogue, name, typeof(KeyBack), typeof(BoxCollider2D)).GetComponent<KeyBack>().dialogue = dialogue;
            dialogue.SetActive(false);
            var playbtn1 = Obj("playbtn1");
            var buttons = new[] { "play", "rate us", "more fun" }
                .Select(n => Obj(n, typeof(MainScene), typeof(AudioSource), typeof(Animator), typeof(SpriteRenderer), typeof(BoxCollider2D))).ToList();
            foreach (var menu in buttons.Select(b => b.GetComponent<MainScene>()))
            {
                menu.playbtn1 = playbtn1;
                menu.playbtn2 = buttons[0];
                menu.rateus = buttons[1];
                menu.morefun = buttons[2];
                menu.keybackdiaglogue = dialogue;
            }
            buttons[0].GetComponent<SpriteRenderer>().enabled = buttons[0].GetComponent<BoxCollider2D>().enabled = buttons[0].GetComponent<Animator>().enabled = false;
            buttons[1].SetActive(false);
            buttons[2].SetActive(false);
        };
        Player.levels["selectionscene"] = () =>
        {
            Obj("Main Camera", typeof(Camera), typeof(Animator)).GetComponent<Animator>().enabled = false;
            var talk = Obj("skipbtn", typeof(TextManager), typeof(BoxCollider2D)).GetComponent<TextManager>();
            var girls = new[] { "girl1", "girl2" }.Select(n => Obj(n, typeof(Animator))).ToList();
            var texts = girls.Select(g => Obj(Obj(Obj(g, "bubble"), "canvas"), g.name + " says", typeof(Text))).ToList();
            texts.ForEach(t => t.transform.parent.parent.gameObject.SetActive(false));
            talk.character1text = texts[0];
            talk.character2text = texts[1];
            talk.character1animations = new List<Animator> { girls[0].GetComponent<Animator>() };
            talk.character2animations = new List<Animator> { girls[1].GetComponent<Animator>() };
            talk.CharactersList = girls;
        };
    }

    static void Music()
    {
        var music = Obj("bgmusic", typeof(SoundMansger), typeof(AudioSource)).GetComponent<SoundMansger>();
        music.SoundsList = new List<AudioClip> { new AudioClip("menu music"), new AudioClip("talk music") };
    }

    /// <summary>The line a girl has finished, once her bubble is gone; null while none has.</summary>
    public static string Said(HashSet<GameObject> speaking)
    {
        var talk = GameObject.Find("skipbtn")?.GetComponent<TextManager>();
        foreach (var text in talk == null ? new GameObject[0] : new[] { talk.character1text, talk.character2text })
        {
            if (text.activeInHierarchy) speaking.Add(text);
            else if (speaking.Remove(text)) return text.name + ": " + text.GetComponent<Text>().text.Replace("\n", "");
        }
        return null;
    }
}
