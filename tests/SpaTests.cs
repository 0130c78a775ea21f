/*
 * Runs the spa scene through its tool steps. Spa registers a builder for "spascene" in
 * Player.levels, loads it and advances one frame, and each test passes a callback that adds its
 * own face spots and tools. The helpers share the fields below. Tool copies the current masks,
 * dust, drops, shower and towel button into each drag script when the tool is made, so a test must
 * build those first. Tests then press, move, rub and release through Player, and assert on alpha,
 * positions, static SpaScene counters and the panel swap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Scenes;

public class SpaTests : World
{
    /// <summary>
    /// These are set by the builders and read back by Tool and Part. Each holds whatever the last
    /// test callback made, and stays null if the test never built it.
    /// </summary>
    GameObject hand, star, panel, nextTool, towelbtn, greenmask, pinkmask, dust, shower;
    /// <summary>
    /// This one list is handed by reference to every tool made after it, as waterdrops.
    /// </summary>
    List<GameObject> drops;

    /// <summary>Loads a spa with the sounds, the cheer, the brows and eye, the hint hand, the star prefab,
    /// this tool panel and the next one, and what the test adds.</summary>
    void Spa(Action add)
    {
        // The builder only runs when the level loads, so these fields are valid only after
        // Player.Load. The add callback runs last, so it can rely on hand, star, panel and
        // nextTool.
        Player.levels["spascene"] = () =>
        {
            Room();
            Obj("eyebrow1");
            Obj("eyebrow2");
            Obj("eye", typeof(eyeBallController));
            hand = Obj("handpointer");
            // The hint hand starts hidden. Tests expect it to show only while a tool is held.
            hand.SetActive(false);
            // star keeps what Player.Asset returns for the scene object, and that is handed to
            // tools and spots as starparticle. Tests later look for "starparticle(Clone)".
            star = Player.Asset(Obj("starparticle"));
            panel = Obj("tools");
            nextTool = Obj("next tools");
            // The next panel stays hidden until a step ends. AssertNextTool then checks that it is
            // active and at the origin.
            nextTool.SetActive(false);
            add();
        };
        Player.Load("spascene");
        // One frame runs after the load, before the test presses anything.
        Player.Frame();
    }

    /// <summary>A tool on the panel, wired to what the test has made so far.</summary>
    GameObject Tool(string name, float x, params string[] children)
    {
        // The tool is a child of the panel, so sliding the panel carries it along. Its rest height
        // is -4, for example the shower at x=2 is expected back at (2, -4) after a release.
        var tool = Obj(panel, name, typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource), typeof(BoxCollider2D), typeof(dragscriptgenaric));
        tool.transform.localPosition = new Vector3(x, -4);
        // Named children such as "dot", "shadow", "steam", "collider" or "pluckerdrag" get a
        // renderer, animator and particle system. Tests read "steam" and "pluckerdrag" back with
        // FindChild.
        foreach (var child in children) Obj(tool, child, typeof(SpriteRenderer), typeof(Animator), typeof(ParticleSystem));
        var drag = tool.GetComponent<dragscriptgenaric>();
        drag.handpointer = hand;
        drag.starparticle = star;
        // The panel is the tool's own panel and nextTool the hidden one. A finished step is
        // expected to slide the panel to (-7, 0) and bring nextTool to zero.
        drag.CURENTOOL = panel;
        drag.NEXTTOOL = nextTool;
        // The hint point is one unit above the rest spot. For the shower at x=2 the holding test
        // expects the hand at (2, -3).
        drag.handpoint = new Vector3(x, -3);
        // These copy the field values as they are right now. A mask, drops, shower or towel button
        // made later never reaches this tool.
        drag.greenmask = greenmask;
        drag.pinkmask = pinkmask;
        drag.dust = dust;
        drag.waterdrops = drops;
        drag.shower = shower;
        drag.towelbtn = towelbtn;
        return tool;
    }

    /// <summary>
    /// Makes the shower at x=2 with a dot and a particle child, and stores it in the shared field
    /// so later tools receive it. It is locked by turning off both its collider and its animator,
    /// the pair Locked checks. Tests that want it usable switch the collider back on.
    /// </summary>
    GameObject Shower(string name)
    {
        shower = Tool(name, 2, "dot", "showerparticle");
        shower.GetComponent<BoxCollider2D>().enabled = shower.GetComponent<Animator>().enabled = false;
        return shower;
    }

    /// <summary>The towel button, locked or not, and the towel that it swaps in.</summary>
    GameObject Towel(bool locked)
    {
        // The button sits at (3, -4) and carries a SpaScene, so Part can give it the hint hand,
        // the star and the towel.
        towelbtn = Obj("towel_btn", typeof(SpaScene), typeof(SpriteRenderer), typeof(Animator), typeof(BoxCollider2D));
        towelbtn.transform.localPosition = new Vector3(3, -4);
        // Locked means the collider and the animator are both off, matching Locked below.
        towelbtn.GetComponent<BoxCollider2D>().enabled = towelbtn.GetComponent<Animator>().enabled = !locked;
        // The towel is made after towelbtn is set, so its drag script receives this button. It
        // stays hidden until the button is pressed.
        var towel = Tool("towel", 0);
        towel.SetActive(false);
        Part(towelbtn).towel = towel;
        return towel;
    }

    /// <summary>A thing on the face: the masks, slices, pimples, hairs and the blackhead spot.</summary>
    static GameObject Face(string name, float x, float y, float alpha, params Type[] components)
    {
        // A SpriteRenderer is always appended, so the alpha below can be set whatever types the
        // caller asks for.
        var thing = Obj(name, components.Append(typeof(SpriteRenderer)).ToArray());
        thing.transform.localPosition = new Vector3(x, y);
        // Alpha 0 gives an empty mask or dry drops that tools fill in. Alpha 1 gives wet drops or
        // visible dust that tools clear.
        thing.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
        return thing;
    }

    /// <summary>
    /// Both masks sit at (0, 1) with a circle collider for tools to touch.
    /// </summary>
    static GameObject Mask(string name, float alpha) => Face(name, 0, 1, alpha, typeof(CircleCollider2D));

    /// <summary>
    /// Makes two drops at x = -0.3 and 0.3, at height 1, all with the same alpha.
    /// </summary>
    static List<GameObject> Drops(float alpha) => new[] { -0.3f, 0.3f }.Select(x => Face("drop", x, 1, alpha)).ToList();

    SpaScene Part(GameObject thing)
    {
        // The thing must already carry a SpaScene. Part only adds the hint hand and the star to
        // it.
        var spa = thing.GetComponent<SpaScene>();
        spa.handpointer = hand;
        spa.starparticle = star;
        return spa;
    }

    /// <summary>A spot on the face that a tool works on by touching it.</summary>
    SpaScene Spot(string name, float x, float y, params Type[] more)
    {
        // SpaScene and BoxCollider2D are added after any extra types the caller asks for.
        var spot = Face(name, x, y, 1, more.Concat(new[] { typeof(SpaScene), typeof(BoxCollider2D) }).ToArray());
        // The spot's collider is a trigger, so a dragged tool passes over it rather than being
        // stopped.
        spot.GetComponent<BoxCollider2D>().isTrigger = true;
        return Part(spot);
    }

    static GameObject NextButton() => Obj("next", typeof(NextButton), typeof(AudioSource), typeof(Animator), typeof(BoxCollider2D));

    /// <summary>
    /// A tool counts as unlocked if either its collider or its animator is on.
    /// </summary>
    static bool Locked(GameObject g) => !g.GetComponent<BoxCollider2D>().enabled && !g.GetComponent<Animator>().enabled;

    /// <summary>A tool's step is over: its drag script gone, the tool greyed, stars and a cheer.</summary>
    static void AssertDone(GameObject tool)
    {
        // One frame is run so the end of the step has taken effect before the checks.
        Player.Frame();
        Assert.Null(tool.GetComponent<dragscriptgenaric>());
        Assert.Equal(Color.gray, tool.GetComponent<SpriteRenderer>().color);
        AssertCheer();
    }

    /// <summary>Stars, a cheer, and after 0.5 s this panel slid out and the next one in.</summary>
    void AssertNextTool()
    {
        AssertCheer();
        // Half a second after the cheer, the panel is expected at x=-7 and the next panel at the
        // origin.
        Player.Run(0.5f);
        Assert.Equal(new Vector3(-7, 0), panel.transform.localPosition);
        Assert.True(nextTool.activeSelf);
        Assert.Equal(Vector3.zero, nextTool.transform.localPosition);
    }

    [Fact]
    public void Cucumber_slices_go_on_the_eyes_then_the_next_tool_comes_and_the_shower_washes_one_off()
    {
        var slices = new List<GameObject>();
        var cucumbers = new List<GameObject>();
        Spa(() =>
        {
            foreach (var x in new[] { -1f, 1f })
            {
                // There is one hidden slice over each eye, at x=-1 and x=1. Each has a cucumber
                // tool at the same x.
                var slice = Spot("lemonbig", x, 1.5f, typeof(AudioSource));
                slice.GetComponent<SpriteRenderer>().enabled = false;
                // Both slices share one list, so each slice can see the other.
                slice.cucumerberList = slices;
                slices.Add(slice.gameObject);
                cucumbers.Add(Tool("lemonsmall", x));
            }
            greenmask = Mask("greenmask", 0);
            // The shower is unlocked only by its collider, and Locked treats that as usable.
            Shower("shower").GetComponent<BoxCollider2D>().enabled = true;
        });
        // One slice placed: it shows at full scale and its cucumber is hidden, but the next panel
        // must still be hidden.
        Rub(cucumbers[0], slices[0], 0.3f);
        Assert.True(slices[0].GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(new Vector3(1, 1, 0), slices[0].transform.localScale);
        Assert.False(cucumbers[0].activeInHierarchy);
        Assert.False(nextTool.activeSelf);

        // The second slice plus one frame brings the static count to 2, leaves both slices as
        // triggers and brings the next panel.
        Rub(cucumbers[1], slices[1], 0);
        Player.Frame();
        Assert.Equal(2, SpaScene.cucumbercount);
        Assert.All(slices, s => Assert.True(s.GetComponent<BoxCollider2D>().isTrigger));
        AssertNextTool();

        // Washing one slice with the shower takes the count from 2 to 1, shrinks that slice to
        // zero and removes its collider.
        Rub(shower, slices[0], 1.1f);
        Assert.Equal(1, SpaScene.cucumbercount);
        Assert.Equal(Vector3.zero, slices[0].transform.localScale);
        Assert.Null(slices[0].GetComponent<BoxCollider2D>());
    }

    [Fact]
    public void Twelve_pimples_squeezed_end_the_pimple_step()
    {
        var pimples = new List<GameObject>();
        GameObject remover = null;
        Spa(() =>
        {
            // This lays the pimples out in a 4-by-3 grid, with x = -2.25 + (i % 4) * 1.5 and y =
            // (i / 4) * 1.5. For example i=5 gives (-0.75, 1.5).
            for (int i = 0; i < 12; i++) pimples.Add(Spot("pimple", -2.25f + i % 4 * 1.5f, i / 4 * 1.5f).gameObject);
            remover = Tool("pimpleremover", 0, "shadow");
            // The edge is a separate collider child of the remover.
            Obj(remover, "pimpleremoveredge", typeof(BoxCollider2D));
        });
        // Pressing the remover shows the hint hand.
        Player.Press(remover);
        Assert.True(hand.activeSelf);
        // Each of the first 11 pimples vanishes one frame after it is touched. After them the hand
        // is hidden, the count is 11 and the ouch sound plays.
        foreach (var pimple in pimples.Take(11))
        {
            Player.Move(pimple.transform.position);
            Player.Frame();
            Assert.False(pimple.activeInHierarchy);
        }
        Assert.False(hand.activeSelf);
        Assert.Equal(11, SpaScene.pimplecount);
        Assert.True(GameObject.Find("ouchsound").GetComponent<AudioSource>().isPlaying);
        // The twelfth pimple and a release reset the count to 0, grey the remover, park it at (0,
        // -3.54) and bring the next panel.
        Player.Move(pimples[11].transform.position);
        Player.Frame();
        Player.Release();
        Assert.Equal(0, SpaScene.pimplecount);
        Assert.Null(remover.GetComponent<dragscriptgenaric>());
        Assert.Equal(Color.gray, remover.GetComponent<SpriteRenderer>().color);
        Assert.Equal(new Vector3(0, -3.54f), remover.transform.localPosition);
        AssertNextTool();
    }

    [Fact]
    public void Eight_plucked_hairs_slide_down_and_go_then_end_the_eyebrow_step()
    {
        var hairs = new List<GameObject>();
        GameObject plucker = null;
        Spa(() =>
        {
            plucker = Tool("plucker", 0, "pluckerdrag");
            Obj(plucker, "pluckeredge", typeof(BoxCollider2D));
            for (int i = 0; i < 8; i++)
            {
                // The eight hairs use the same grid as the pimples, giving two rows of four.
                var hair = Spot("eyebrow", -2.25f + i % 4 * 1.5f, i / 4 * 1.5f);
                // Every hair gets the plucker's "pluckerdrag" child, which pressing the plucker
                // shows.
                hair.pluckerdrag = plucker.transform.FindChild("pluckerdrag").gameObject;
                hairs.Add(hair.gameObject);
            }
        });
        Player.Press(plucker);
        Assert.True(plucker.transform.FindChild("pluckerdrag").GetComponent<SpriteRenderer>().enabled);
        var first = hairs[0];
        // Touching the first hair turns off its collider and starts the pluckerdrag animation.
        // After 0.5 s the hair is at y=-1, to two places, and after another 0.5 s it is gone.
        Player.Move(first.transform.position);
        Player.Frame();
        Assert.False(first.GetComponent<BoxCollider2D>().enabled);
        Assert.True(plucker.transform.FindChild("pluckerdrag").GetComponent<Animator>().enabled);
        Player.Run(0.5f);
        Assert.Equal(-1f, first.transform.localPosition.y, 2);
        Player.Run(0.5f);
        Assert.False(first.activeInHierarchy);
        // The remaining hairs get one frame each. The release then resets eyebroremoved to 0,
        // greys the plucker and brings the next panel.
        foreach (var hair in hairs.Skip(1))
        {
            Player.Move(hair.transform.position);
            Player.Frame();
        }
        Player.Release();
        Assert.Equal(0, SpaScene.eyebroremoved);
        Assert.Equal(Color.gray, plucker.GetComponent<SpriteRenderer>().color);
        Assert.Equal(new Vector3(0, -3.54f), plucker.transform.localPosition);
        AssertNextTool();
    }

    [Fact]
    public void Blackhead_remover_put_in_place_then_pressed_slides_away_and_shows_the_next_button()
    {
        GameObject tool = null, spot = null, next = null;
        Spa(() =>
        {
            spot = Spot("blackheadremover", 0, 0, typeof(AudioSource), typeof(Animator)).gameObject;
            // The spot is put under a "nose" face object, so the test can check the nose hiding.
            spot.transform.parent = Face("nose", 0, 1, 1).transform;
            spot.GetComponent<SpriteRenderer>().enabled = false;
            next = NextButton();
            next.SetActive(false);
            spot.GetComponent<SpaScene>().nextbutton = next;
            tool = Tool("blackheadremover", 0);
        });
        // Setting the tool on the spot hides the tool and shows the spot, but the next button
        // stays hidden until the spot itself is pressed.
        Rub(tool, spot, 0);
        Player.Frame();
        Player.Release();
        Assert.False(tool.activeInHierarchy);
        Assert.True(spot.GetComponent<SpriteRenderer>().enabled);
        Assert.False(next.activeSelf);
        // A press on the placed spot, then 1.1 s, leaves it at x=6, hides the nose, makes a star
        // and shows the next button.
        Player.Press(spot);
        Player.Release();
        Player.Run(1.1f);
        Assert.Equal(6f, spot.transform.localPosition.x);
        Assert.False(spot.transform.parent.GetComponent<SpriteRenderer>().enabled);
        Assert.NotNull(GameObject.Find("starparticle(Clone)"));
        Assert.True(next.activeSelf);
    }

    [Fact]
    public void Green_mask_brushed_on_then_showered_off_unlocks_the_towel()
    {
        GameObject cream = null, brush = null, slice = null;
        Spa(() =>
        {
            // This order sets greenmask, drops, towelbtn and shower before the brush is made, so
            // the brush's drag script gets all of them.
            greenmask = Mask("greenmask", 0);
            drops = Drops(0);
            Towel(true);
            Shower("shower");
            brush = Tool("facemaskcreambrush", 1, "collider");
            brush.SetActive(false);
            cream = Obj("facemaskcream", typeof(SpaScene), typeof(Animator), typeof(BoxCollider2D));
            // Pressing the cream is expected to show this brush.
            Part(cream).greenbrush = brush;
            slice = Spot("lemonbig", 2, 1.5f).gameObject;
        });
        // cucumbercount is static. Setting it to 1 leaves exactly one slice for the shower to wash
        // off later.
        SpaScene.cucumbercount = 1;
        Player.Press(cream);
        Player.Release();
        Assert.True(brush.activeSelf);
        Player.Frame();
        // After the first rub the mask alpha is 0.3, to two places. After 2.5 s more and a release
        // it is at least 1.
        Rub(brush, greenmask, 1);
        Assert.Equal(0.3f, Alpha(greenmask), 2);
        Player.Run(2.5f);
        Player.Release();
        Assert.True(Alpha(greenmask) >= 1);
        // The brush goes back to its rest spot (1, -4), the brows are level again, the brush is
        // drawn at order 12 and the shower is unlocked, while the towel stays locked.
        Assert.Equal(new Vector3(1, -4), brush.transform.localPosition);
        AssertDone(brush);
        Assert.Equal(0f, GameObject.Find("eyebrow1").transform.eulerAngles.z);
        Assert.Equal(12, brush.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.False(Locked(shower));
        Assert.True(Locked(towelbtn));

        // The shower lowers the mask alpha to 0.7 while raising the drops to 0.3.
        Rub(shower, greenmask, 1);
        Assert.Equal(0.7f, Alpha(greenmask), 2);
        Assert.Equal(0.3f, Alpha(drops[0]), 2);
        Player.Run(2.5f);
        // The towel is still locked here. The shower is then moved over the slice, which takes the
        // count to 0, and back over the mask. The release leaves the mask empty, ends the shower
        // step and unlocks the towel.
        Assert.True(Locked(towelbtn));
        Player.Move(slice.transform.position);
        Player.Frame();
        Assert.Equal(0, SpaScene.cucumbercount);
        Player.Move(greenmask.transform.position);
        Player.Frame();
        Player.Release();
        Assert.True(Alpha(greenmask) <= 0);
        AssertDone(shower);
        Assert.False(Locked(towelbtn));
    }

    [Fact]
    public void Pink_mask_sponged_on_then_rinsed_with_the_dust_unlocks_the_towel()
    {
        GameObject foam = null, sponge = null;
        Spa(() =>
        {
            pinkmask = Mask("pinkmask", 0);
            // The dust starts fully shown and is expected to fade as the shower rinses.
            dust = Face("dust", 0, 1, 1);
            drops = Drops(0);
            Towel(true);
            Shower("facialfoamshower");
            sponge = Tool("sponge", 1, "collider", "shadow");
            sponge.SetActive(false);
            foam = Obj("facialfoam", typeof(SpaScene), typeof(Animator), typeof(BoxCollider2D));
            // Pressing the foam is expected to show this sponge.
            Part(foam).sponge = sponge;
        });
        Player.Press(foam);
        Player.Release();
        Player.Frame();
        Rub(sponge, pinkmask, 3.5f);
        Player.Release();
        Assert.True(Alpha(pinkmask) >= 1);
        AssertDone(sponge);
        Assert.False(Locked(shower));

        // One rinse leaves the dust at 0.7. After 2.5 s more and a release, both the mask and the
        // dust are at 0 or below.
        Rub(shower, pinkmask, 1);
        Assert.Equal(0.7f, Alpha(dust), 2);
        Player.Run(2.5f);
        Player.Release();
        Assert.True(Alpha(pinkmask) <= 0 && Alpha(dust) <= 0);
        AssertDone(shower);
        Assert.False(Locked(towelbtn));
    }

    /// <summary>A spa with wet drops on the pink mask and the towel taken from its button.</summary>
    GameObject TakeTowel()
    {
        GameObject towel = null;
        Spa(() =>
        {
            pinkmask = Mask("pinkmask", 0);
            // The drops start wet at alpha 1, and the towel button starts unlocked.
            drops = Drops(1);
            towel = Towel(false);
        });
        // Pressing the button swaps it for the towel, placed at the button's position.
        Player.Press(towelbtn);
        Assert.True(towel.activeSelf);
        Assert.False(towelbtn.activeSelf);
        Assert.Equal(towelbtn.transform.position, towel.transform.position);
        Player.Release();
        Player.Frame();
        return towel;
    }

    [Fact]
    public void Towel_dries_every_drop_then_ends_its_step()
    {
        var towel = TakeTowel();
        // Rubbing long enough dries every drop. The release then hides the towel, shows the button
        // greyed, removes its SpaScene and brings the next panel.
        Rub(towel, pinkmask, 3.5f);
        Assert.All(drops, d => Assert.True(Alpha(d) <= 0));
        Player.Release();
        Assert.False(towel.activeSelf);
        Assert.True(towelbtn.activeSelf);
        Assert.Equal(Color.gray, towelbtn.GetComponent<SpriteRenderer>().color);
        AssertNextTool();
        Assert.Null(towelbtn.GetComponent<SpaScene>());
    }

    [Fact]
    public void Towel_released_before_every_drop_is_dry_ends_nothing_and_goes_back_to_its_button()
    {
        var towel = TakeTowel();
        // A short rub leaves drops wet. Half a second after the release, the towel is back hidden
        // at the button, with no grey, no star and no next panel.
        Rub(towel, pinkmask, 1);
        Player.Release();
        Player.Run(0.5f);
        Assert.False(towel.activeSelf);
        Assert.True(towelbtn.activeSelf);
        Assert.Equal(towelbtn.transform.position, towel.transform.position);
        Assert.NotEqual(Color.gray, towelbtn.GetComponent<SpriteRenderer>().color);
        Assert.Null(GameObject.Find("starparticle(Clone)"));
        Assert.False(nextTool.activeSelf);
    }

    [Fact]
    public void Steamer_raises_the_drops_and_a_release_after_twelve_full_counts_unlocks_the_towel()
    {
        GameObject steamer = null;
        Spa(() =>
        {
            greenmask = Mask("greenmask", 0);
            drops = Drops(0);
            Towel(true);
            steamer = Tool("steamer", 1, "steam");
        });
        // The steam child shows and the second drop rises to 0.3. After 2.5 s more, the release
        // ends the steamer step and unlocks the towel.
        Rub(steamer, greenmask, 1);
        Assert.True(steamer.transform.FindChild("steam").GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(0.3f, Alpha(drops[1]), 2);
        Player.Run(2.5f);
        Player.Release();
        AssertDone(steamer);
        Assert.False(Locked(towelbtn));
    }

    [Fact]
    public void Holding_a_tool_tilts_the_brows_moves_the_eyes_and_shows_the_hint_hand_until_release()
    {
        Spa(() =>
        {
            greenmask = Mask("greenmask", 0);
            Shower("shower").GetComponent<BoxCollider2D>().enabled = true;
        });
        Player.Press(shower);
        // Holding the shower at (3, 6) tilts the brows to -5 and 5, sets the eye to (0.1, 0.1),
        // shows the hand at the shower's handpoint and makes the shower follow the pointer.
        Player.Move(new Vector2(3, 6));
        Player.Frame();
        Assert.Equal(-5f, GameObject.Find("eyebrow1").transform.eulerAngles.z);
        Assert.Equal(5f, GameObject.Find("eyebrow2").transform.eulerAngles.z);
        Assert.Equal(new Vector3(0.1f, 0.1f), GameObject.Find("eye").transform.localPosition);
        Assert.True(hand.activeSelf);
        Assert.Equal(new Vector3(2, -3), hand.transform.position);
        Assert.Equal(new Vector3(3, 6), shower.transform.position);
        // The release levels the brows, hides the hand and sends the shower back to its rest spot
        // (2, -4).
        Player.Release();
        Assert.Equal(0f, GameObject.Find("eyebrow1").transform.eulerAngles.z);
        Assert.False(hand.activeSelf);
        Assert.Equal(new Vector3(2, -4), shower.transform.localPosition);
        // With nothing held, moving the pointer to (-3, -6) leaves the eye where it was.
        Player.Move(new Vector2(-3, -6));
        Player.Frame();
        Assert.Equal(new Vector3(0.1f, 0.1f), GameObject.Find("eye").transform.localPosition);
    }

    [Fact]
    public void A_locked_tool_does_nothing_when_pressed()
    {
        Spa(() =>
        {
            greenmask = Mask("greenmask", 0);
            Shower("shower");
        });
        // The shower keeps its Shower lock here. A press and a move must not show the hand, tilt
        // the brows, move the tool or play the click sound.
        Player.Press(shower);
        Player.Move(new Vector2(0, 1));
        Player.Frame();
        Assert.False(hand.activeSelf);
        Assert.Equal(0f, GameObject.Find("eyebrow1").transform.eulerAngles.z);
        Assert.Equal(new Vector3(2, -4), shower.transform.localPosition);
        Assert.False(GameObject.Find("btnclicksound").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Next_in_the_spa_goes_to_the_makeup_talk()
    {
        GameObject next = null;
        // Next from the spa is expected to set the talk scene number to 2 and load the selection
        // scene.
        Spa(() => next = NextButton());
        Player.Press(next);
        Player.Release();
        Player.Frame();
        Assert.Equal(2, TextManager.SCENENUMEBR);
        Assert.Equal("selectionscene", Application.loadedLevelName);
    }
}
