/*
 * Tests the scenes before the spa: the splash timer, the main menu, the back key and quit
 * dialogue, the music object kept across loads, the TextManager talk in the selection scene, the
 * looping hint hand and the random cheer. xUnit makes a new instance for each test, so Opening
 * runs before every one of them. Time moves only through Player.Run and Player.Frame, and input
 * through Press, Release, Move and Key. Results are read from Application.loadedLevelName,
 * Player.quit and component state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class StartTests : World
{
    public StartTests() { Opening(); }

    [Fact]
    public void Splash_loads_the_main_scene_after_five_seconds()
    {
        Player.Load("splashscene");
        // The splash is still loaded at 4.9 s and switches to the main scene by 5.1 s.
        Player.Run(4.9f);
        Assert.Equal("splashscene", Application.loadedLevelName);
        Player.Run(0.2f);
        Assert.Equal("mainscene", Application.loadedLevelName);
    }

    [Fact]
    public void Main_menu_shows_its_buttons_after_four_seconds_and_play_opens_the_selection()
    {
        Player.Load("mainscene");
        var play = GameObject.Find("play");
        var menu = play.GetComponent<MainScene>();
        // playbtn1 is shown at 3.9 s and hidden by 4.1 s. By then the play button's renderer,
        // collider and animator are on, and rate-us and more-fun are shown.
        Player.Run(3.9f);
        Assert.True(menu.playbtn1.activeSelf);
        Player.Run(0.2f);
        Assert.False(menu.playbtn1.activeSelf);
        Assert.True(play.GetComponent<SpriteRenderer>().enabled && play.GetComponent<BoxCollider2D>().enabled && play.GetComponent<Animator>().enabled);
        Assert.True(menu.rateus.activeSelf && menu.morefun.activeSelf);

        // The press plays rate-us's sound, stops its animator and scales it to 1.2. The release
        // sets the scale back to 1.
        Player.Press(menu.rateus);
        Assert.True(menu.rateus.GetComponent<AudioSource>().isPlaying);
        Assert.False(menu.rateus.GetComponent<Animator>().enabled);
        Assert.Equal(1.2f, menu.rateus.transform.localScale.x);
        Player.Release();
        Assert.Equal(1f, menu.rateus.transform.localScale.x);
        Player.Press(play);
        Player.Release();
        Player.Frame();
        Assert.Equal("selectionscene", Application.loadedLevelName);
    }

    [Fact]
    public void Main_menu_ignores_taps_while_the_quit_dialogue_is_open()
    {
        Player.Load("mainscene");
        Player.Run(4.1f);
        var play = GameObject.Find("play");
        // While the quit dialogue is open, tapping play gives no sound and no scene change.
        play.GetComponent<MainScene>().keybackdiaglogue.SetActive(true);
        Player.Press(play);
        Player.Release();
        Player.Frame();
        Assert.False(play.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("mainscene", Application.loadedLevelName);
    }

    [Fact]
    public void Back_key_on_android_opens_the_quit_dialogue_or_goes_back_one_scene()
    {
        // The platform is Android for this test, and each listed scene gets just a keyback object.
        // The selection scene reuses the makeup builder.
        Application.platform = RuntimePlatform.Android;
        foreach (var level in new[] { "makeup", "dressupscene", "spascene" })
            Player.levels[level] = () => Obj("keyback", typeof(KeyBack));
        Player.levels["selectionscene"] = Player.levels["makeup"];
        // Each key is the scene loaded fresh, and its value the scene Escape is expected to lead
        // to.
        var back = new Dictionary<string, string> { ["makeup"] = "spascene", ["dressupscene"] = "makeup", ["spascene"] = "mainscene", ["selectionscene"] = "mainscene" };
        foreach (var step in back)
        {
            Player.Load(step.Key);
            Player.Key(KeyCode.Escape);
            Player.Frame();
            Assert.Equal(step.Value, Application.loadedLevelName);
        }
        var dialogue = GameObject.Find("keyback").GetComponent<KeyBack>().dialogue;
        // On the main scene, Escape opens the dialogue and does not leave the scene.
        Player.Key(KeyCode.Escape);
        Player.Frame();
        Assert.True(dialogue.activeSelf);
        Assert.Equal("mainscene", Application.loadedLevelName);
    }

    [Fact]
    public void Back_key_does_nothing_off_android()
    {
        Player.Load("mainscene");
        // Off Android, Escape leaves the dialogue closed.
        Player.Key(KeyCode.Escape);
        Player.Frame();
        Assert.False(GameObject.Find("keyback").GetComponent<KeyBack>().dialogue.activeSelf);
    }

    [Fact]
    public void Quit_dialogue_yes_quits_and_no_closes_it()
    {
        Player.Load("mainscene");
        var dialogue = GameObject.Find("keyback").GetComponent<KeyBack>().dialogue;
        dialogue.SetActive(true);
        // "no" closes the dialogue only on release, and "yes" sets Player.quit only on release.
        Player.Press(GameObject.Find("no"));
        Assert.True(dialogue.activeSelf);
        Player.Release();
        Assert.False(dialogue.activeSelf);
        dialogue.SetActive(true);
        Player.Press(GameObject.Find("yes"));
        Assert.False(Player.quit);
        Player.Release();
        Assert.True(Player.quit);
    }

    [Fact]
    public void Quit_dialogue_with_KeyBackClick_answers_a_press_on_android_only()
    {
        // This test builds the dialogue by hand, with no scene. Off Android the presses do
        // nothing. On Android a press on yes quits and a press on no hides the dialogue.
        var dialogue = Obj("dialogue");
        var yes = Obj(dialogue, "yes", typeof(KeyBackClick), typeof(BoxCollider2D));
        var no = Obj(dialogue, "no", typeof(KeyBackClick), typeof(BoxCollider2D));
        no.GetComponent<KeyBackClick>().exit = yes.GetComponent<KeyBackClick>().exit = dialogue;
        Player.Press(no);
        Player.Press(yes);
        Assert.True(dialogue.activeSelf);
        Assert.False(Player.quit);
        Application.platform = RuntimePlatform.Android;
        Player.Press(yes);
        Assert.True(Player.quit);
        Player.Press(no);
        Assert.False(dialogue.activeSelf);
    }

    [Fact]
    public void Music_outlives_loads_and_plays_the_talk_clip_on_the_selection_screen()
    {
        Player.Load("splashscene");
        var music = GameObject.Find("bgmusic");
        Assert.Equal("menu music", music.GetComponent<AudioSource>().clip.name);
        Application.LoadLevel("mainscene");
        Player.Frame();
        Player.Frame();
        // After two loads, Find still returns the same music object. Find skips it while it is
        // inactive.
        Assert.Same(music, GameObject.Find("bgmusic"));
        music.SetActive(false);
        Assert.Null(GameObject.Find("bgmusic"));
        music.SetActive(true);
        Application.LoadLevel("selectionscene");
        Player.Frame();
        // Loading the selection scene switches the music to the talk clip and plays it.
        Assert.Equal("talk music", music.GetComponent<AudioSource>().clip.name);
        Assert.True(music.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Spa_talk_is_typed_line_by_line_then_the_camera_moves_and_the_spa_loads()
    {
        Player.Load("selectionscene");
        var talk = GameObject.Find("skipbtn").GetComponent<TextManager>();
        var girl2 = talk.character2text.GetComponent<Text>();
        Player.Frame();
        // On the first frame the camera is at x=-5.5 and girl2 alone is speaking, with "H" typed.
        // After 0.1 s more it reads "Hi".
        Assert.Equal(-5.5f, Camera.main.transform.position.x);
        Assert.Equal("H", girl2.text);
        Assert.True(talk.character2text.activeInHierarchy && talk.character2animations[0].enabled);
        Assert.False(talk.character1text.activeInHierarchy || talk.character1animations[0].enabled);
        Player.Run(0.1f);
        Assert.Equal("Hi", girl2.text);

        var lines = new List<string>();
        var speaking = new HashSet<GameObject>();
        // Each frame adds the line Said returns, when there is one, until the first character
        // object goes inactive. One last call picks up the final line.
        while (talk.CharactersList[0].activeSelf)
        {
            var line = Said(speaking);
            if (line != null) lines.Add(line);
            Player.Frame();
        }
        lines.Add(Said(speaking));
        // There are 12 lines in all. The camera animation is on, it stands at (-6.45, 0.64, -10)
        // after 1.05 s, and 0.1 s later the spa loads.
        Assert.Equal(12, lines.Count);
        Assert.Equal("girl2 says: Hi there!", lines[0]);
        Assert.Equal("girl1 says: Hey, Whats up?", lines[1]);
        Assert.Equal("girl1 says: Yaaayyy!!", lines[11]);
        Assert.True(Camera.main.GetComponent<Animator>().enabled);
        Player.Run(1.05f);
        Assert.Equal(new Vector3(-6.45f, 0.64f, -10), Camera.main.transform.position);
        Assert.Equal("selectionscene", Application.loadedLevelName);
        Player.Run(0.1f);
        Assert.Equal("spascene", Application.loadedLevelName);
    }

    [Fact]
    public void Makeup_and_dressup_talks_stand_the_camera_at_their_place_and_skip_loads_at_once()
    {
        // Scene number 2 puts the camera at x=0 and skip loads makeup. Number 3 puts it at x=5.5
        // and skip loads the dress-up scene.
        foreach (var (scene, x, next) in new[] { (2, 0f, "makeup"), (3, 5.5f, "dressupscene") })
        {
            TextManager.SCENENUMEBR = scene;
            Player.Load("selectionscene");
            Player.Frame();
            Assert.Equal(x, Camera.main.transform.position.x);
            Player.Press(GameObject.Find("skipbtn"));
            Player.Frame();
            Assert.Equal(next, Application.loadedLevelName);
        }
    }

    [Fact]
    public void Hint_hand_moves_from_start_to_its_point_in_a_second_again_every_1_1_seconds()
    {
        var hand = Obj("hand", typeof(MovehandForever)).GetComponent<MovehandForever>();
        hand.startpoint = new Vector3(1, 1);
        hand.movepoint = new Vector3(3, -1);
        // The hand starts at (1, 1) and is near x=2 after 0.5 s, halfway to x=3. It is at (3, -1)
        // by 1.05 s and back at the start by 1.1 s, then at the end point again 1.05 s later.
        Player.Frame();
        Assert.Equal(hand.startpoint, hand.transform.localPosition);
        Player.Run(0.5f);
        Assert.Equal(2f, hand.transform.localPosition.x, 1);
        Player.Run(0.55f);
        Assert.Equal(hand.movepoint, hand.transform.localPosition);
        Player.Run(0.05f);
        Assert.Equal(hand.startpoint, hand.transform.localPosition);
        Player.Run(1.05f);
        Assert.Equal(hand.movepoint, hand.transform.localPosition);
    }

    [Fact]
    public void Random_cheer_plays_one_of_the_first_five_clips()
    {
        var cheer = Obj("randomsound", typeof(PlayRandomSound), typeof(AudioSource)).GetComponent<PlayRandomSound>();
        cheer.SoundList = new List<AudioClip>();
        for (int i = 0; i < 6; i++) cheer.SoundList.Add(new AudioClip("cheer" + i));
        var played = new HashSet<string>();
        // After 300 calls with six clips, the set of played names must be exactly the first five,
        // so the sixth clip is never chosen.
        for (int i = 0; i < 300; i++)
        {
            cheer.RandomSound();
            played.Add(cheer.GetComponent<AudioSource>().clip.name);
        }
        Assert.True(cheer.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(new[] { "cheer0", "cheer1", "cheer2", "cheer3", "cheer4" }, new SortedSet<string>(played));
    }
}
