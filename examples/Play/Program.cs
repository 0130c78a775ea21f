// Plays the opening of the game on the engine stand-in: the splash, the main menu's play button, and the
// spa talk on the selection screen, up to the spa. Prints each scene that loads and each line said.
using System;
using System.Collections.Generic;
using UnityEngine;

Scenes.Opening();
Player.Load("splashscene");
var speaking = new HashSet<GameObject>();
string level = null;
while (level != "spascene")
{
    if (level != Application.loadedLevelName) Console.WriteLine("scene: " + (level = Application.loadedLevelName));
    var play = GameObject.Find("play");
    if (play != null && play.GetComponent<BoxCollider2D>().enabled)
    {
        Player.Press(play);
        Player.Release();
    }
    var line = Scenes.Said(speaking);
    if (line != null) Console.WriteLine("  " + line);
    Player.Frame();
}
