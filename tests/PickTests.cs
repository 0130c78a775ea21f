using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Scenes;

/// <summary>The makeup and dress-up rooms: category buttons, grids of UI buttons, flying copies and slots.</summary>
public abstract class PickTests : World
{
    protected GameObject hand, star, next;
    protected List<GameObject> grids, categories;
    protected Dictionary<string, GameObject> slots = new Dictionary<string, GameObject>();

    /// <summary>Loads the level with the room's basics, the hint hand, the star prefab, an event system and
    /// the next button, then the category buttons and a grid of three UI buttons for each grid name.</summary>
    protected void Load(string level, Type category, string[] gridNames, Action add)
    {
        Player.levels[level] = () =>
        {
            Room();
            Obj("EventSystem", typeof(EventSystem));
            hand = Obj("handpointer");
            hand.SetActive(false);
            star = Player.Asset(Obj("starparticle"));
            next = Obj("next", typeof(NextButton), typeof(AudioSource), typeof(Animator), typeof(BoxCollider2D));
            next.SetActive(false);
            grids = gridNames.Select(n => Obj(n)).ToList();
            foreach (var grid in grids)
                for (int i = 1; i <= 3; i++)
                {
                    var button = Obj(grid, i.ToString(), typeof(Image));
                    button.transform.localPosition = new Vector3(i - 2, -6);
                    button.GetComponent<Image>().sprite = new Sprite(grid.name + " icon " + i);
                }
            categories = grids.Select((g, i) => Obj((i + 1).ToString(), category, typeof(BoxCollider2D))).ToList();
            categories.ForEach(c => c.transform.localPosition = new Vector3(categories.IndexOf(c) - 3, 4.5f));
            add();
        };
        Player.Load(level);
        Player.Frame();
    }

    /// <summary>A prefab of a flying copy: half size, with a small trigger.</summary>
    protected static GameObject Prefab(string name)
    {
        var prefab = Player.Asset(Obj(name, typeof(SpriteRenderer), typeof(BoxCollider2D)));
        prefab.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        prefab.GetComponent<BoxCollider2D>().isTrigger = true;
        prefab.GetComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
        return prefab;
    }

    /// <summary>A slot on the girl, its sprite hidden until a copy of its name comes.</summary>
    protected GameObject Slot(string name, float x, float y, Type manager)
    {
        var slot = Obj(name, typeof(SpriteRenderer), typeof(BoxCollider2D));
        ((dynamic)slot.AddComponent(manager)).particleprefab = star;
        slot.transform.localPosition = new Vector3(x, y);
        slot.GetComponent<SpriteRenderer>().enabled = false;
        slot.GetComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
        return slots[name] = slot;
    }

    protected static List<Sprite> Sprites(string kind) => Enumerable.Range(1, 3).Select(i => new Sprite(kind + i)).ToList();

    /// <summary>A UI button's click: the button selected, then the handler that the scene wires to it.</summary>
    protected GameObject Pick(int grid, int button, Action handler)
    {
        var picked = grids[grid].transform.FindChild(button.ToString()).gameObject;
        EventSystem.current.currentSelectedGameObject = picked;
        handler();
        return picked;
    }

    protected static string SpriteOf(GameObject g) => g.GetComponent<SpriteRenderer>().sprite?.name;

    protected static void Tap(GameObject button)
    {
        Player.Press(button);
        Player.Release();
    }

    /// <summary>Each category button shows its own grid alone.</summary>
    protected void AssertCategories(Action<int> after)
    {
        for (int i = 0; i < grids.Count; i++)
        {
            Tap(categories[i]);
            Assert.Equal(grids.Select((g, j) => j == i), grids.Select(g => g.activeSelf));
            after(i);
        }
    }
}

public class MakeupTests : PickTests
{
    MakeUpGridManager manager;

    void Makeup()
    {
        Load("makeup", typeof(MakeUpGrid), new[] { "lipstickgrid", "cheekshadegrid", "earringgrid", "eyelashesgrid", "eyeshadegrid", "eyebrowsgrid", "lensgrid" }, () =>
        {
            foreach (var category in categories.Select(c => c.GetComponent<MakeUpGrid>()))
            {
                (category.lipstickgrid, category.cheekshadegrid, category.earringgrid, category.eyelashesgrid) = (grids[0], grids[1], grids[2], grids[3]);
                (category.eyeshadegrid, category.eyebrowsgrid, category.lensgrid, category.handpointer) = (grids[4], grids[5], grids[6], hand);
            }
            var m = manager = Obj("gridmanager", typeof(MakeUpGridManager)).GetComponent<MakeUpGridManager>();
            (m.nextbutton, m.handpointer) = (next, hand);
            (m.Lipstickprefab, m.LipstickList) = (Prefab("lipstick"), Sprites("lipstick"));
            (m.Earringprefab, m.EarringList) = (Prefab("earring"), Sprites("earring"));
            (m.Eyelashprefab, m.EyelashesList) = (Prefab("eyelash"), Sprites("eyelash"));
            (m.Eyebrowprefab, m.EyebrowsList) = (Prefab("eyebrow"), Sprites("eyebrow"));
            (m.Lensprefab, m.LensList) = (Prefab("lens"), Sprites("lens"));
            (m.CheekshadeList, m.EyeshadesList) = (Sprites("cheek"), Sprites("eyeshade"));
            Slot("lips", 0.51f, -2.44f, typeof(MakeupColliderManager));
            Slot("earring", 0.52f, -2.03f, typeof(MakeupColliderManager));
            Slot("eyelash", 0.55f, -0.09f, typeof(MakeupColliderManager));
            m.EyeBrows = new List<GameObject> { Slot("eyebrow", -0.6f, 1.6f, typeof(MakeupColliderManager)), Slot("eyebrow", 0.6f, 1.6f, typeof(MakeupColliderManager)) };
            m.EyeBalls = new List<GameObject> { Slot("lens", -0.6f, 1, typeof(MakeupColliderManager)), Slot("lens", 0.6f, 1, typeof(MakeupColliderManager)) };
            m.cheekshade = Obj("cheekshade", typeof(SpriteRenderer), typeof(BoxCollider2D));
            m.eyeshade = Obj("eyeshade", typeof(SpriteRenderer), typeof(BoxCollider2D));
            m.eyeshade.transform.localPosition = new Vector3(0, 1.3f);
            m.cheekshadebrush = Brush("cheeckshadebrush", 2);
            m.eyeshadebrush = Brush("eyeshadebrush", 3);
        });
    }

    GameObject Brush(string name, float x)
    {
        var brush = Obj(name, typeof(SpriteRenderer), typeof(AudioSource), typeof(BoxCollider2D), typeof(dragscriptgenaric));
        brush.transform.localPosition = new Vector3(x, -4);
        Obj(brush, "edge");
        var drag = brush.GetComponent<dragscriptgenaric>();
        (drag.cheekhadeobj, drag.eyeshadeobj, drag.gridmanager) = (manager.cheekshade, manager.eyeshade, manager.gameObject);
        (drag.handpointer, drag.starparticle) = (hand, star);
        (drag.eyebrow1makeup, drag.eyebrow2makeup) = (manager.EyeBrows[0], manager.EyeBrows[1]);
        brush.SetActive(false);
        return brush;
    }

    /// <summary>The copy in flight, found behind its slot of the same name.</summary>
    static GameObject Flying(GameObject slot)
    {
        slot.SetActive(false);
        var copy = GameObject.Find(slot.name);
        slot.SetActive(true);
        return copy;
    }

    [Fact]
    public void Makeup_category_buttons_show_only_their_grid_and_the_first_the_hint_hand()
    {
        Makeup();
        AssertCategories(i => Assert.True(hand.activeSelf));
    }

    [Fact]
    public void Lipstick_earring_and_eyelash_picks_fly_to_their_slot_which_takes_the_sprite()
    {
        Makeup();
        Pick(0, 2, manager.ShowLipsStick);
        Assert.Equal(new Vector3(0, -6), Flying(slots["lips"]).transform.position);
        Player.Run(0.45f);
        Assert.True(slots["lips"].GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("lipstick2", SpriteOf(slots["lips"]));
        AssertCheer();
        foreach (var (slot, grid, pick) in new[] { ("earring", 2, (Action)manager.ShowEarring), ("eyelash", 3, manager.ShowEyelashes) })
        {
            Pick(grid, 3, pick);
            Player.Frame();
            var copy = Flying(slots[slot]);
            Assert.Equal(grids[grid].name + " icon 3", SpriteOf(copy));
            Player.Run(0.5f);
            Assert.Equal(slot + "3", SpriteOf(copy));
            Player.Run(0.3f);
            Assert.False(copy.activeInHierarchy);
            Assert.Equal(slot + "3", SpriteOf(slots[slot]));
        }
        Assert.True(manager.flaglipstick && manager.flagearring && manager.flaglashes);
    }

    [Fact]
    public void Eyebrow_and_lens_picks_fly_one_to_each_brow_and_eye_the_second_brow_mirrored()
    {
        Makeup();
        Pick(5, 2, manager.ShowEyeBrows);
        Pick(6, 1, manager.ShowLens);
        Player.Run(0.8f);
        Assert.All(manager.EyeBrows, brow => Assert.Equal("eyebrow2", SpriteOf(brow)));
        Assert.All(manager.EyeBalls, eye => Assert.Equal("lens1", SpriteOf(eye)));
        Assert.Equal(1.2f, manager.EyeBrows[0].transform.localScale.x);
        Assert.Equal(-1.2f, manager.EyeBrows[1].transform.localScale.x);
        Assert.True(manager.flageybrows && manager.flaglens);
    }

    [Fact]
    public void Cheek_and_eye_shade_picks_are_brushed_on_until_opaque()
    {
        Makeup();
        foreach (var (grid, pick, shade, brush) in new[] { (1, (Action)manager.ShowCheekshade, manager.cheekshade, manager.cheekshadebrush), (4, manager.ShowEyeshades, manager.eyeshade, manager.eyeshadebrush) })
        {
            Pick(grid, 2, pick);
            Assert.Equal(0f, Alpha(shade));
            Assert.EndsWith("2", SpriteOf(shade));
            Assert.True(brush.activeSelf);
            Player.Frame();
            Rub(brush, shade, 1);
            Assert.True(hand.activeSelf);
            Assert.Equal(0.3f, Alpha(shade), 2);
            Player.Run(2.5f);
            Player.Release();
            Assert.True(Alpha(shade) >= 1);
            Assert.False(brush.activeSelf || hand.activeSelf);
            Assert.Equal(0f, manager.EyeBrows[0].transform.eulerAngles.z);
            AssertCheer();
        }
        Assert.True(manager.flagcheekshade && manager.flageyeshade);
    }

    [Fact]
    public void Makeup_next_shows_once_all_seven_are_done_and_goes_to_the_dressup_talk()
    {
        Makeup();
        manager.flagcheekshade = manager.flagearring = manager.flageybrows = manager.flageyeshade = manager.flaglashes = manager.flaglens = true;
        Player.Frame();
        Assert.False(next.activeSelf);
        Pick(0, 1, manager.ShowLipsStick);
        Player.Frame();
        Assert.True(next.activeSelf);
        Tap(next);
        Player.Frame();
        Assert.Equal(3, TextManager.SCENENUMEBR);
        Assert.Equal("selectionscene", Application.loadedLevelName);
    }
}

public class DressupTests : PickTests
{
    DressupGridManager manager;
    GameObject character, frame, ads;

    void Dressup()
    {
        Load("dressupscene", typeof(DressUpGrid), new[] { "dressgrid", "hairgrid", "shoesgrid", "braceletgrid", "earringgrid" }, () =>
        {
            foreach (var category in categories.Select(c => c.GetComponent<DressUpGrid>()))
                (category.dressgrid, category.hairgrid, category.shoesgrid, category.braceletgrid, category.earringgrid, category.handpointer) = (grids[0], grids[1], grids[2], grids[3], grids[4], hand);
            var m = manager = Obj("gridmanager", typeof(DressupGridManager)).GetComponent<DressupGridManager>();
            (m.nextbutton, m.handpointer) = (next, hand);
            (m.dressprefab, m.dressesList) = (Prefab("dress"), Sprites("dress"));
            (m.hairprefab, m.hairList) = (Prefab("hair"), Sprites("hair"));
            (m.shoesprefab, m.shoesList) = (Prefab("shoes"), Sprites("shoes"));
            (m.braceletprefab, m.braceletList) = (Prefab("bracelet"), Sprites("bracelet"));
            (m.earringprefab, m.earringList) = (Prefab("earring"), Sprites("earring"));
            Slot("dress", -1.71f, 0.02f, typeof(DressupColliderManager));
            Slot("hair", -1.6f, 3.395f, typeof(DressupColliderManager));
            Slot("shoes", -1.545f, -4.54f, typeof(DressupColliderManager));
            Slot("bracelet", 0.296f, 2.03f, typeof(DressupColliderManager));
            Slot("earring", -1.65f, 3.71f, typeof(DressupColliderManager));
            character = Obj("character");
            frame = Obj("frame");
            Obj(frame, "btn_replay", typeof(NextButton), typeof(AudioSource), typeof(BoxCollider2D));
            ads = Obj("admanager", typeof(ShowAdmob));
            frame.SetActive(false);
            ads.SetActive(false);
            var finish = next.GetComponent<NextButton>();
            (finish.GridsList, finish.character, finish.frame, finish.admanger, finish.randomsound) = (grids, character, frame, ads, GameObject.Find("randomsound"));
        });
    }

    Action[] Picks => new Action[] { manager.ShowDress, manager.ShowHair, manager.ShowShoes, manager.ShowBracelets, manager.ShowEarrings };

    [Fact]
    public void Dressup_category_buttons_show_only_their_grid_and_move_the_hint_hand()
    {
        Dressup();
        var spots = new[] { new Vector3(0.96f, 0.21f), new Vector3(0.81f, 1.19f), new Vector3(0.96f, 0.21f), new Vector3(0.95f, -1.3f), new Vector3(0.96f, 0.21f) };
        AssertCategories(i => Assert.Equal(spots[i], hand.transform.position));
    }

    [Fact]
    public void Dress_hair_shoes_bracelet_and_earring_picks_fly_to_their_slot_and_a_later_pick_replaces_it()
    {
        Dressup();
        for (int i = 0; i < 5; i++) Pick(i, 1, Picks[i]);
        Player.Run(0.75f);
        Assert.All(slots.Values, slot => Assert.True(slot.GetComponent<SpriteRenderer>().enabled));
        Assert.Equal(new[] { "dress1", "hair1", "shoes1", "bracelet1", "earring1" }, slots.Values.Select(SpriteOf));
        AssertCheer(false);
        Pick(0, 3, manager.ShowDress);
        Player.Run(0.75f);
        Assert.Equal("dress3", SpriteOf(slots["dress"]));
    }

    [Fact]
    public void A_flying_copy_whose_name_differs_from_a_slot_leaves_that_slot_as_it_was()
    {
        Dressup();
        slots["earring"].GetComponent<BoxCollider2D>().size = new Vector2(2, 2);
        Pick(1, 2, manager.ShowHair);
        Player.Run(0.75f);
        Assert.Equal("hair2", SpriteOf(slots["hair"]));
        Assert.False(slots["earring"].GetComponent<SpriteRenderer>().enabled);
        Assert.Null(slots["earring"].GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void Dressup_next_shows_once_all_five_are_used_and_ends_on_the_framed_picture()
    {
        Dressup();
        for (int i = 0; i < 4; i++) Pick(i, 1, Picks[i]);
        Assert.False(next.activeSelf);
        Pick(4, 1, Picks[4]);
        Assert.True(next.activeSelf);
        Tap(next);
        Assert.All(grids, grid => Assert.False(grid.activeSelf));
        Assert.Equal(new Vector3(0.36f, 0, 0), character.transform.position);
        Assert.Equal(0.925f, character.transform.localScale.x);
        Assert.True(frame.activeSelf && ads.activeSelf);
        Assert.False(next.activeSelf);
        Assert.True(GameObject.Find("randomsound").GetComponent<AudioSource>().isPlaying);
        Tap(GameObject.Find("btn_replay"));
        Player.Frame();
        Assert.Equal("mainscene", Application.loadedLevelName);
    }
}
