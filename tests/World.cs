using System.Linq;
using UnityEngine;
using Xunit;
using static Scenes;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty world, with the game's static state as a fresh start leaves it.</summary>
public abstract class World
{
    protected World()
    {
        Player.Reset();
        TextManager.SCENENUMEBR = 1;
        SpaScene.cucumbercount = SpaScene.pimplecount = SpaScene.eyebroremoved = 0;
        dragscriptgenaric.facemaskcreambrush = dragscriptgenaric.flagpinkmask = false;
        eyeBallController.isdragging = false;
        SoundMansger.INSTANCE = null;
    }

    /// <summary>What each room holds: the camera, the click, sparkle and ouch sounds and the random cheer.</summary>
    protected static void Room()
    {
        Obj("Main Camera", typeof(Camera)).transform.localPosition = new Vector3(0, 0, -10);
        foreach (var sound in new[] { "btnclicksound", "sparklesound", "ouchsound" }) Obj(sound, typeof(AudioSource));
        Obj("randomsound", typeof(PlayRandomSound), typeof(AudioSource)).GetComponent<PlayRandomSound>().SoundList =
            Enumerable.Range(0, 5).Select(i => new AudioClip("cheer" + i)).ToList();
    }

    protected static float Alpha(GameObject g) => g.GetComponent<SpriteRenderer>().color.a;

    protected static void Rub(GameObject tool, GameObject on, float seconds)
    {
        Player.Press(tool);
        Player.Move(on.transform.position);
        Player.Run(seconds);
    }

    /// <summary>Stars, the sparkle sound and, unless only a sparkle is due, a random cheer.</summary>
    protected static void AssertCheer(bool cheer = true)
    {
        Assert.NotNull(GameObject.Find("starparticle(Clone)"));
        Assert.True(GameObject.Find("sparklesound").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(cheer, GameObject.Find("randomsound").GetComponent<AudioSource>().clip != null);
    }
}
