/*
 * Drives the decorating scene through SetupCupcakeFoundation and the scroll-list, topping, bite
 * and sprinkle scripts, asserting on sprite names, active objects, playing sounds and GameManager
 * values. Build makes a fresh scene each time and keeps the foundation, the action button, the
 * pipping2 button and the line rows in static fields that the helpers read. Tap fires any
 * foundation action through one tk2dButton by rewriting its ActionDown and itemNumber before
 * clicking, while Pick builds a wired scroll list and invokes one of its buttons.
 * TestScene.Seconds lets host time pass for delayed steps, and Ends checks what every finished
 * path leaves behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>SetupCupcakeFoundation's stages, bites, toppings, sprinkles and scroll lists.</summary>
public class DecoratingTests
{
    /// <summary>
    /// Build reassigns all of these, so a test, and each pass of the first test's loop, always
    /// works on the scene Build made last.
    /// </summary>
    static GameObject Foundation, ActionButton, Pipping2;
    static SetupCupcakeFoundation Setup;
    static GameObject[] Lines, WhiteLines;
    /// <summary>
    /// Panels outlives each build, but Build overwrites every entry, so On reads the newest panel;
    /// a name Build never registered makes On throw KeyNotFoundException.
    /// </summary>
    static readonly Dictionary<string, GameObject> Panels = new Dictionary<string, GameObject>();

    /// <summary>
    /// Sprites("b", 4) gives four sprites named b0, b1, b2 and b3; the asserts identify a chosen
    /// sprite by that name.
    /// </summary>
    static Sprite[] Sprites(string n, int k) => Enumerable.Range(0, k).Select(i => new Sprite(n + i)).ToArray();
    static GameObject Find(string n) => GameObject.Find(n);
    /// <summary>
    /// GetComponent gives null when there is no SpriteRenderer, so Name throws on such an object
    /// instead of failing an assert.
    /// </summary>
    static string Name(GameObject o) => o.GetComponent<SpriteRenderer>().sprite.name;
    static bool On(string n) => Panels[n].activeInHierarchy;

    /// <summary>
    /// Makes a sprite under p with k childless children named n0, n1 and so on, each switched on or
    /// off by on, while the parent keeps the state TestScene.Sprite gave it; Kids("ObjectSelect",
    /// 8) gives ObjectSelect0 to ObjectSelect7. The children are made at the default x and y, not
    /// the parent's.
    /// </summary>
    static GameObject Kids(string n, int k, Transform p = null, bool on = true, float x = 0, float y = 20)
    {
        GameObject o = TestScene.Sprite(n, x, y);
        o.transform.SetParent(p);
        for (int i = 0; i < k; i++) Kids(n + i, 0, o.transform).SetActive(on);
        return o;
    }

    /// <summary>
    /// Seven objects with one child each: Row("line") gives line0 to line6, whose children are
    /// line00, line10 and so on up to line60.
    /// </summary>
    static GameObject[] Row(string n) => Enumerable.Range(0, 7).Select(i => Kids(n + i, 1)).ToArray();

    /// <summary>The decorating scene: the foundation, its serialized fields and the objects it finds by name.</summary>
    static void Build(bool done = false)
    {
        TestScene.New();
        Foundation = new GameObject("SetupCupcakeFoundation");
        // The foundation stays inactive while its fields are filled: AddComponent only awakes a
        // component on an active object, so SetupCupcakeFoundation first wakes at the
        // SetActive(true) below, after every field it reads is set.
        Foundation.SetActive(false);
        Foundation.transform.position = new Vector3(0, 0, 1);
        Foundation.transform.localScale = Vector3.one * 40;
        Setup = Foundation.AddComponent<SetupCupcakeFoundation>();
        // Only the rebuilds in the first test pass true, to check that a finished cupcake gets its
        // liner and cream back.
        Setup.cupcakeDone = done;
        // Each of these is made with a ParticleSystem and an AudioSource, which the tests later
        // read through isPlaying, as on TaskParticles, eat and DMP.
        foreach (string n in "1Cup,2Cup,BC (1),MainCupcakeObject,TaskParticles,fwd1,fwd2,Spoon,Sounds_cream,star,BrustconeStars (1),PipingWhite2,cookies1,Panel (3),Panel (4),Hand-Indicator,Toy,ColorBtn,eat,DMP,DepthMask,Hands".Split(','))
            TestScene.Sprite(n, 0, 20, typeof(ParticleSystem), typeof(AudioSource));
        Find("star").AddComponent<JumpOver>().enabled = false;
        // LineDrawer's single child starts off; the first test expects CompleteMask to turn it on.
        Kids("LineDrawer", 1, on: false);
        Kids("PipingWhite", 2);
        Kids("Toppings", 1);
        Kids("ObjectSelect", 8);
        Kids("FinalButtons", 1, on: false);
        Transform cp = Kids("ColorsParent", 0).transform;
        // ColorsParent holds c0 and c1, each with two inactive children; picking ColorTopping 1 is
        // expected to turn on c1's second child.
        for (int i = 0; i < 2; i++) Kids("c" + i, 2, cp, false);
        // pipping2 is stored in Pipping2 as it is made and gets one child named p.
        Kids("p", 0, (Pipping2 = TestScene.Button("pipping2", Foundation, "", 1.25f, 3)).transform);
        GameObject bb = TestScene.Button("BackBubble", Foundation, "", -4, 2);
        Kids("b", 0, bb.transform);
        // BackBubble starts hidden and carries _2dxFX_Liquid, so the toy test can see
        // NextThingBubble show it and the later tap remove the effect.
        bb.GetComponent<SpriteRenderer>().enabled = false;
        bb.AddComponent<_2dxFX_Liquid>();
        // One button serves every named action: Tap(string) rewrites its ActionDown and itemNumber
        // before each click.
        ActionButton = TestScene.Button("B", Foundation, "", -8, -4.5f);
        TestScene.Button("BC", Foundation, "ClickBakedCupcake", -5, -3);
        TestScene.Button("fwd1 (1)", Foundation, "NextThing4", 12.2f, -4);
        // Each panel starts inactive and is stored both in Panels, for On, and in the foundation
        // field of the same name.
        foreach (string n in "cupcakePannel,cupcakePannel2Button,cupcakePannel1,ToysPannel,frontToppingButton,frontToppingPannel,ToppingcolorsPannel,ToppingFinalPannel,sideToppingPannel,colorbarx".Split(','))
        {
            Panels[n] = new GameObject(n);
            Panels[n].SetActive(false);
            TestScene.Set(Setup, n, Panels[n]);
        }
        // Each tuple is a field, a name prefix and a count: CakeCream gets c0 to c4 and
        // SideSprites gets s0 to s8.
        foreach (var (f, n, k) in new[] { ("CupcakeBack", "b", 4), ("CupcakeFront", "f", 4), ("CakeCream", "c", 5), ("CupcakeToys", "t", 3), ("frontToppingSprites", "ft", 3), ("SideSprites", "s", 9) })
            TestScene.Set(Setup, f, Sprites(n, k));
        // s1 is the only Step1 object; the toy test expects it gone by the end.
        TestScene.Set(Setup, "Step1", new[] { new GameObject("s1") });
        TestScene.Set(Setup, "Lines", Lines = Row("line"));
        TestScene.Set(Setup, "WhiteLines", WhiteLines = Row("white"));
        TestScene.Set(Setup, "pipping2", Pipping2);
        Setup.LayerObject = Row("layer");
        // Seven sets of thirteen sprites; index c - 1 holds p{c}_0 to p{c}_12, so colour 2 uses
        // the sprites named p2_.
        Setup.PoopLayers = Enumerable.Range(1, 7).Select(c => new SetupCupcakeFoundation.ImageStruct { mySprite = Sprites("p" + c + "_", 13) }).ToArray();
        Foundation.SetActive(true);
        Host.Step();
    }

    /// <summary>
    /// Clicks at the object's world x and y.
    /// </summary>
    static void Tap(GameObject g) => TestScene.Click(g.transform.position.x, g.transform.position.y);
    /// <summary>
    /// Tap("Colros", 2) sets ActionDown to Colros and itemNumber to 2 on the shared button, then
    /// clicks it.
    /// </summary>
    static void Tap(string a, int n = 0)
    {
        tk2dButton b = ActionButton.GetComponent<tk2dButton>();
        b.ActionDown = a;
        b.itemNumber = n;
        Tap(ActionButton);
    }
    /// <summary>
    /// Lets 0.6 s of host time pass before tapping the forward button, which Build made with
    /// NextThing4.
    /// </summary>
    static void Fwd() { TestScene.Seconds(0.6f); Tap(Find("fwd1 (1)")); }

    /// <summary>A scroll list wired by HBXXX_ScrollGenrator1 over k existing buttons.</summary>
    static Transform List(GameObject t, string m, int k)
    {
        var l = new GameObject("list").AddComponent<HBXXX_ScrollGenrator1>();
        l.ScriptObject = t;
        l.methodName = m;
        // Plain buttons are made before the step, so the generator finds all k of them as the
        // list's children.
        for (int i = 0; i < k; i++) new GameObject("i", typeof(Button)).transform.SetParent(l.transform);
        Host.Step();
        return l.transform;
    }
    /// <summary>
    /// Invokes onClick directly, since no click on a stub Button fires it; n counts children from
    /// 0.
    /// </summary>
    static void Hit(Transform l, int n) => l.GetChild(n).GetComponent<Button>().onClick.Invoke();
    /// <summary>
    /// Makes n + 1 buttons and hits the last: Pick("SelectCream", 3) builds four and invokes the
    /// fourth, index 3. The target defaults to the foundation.
    /// </summary>
    static void Pick(string m, int n, GameObject t = null) => Hit(List(t ?? Foundation, m, n + 1), n);

    /// <summary>
    /// What both finished paths leave: FinalButtons' first child on, exactly one ad shown, for the
    /// video placement, and EatScript1 added to the foundation.
    /// </summary>
    static void Ends()
    {
        Assert.True(Find("FinalButtons").transform.GetChild(0).gameObject.activeInHierarchy);
        Assert.Equal(new[] { "video" }, Advertisement.shown);
        Assert.NotNull(Foundation.GetComponent<EatScript1>());
    }

    // Liner and cream are stored, shown and restored; NextThing2 loads the scene of each cupcake.
    [Fact]
    public void LinerAndCreamAreStoredShownRestoredAndPickTheScene()
    {
        Build();
        Tap("cupcakeTime");
        Assert.True(On("cupcakePannel"));
        // Index 2 becomes the liner, checked later as Liner 2 and as the b2 and f2 sprites.
        Pick("ButtonClick", 2);
        Tap(Find("BC"));
        Assert.False(Find("BC").GetComponent<tk2dButton>().enabled);
        Assert.True(Find("TaskParticles").GetComponent<ParticleSystem>().isPlaying);
        Tap("NextThing");
        Assert.True(On("cupcakePannel2Button") && !On("cupcakePannel"));
        Tap("CreamTime");
        // Set to VisibleInsideMask first, so the later None shows that CompleteMask cleared the
        // mask.
        Find("BC (1)").GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
        Pick("SelectCream", 3);
        Tap("CompleteMask");
        Assert.Equal(SpriteMaskInteraction.None, Find("BC (1)").GetComponent<SpriteRenderer>().maskInteraction);
        Assert.True(Find("LineDrawer").transform.GetChild(0).gameObject.activeInHierarchy && !On("cupcakePannel1"));
        Assert.Equal((2, 3), (GameManager.Instance.Liner, GameManager.Instance.Cream));
        // Four checks and three NextThing2 taps: CupCake 1, 2 and 3 load BuildOrder[8], [9] and
        // [10], and each rebuild with done set must still show b2, f2 and c3.
        for (int c = 0; c < 4; c++)
        {
            Assert.Equal(("b2", "f2", "c3"), (Name(Find("1Cup")), Name(Find("2Cup")), Name(Find("BC (1)"))));
            // The fourth pass only checks the third rebuild, so no scene past BuildOrder[10] is
            // loaded.
            if (c == 3) break;
            GameManager.Instance.CupCake = c + 1;
            Tap("NextThing2");
            Assert.Equal(Program.BuildOrder[8 + c], SceneManager.GetActiveScene().name);
            // Rebuilds with done set, so the next check reads the liner and cream the new
            // foundation restores.
            Build(true);
        }
    }

    // Seven colour presses pipe the layers (presses mid-layer ignored), then seven lines open front toppings.
    [Fact]
    public void SevenColourPressesPipeTheLayersThenSevenLinesOpenFrontToppings()
    {
        Build();
        for (int k = 0; k < 7; k++)
        {
            // Each layer gets two presses: the first picks colour k % 3 + 1, and the second,
            // always another colour, comes before the layer is done and must be ignored.
            Tap("Colros", k % 3 + 1);
            Tap("Colros", (k + 1) % 3 + 1);
            TestScene.Seconds(4.5f);
            // Layer k shows sprite 12 - 2k of its colour and its child 11 - 2k, floored at 0: k =
            // 0 gives p1_12 over p1_11, and k = 6 gives p1_0 over p1_0.
            Assert.Equal("p" + (k % 3 + 1) + "_" + (12 - 2 * k), Name(Setup.LayerObject[k]));
            Assert.Equal("p" + (k % 3 + 1) + "_" + Math.Max(11 - 2 * k, 0), Name(Setup.LayerObject[k].transform.GetChild(0).gameObject));
        }
        // Each pipping2 tap shows one white line and, after 2.7 s, hides the matching plain line,
        // in order from 0 to 6.
        for (int n = 0; n < 7; n++)
        {
            Assert.True(Pipping2.activeInHierarchy && Lines[n].activeInHierarchy && !WhiteLines[n].activeInHierarchy);
            Tap(Pipping2);
            Assert.True(WhiteLines[n].activeInHierarchy);
            TestScene.Seconds(2.7f);
            Assert.False(Lines[n].activeInHierarchy);
        }
        Assert.True(On("frontToppingPannel") && !Pipping2.activeInHierarchy);
    }

    // The side-topping path ends with final buttons, a Unity ad and EatScript1.
    [Fact]
    public void SideToppingsEndWithFinalButtonsAnAdAndBites()
    {
        Build();
        // Marks the ad ready with a Finished result so the end of the path can show it; Ends
        // expects exactly one ad, video.
        Advertisement.SetReady(ShowResult.Finished);
        Pick("selectFrontTop", 2);
        Assert.Equal("ft2", Name(Find("cookies1")));
        Fwd();
        Assert.True(On("ToppingcolorsPannel"));
        Pick("ColorTopping", 1);
        Assert.True(Find("c1").transform.GetChild(1).gameObject.activeInHierarchy);
        Fwd();
        Assert.True(On("ToppingFinalPannel") && !On("ToppingcolorsPannel"));
        Pick("ToppingFinal", 1);
        // The final topping choice is expected to add a copy of Toppings0, the child Build gave
        // Toppings.
        Assert.NotNull(Find("Toppings0(Clone)"));
        Fwd();
        Assert.True(On("sideToppingPannel"));
        // Eight side picks with indexes 1 to 8; only after the last is the panel closed and
        // ObjectSelect's eighth child showing s7.
        for (int i = 1; i <= 8; i++) Pick("SelectSideTopping", i);
        Assert.Equal("s7", Name(Find("ObjectSelect").transform.GetChild(7).gameObject));
        Assert.False(On("sideToppingPannel"));
        Ends();
    }

    // The toy-and-bubble path removes the liquid effect and ends the same way.
    [Fact]
    public void ToyAndBubbleEndWithFinalButtonsAnAdAndNoLiquid()
    {
        Build();
        Advertisement.SetReady(ShowResult.Finished);
        Tap("BubbleButton");
        Assert.True(On("ToysPannel"));
        Pick("SelectToy", 2);
        Assert.Equal("t2", Name(Find("Toy")));
        Tap("NextThingBubble");
        GameObject b = Find("BackBubble");
        // NextThingBubble closes the toy panel and shows the bubble Build left hidden.
        Assert.True(!On("ToysPannel") && b.GetComponent<SpriteRenderer>().enabled);
        Tap(b);
        TestScene.Seconds(1);
        Assert.Null(b.GetComponent<_2dxFX_Liquid>());
        // The rest of the bubble path, tapped in this order before the end checks.
        foreach (string s in "NextThing21,FrontToppingBtn1,ColorButton,NextThing1,NextThingBubbleEnds".Split(',')) Tap(s);
        Assert.True(On("frontToppingPannel") && On("colorbarx") && !On("frontToppingButton"));
        Assert.Null(Find("s1"));
        Assert.Null(b.GetComponent<tk2dButton>());
        Ends();
    }

    // Bites copy DepthMask where tapped, only within 12 units.
    [Fact]
    public void BitesLandWhereTappedWithinTwelveUnits()
    {
        Build();
        Tap("NextThingBubbleEnds");
        // The camera is moved off the origin, yet the copy still has to land at the tapped point.
        Camera.main.transform.position = new Vector3(6, 0, -10);
        // (13, 0) is 13 units from the origin, outside the limit, so no copy is made.
        TestScene.Click(13, 0);
        Assert.Null(Find("DepthMask(Clone)"));
        // (11, 1) is about 11.05 units away, inside it, so DepthMask is copied to exactly (11, 1,
        // 0).
        TestScene.Click(11, 1);
        Assert.True(Find("DepthMask(Clone)").transform.position == new Vector3(11, 1, 0));
        Assert.True(Find("eat").GetComponent<AudioSource>().isPlaying && Find("DMP").GetComponent<ParticleSystem>().isPlaying);
    }

    // Toppings land where tapped after a choice, only within 4 units.
    [Fact]
    public void ToppingsLandWhereTappedAfterAChoiceWithinFourUnits()
    {
        TestScene.New();
        GameObject e = TestScene.Sprite("Cake", 0, 0, typeof(EatScript));
        e.transform.localScale = Vector3.one * 12;
        var s = e.GetComponent<EatScript>();
        s.topping1 = TestScene.Sprite("top", 0, 20);
        s.sprite1 = Sprites("e", 3);
        Transform p = new GameObject("ToppingParent").transform;
        new GameObject("Click1", typeof(AudioSource));
        new GameObject("Click2", typeof(AudioSource));
        // A tap before any topping is chosen must add nothing; the count checked below is still 0.
        TestScene.Click(1, 1);
        // Choice index 2 is expected to give sprite e1.
        Pick("ToppinSelect", 2, e);
        // (5, 1) is about 5.1 units from the cake, beyond 4, so nothing is added.
        TestScene.Click(5, 1);
        Assert.Equal(0, p.childCount);
        TestScene.Click(1, 1);
        Assert.Equal(1, p.childCount);
        // About 1.41 units away, this tap places the topping at (1, 1, 0) and plays Click2.
        Assert.True(p.GetChild(0).position == new Vector3(1, 1, 0));
        Assert.Equal("e1", Name(p.GetChild(0).gameObject));
        Assert.True(Find("Click2").GetComponent<AudioSource>().isPlaying);
    }

    // A tap sprays sprinkles only between NextThing4 and NextThing5.
    [Fact]
    public void SprinklesSprayOnlyWhileTheToppingColoursAreOpen()
    {
        Build();
        var m = new GameObject("SoundManager", typeof(SoundManager));
        // One clip on the SoundManager; each sprinkle is expected to play it once as a one-shot.
        TestScene.Set(m.GetComponent<SoundManager>(), "clips", new[] { new AudioClip("chime") });
        var s = new GameObject("Spray").AddComponent<SpraySprinkles>();
        s.prefabSprikle = TestScene.Sprite("sprinkle", 0, 20);
        Transform p = (s.sprinklesParent = new GameObject("sprinkles")).transform;
        s.TagName = "Sprinkle";
        // A tap adds at most this many sprinkles, so one tap gives exactly 5.
        s.maxPInsAtOnce = 5;
        new GameObject("Cake", typeof(BoxCollider2D)).transform.localScale = Vector3.one * 3;
        GameManager.Instance.TopingActive = false;
        Pick("selectFrontTop", 0);
        // Before NextThing4 a tap must add no sprinkles.
        TestScene.Click(0, 1);
        Assert.Equal(0, p.childCount);
        // After NextThing4 the tap sprays, hides Hands and tags each sprinkle.
        Fwd();
        TestScene.Click(0, 1);
        Assert.Equal(5, p.childCount);
        Assert.Equal("Sprinkle", p.GetChild(4).gameObject.tag);
        Assert.Equal(5, m.GetComponent<AudioSource>().oneShots.Count);
        Assert.False(Find("Hands").GetComponent<SpriteRenderer>().enabled);
        // A colour choice and the next Fwd close the spraying window, so the count stays at 5.
        Pick("ColorTopping", 0);
        Fwd();
        TestScene.Click(0, 1);
        Assert.Equal(5, p.childCount);
    }

    // Generated buttons are named and numbered; both lists send the clicked index.
    [Fact]
    public void ScrollListsNameTheirButtonsAndSendTheClickedIndex()
    {
        Build();
        var g = new GameObject("list").AddComponent<HBXXX_ScrollGenrator>();
        g.ScrollItemPrefab = new GameObject("item", typeof(RectTransform), typeof(Image), typeof(Button));
        Transform c = (g.SetToChild = new GameObject("content")).transform;
        g.ItemImageList = Sprites("liner", 3);
        g.ScriptObject = Foundation;
        g.methodName = "ButtonClick";
        Host.Step();
        // Generated buttons are named after their sprite plus a position counted from 1: liner0
        // and 1 give liner01.
        Assert.Equal("liner01 liner02 liner03", string.Join(" ", Enumerable.Range(0, 3).Select(i => c.GetChild(i).name)));
        Assert.Equal("liner1", c.GetChild(1).GetComponent<Image>().sprite.name);
        // Child 1 of the generated list sets Liner 2, its position counted from 1.
        Hit(c, 1);
        Assert.Equal(2, GameManager.Instance.Liner);
        // The HBXXX_ScrollGenrator1 list sends positions from 0: child 0 gives 0 and child 3 gives
        // 3.
        Transform l = List(Foundation, "ButtonClick", 4);
        Hit(l, 0);
        Assert.Equal(0, GameManager.Instance.Liner);
        Hit(l, 3);
        Assert.Equal(3, GameManager.Instance.Liner);
    }
}
