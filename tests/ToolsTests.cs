/*
 * Tests the reusable input and effect components. Each test builds objects by name, sends mouse,
 * touch or tilt input through TestScene and Host, and checks positions, line points, spawned
 * clones, audio, particles and alpha. Go creates objects and Child parents one at a local
 * position. Set takes alternating names and values. Near compares only x and y, to three decimals.
 * Touch replaces the whole touch list for one frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Dragging, drawing, touch, tilt, stamps and effect helpers.</summary>
public class ToolsTests
{
    static GameObject Go(string name, params System.Type[] t) => new GameObject(name, t);
    /// <summary>
    /// kv alternates field name and value, so it must have even length; each pair is forwarded to
    /// TestScene.Set.
    /// </summary>
    static void Set(object o, params object[] kv) { for (int i = 0; i < kv.Length; i += 2) TestScene.Set(o, (string)kv[i], kv[i + 1]); }
    static GameObject Child(GameObject p, string n, float x, float y, params System.Type[] t) { var o = Go(n, t); o.transform.SetParent(p.transform); o.transform.localPosition = new Vector3(x, y, 0); return o; }
    static void Near(float x, float y, Vector3 p) { Assert.Equal(x, p.x, 3); Assert.Equal(y, p.y, 3); }
    /// <summary>
    /// Every call replaces Host.touches with exactly the listed touches, converted to screen
    /// positions, then steps one frame. A finger left out of a call is absent in that frame.
    /// </summary>
    static void Touch(params (float x, float y, TouchPhase p)[] ts)
    {
        Host.touches = System.Array.ConvertAll(ts, t => new Touch { position = Host.ToScreen(t.x, t.y), phase = t.p });
        Host.Step();
    }

    [Fact]
    public void DrawLineMakesALinePerPressThatFollowsThePointer()
    {
        TestScene.New();
        // One press-move-release should give one child line with exactly two points, at the press
        // and move positions. A later click adds a second line.
        var d = Go("draw", typeof(DrawLine)).GetComponent<DrawLine>();
        d.line = Go("line", typeof(LineRenderer));
        d.lineParent = Go("lines");
        TestScene.Press(1, 1);
        TestScene.Move(2, 3);
        TestScene.Release();
        LineRenderer l = d.lineParent.transform.GetChild(0).GetComponent<LineRenderer>();
        Assert.Equal(2, l.positionCount);
        Near(1, 1, l.GetPosition(0));
        Near(2, 3, l.GetPosition(1));
        TestScene.Click(-2, 0);
        Assert.Equal(2, d.lineParent.transform.childCount);
    }

    [Fact]
    public void CreamToolDrawsInsideTheAreaAndGoesBackOnRelease()
    {
        TestScene.New();
        GameObject tool = TestScene.Sprite("tool", -1, -4, typeof(BoxCollider), typeof(DragDrop2D)), area = Go("area");
        var d = tool.GetComponent<DragDrop2D>();
        // The area is given by two corner children, BL (-3, -3) and TR (3, 3).
        Child(area, "BL", -3, -3);
        Child(area, "TR", 3, 3);
        d.line = Go("line", typeof(LineRenderer));
        d.lineParent = Go("lines");
        // Points come from this tip, 0.5 below the tool. That is why the pointer at (1, 1) records
        // (1, 0.5).
        d.startingPoint = Child(tool, "tip", 0, -0.5f);
        d.lineDrawArea = area;
        AudioSource cream = Go("cream_s", typeof(AudioSource)).GetComponent<AudioSource>();
        Host.Step();
        TestScene.Press(-1, -4);
        TestScene.Move(1, 1);
        Assert.True(cream.isPlaying);
        TestScene.Move(2, 1);
        LineRenderer l = d.lineParent.transform.GetChild(0).GetComponent<LineRenderer>();
        Assert.Equal(2, l.positionCount);
        Near(1, 0.5f, l.GetPosition(0));
        Near(2, 0.5f, l.GetPosition(1));
        // x = 5 is outside the area, so the cream sound stops.
        TestScene.Move(5, 1);
        Assert.False(cream.isPlaying);
        // Coming back inside starts a new line, so there are two children, and the sound resumes.
        TestScene.Move(0, 0);
        Assert.Equal(2, d.lineParent.transform.childCount);
        Assert.True(cream.isPlaying);
        TestScene.Release();
        // On release the tool returns to its start position (-1, -4).
        Near(-1, -4, tool.transform.localPosition);
        Assert.False(cream.isPlaying);
    }

    [Fact]
    public void ListItemSwipedOutIsStoredInItsZoneOrFalls()
    {
        TestScene.New();
        var item = TestScene.Sprite("item", 0, 2.5f, typeof(BoxCollider), typeof(HB_Drag_Item)).GetComponent<HB_Drag_Item>();
        item.srct = Go("list", typeof(ScrollRect)).GetComponent<ScrollRect>();
        // With down set, pulling the item downward spawns item.move, which follows the pointer.
        item.preFabInst = Go("07cream");
        item.preFabInst.tag = "Items";
        item.down = true;
        AudioSource fall = Go("Falling_S", typeof(AudioSource)).GetComponent<AudioSource>();
        Host.Step();
        void Pull(float x, float y) { TestScene.Press(0, 2.5f); TestScene.Move(x, y); }
        Pull(0, -1);
        Near(0, -1, item.move.transform.position);
        TestScene.Release();
        // A release near the list stores 7 in Part_Val with this prefab. After renaming to 05bunty
        // and tagging Items2, the same gesture stores 5 in Bunty_Val.
        Assert.Equal(7, GameManager.Instance.Part_Val);
        item.preFabInst.name = "05bunty";
        item.preFabInst.tag = "Items2";
        Pull(0, 0.5f);
        TestScene.Release();
        Assert.Equal(5, GameManager.Instance.Bunty_Val);
        // A pull to y = -4 makes the clone fall: gravity is on, an iTween is added and the falling
        // sound plays. It is below y = -4 after 1.4 s and destroyed by 1.6 s.
        Pull(0, -4);
        GameObject m = item.move;
        TestScene.Release();
        Assert.True(m.GetComponent<Rigidbody>().useGravity);
        Assert.True(m.GetComponent<iTween>());
        Assert.True(fall.isPlaying);
        TestScene.Seconds(1.4f);
        Assert.True(m.transform.position.y < -4);
        TestScene.Seconds(0.2f);
        Assert.False(m);
        void Copies(float x, float y) { Pull(x, y); Assert.True(item.move); TestScene.Release(); }
        // With up and right set instead, an upward or rightward pull also spawns a clone. The same
        // holds for a rightward pull with left set.
        item.down = false;
        item.up = item.right = true;
        Copies(0, 4);
        Copies(3, 2.5f);
        item.up = false;
        item.left = true;
        Copies(3, 2.5f);
    }

    [Fact]
    public void TwoHandsSlideOnTheirLineEachOnItsSide()
    {
        TestScene.New();
        var b = TestScene.Sprite("HandL1", -0.6f, -2, typeof(DragBounds1)).GetComponent<DragBounds1>();
        GameObject r = TestScene.Sprite("HandR2", 0.6f, -2, typeof(BoxCollider));
        // The partner hand is r, held in all three of p1, p2 and p3.
        b.p1 = b.p2 = b.p3 = r;
        b.BoundonY = true;
        // BoundonY keeps y at BoundOn.y = -2, whatever the finger's y.
        b.BoundOn = new Vector3(0, -2, 0);
        Touch((-0.6f, -1.8f, TouchPhase.Began), (0.6f, -2.2f, TouchPhase.Began));
        Near(-0.6f, -2, b.transform.position);
        for (int i = 0; i < 2; i++)
        {
            // The fingers move in to x = ±0.2, but the hands stop short and stay on their own
            // sides: ±0.4 after the first frame and ±0.45 after the second.
            Touch((-0.2f, -1.8f, TouchPhase.Moved), (0.2f, -2.2f, TouchPhase.Moved));
            Near(i == 0 ? -0.4f : -0.45f, -2, b.transform.position);
            Near(i == 0 ? 0.4f : 0.45f, -2, r.transform.position);
        }
        Touch((-0.8f, -2.3f, TouchPhase.Moved));
        Near(-0.8f, -2, b.transform.position);
        // With BoundonX instead, x stays at -0.8 and y follows the finger. After two moves it sits
        // at -0.1.
        b.BoundonY = false;
        b.BoundonX = true;
        b.BoundOn = new Vector3(-0.8f, -2, 0);
        b.transform.position = new Vector3(-0.8f, -0.2f, 0);
        Touch((-0.8f, 0.2f, TouchPhase.Moved));
        Touch((-0.8f, -0.1f, TouchPhase.Moved));
        Near(-0.8f, -0.1f, b.transform.position);
    }

    [Fact]
    public void MultiTouchDragsEachHandItsFingerIsOver()
    {
        TestScene.New();
        GameObject l = TestScene.Sprite("HandL", -2, 0, typeof(BoxCollider), typeof(MultiTouch)), r = TestScene.Sprite("HandR", 2, 0, typeof(BoxCollider), typeof(MultiTouch));
        // Each finger begins over one hand, and each hand then follows only that finger's move.
        Touch((-2, 0, TouchPhase.Began), (2, 0, TouchPhase.Began));
        Touch((-1.7f, 0.3f, TouchPhase.Moved), (2.4f, -0.2f, TouchPhase.Moved));
        Near(-1.7f, 0.3f, l.transform.position);
        Near(2.4f, -0.2f, r.transform.position);
    }

    [Fact]
    public void TiltMovesWithinLimitsAndNegReverses()
    {
        TestScene.New();
        var a = Go("tilt", typeof(AccelerationScript)).GetComponent<AccelerationScript>();
        // Speed 2 times tilt 0.5 gives 1 unit per second. After 0.5 s x = 0.5, and after another 1
        // s x is held at the maximum of 1.
        Set(a, "speed", 2f, "maximum", 1f, "minimum", -1f);
        Host.acceleration = new Vector3(0.5f, 0, 0);
        TestScene.Seconds(0.5f);
        Near(0.5f, 0, a.transform.position);
        TestScene.Seconds(1);
        Near(1, 0, a.transform.position);
        // neg reverses the direction: 0.5 s brings x back to 0.5, and 2 s more would reach -1.5
        // but stops at the minimum of -1.
        Set(a, "neg", true);
        TestScene.Seconds(0.5f);
        Near(0.5f, 0, a.transform.position);
        TestScene.Seconds(2);
        Near(-1, 0, a.transform.position);
    }

    [Fact]
    public void ClickMovesAndPlaysTheClickEffect()
    {
        TestScene.New();
        Go("click", typeof(ClickMove));
        GameObject p = Go("Click_Particale", typeof(ParticleSystem), typeof(AudioSource));
        // The effect object is moved to the click point, and its particles and sound both play.
        TestScene.Click(2, 1);
        Near(2, 1, p.transform.localPosition);
        Assert.True(p.GetComponent<ParticleSystem>().isPlaying);
        Assert.True(p.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void StampsCirclesWhileHeldOverACollider()
    {
        TestScene.New();
        Go("stamp", typeof(HBXXXRaycastCheck));
        Go("circle");
        TestScene.Sprite("board", 0, 0, typeof(BoxCollider)).transform.localScale = new Vector3(4, 4, 1);
        // Each clone found is renamed so the next Find returns another one. Renamed clones are
        // never counted again, so each call counts only clones that are still unrenamed.
        int Stamps() { int n = 0; for (GameObject c; c = GameObject.Find("circle(Clone)"); n++) c.name = "s"; return n; }
        TestScene.Press(1, 1);
        Near(1, 1, GameObject.Find("circle(Clone)").transform.position);
        TestScene.Move(1.5f, 1);
        // The first stamp from the press plus one more from the move gives 2.
        Assert.Equal(2, Stamps());
        // Off the board no stamp is made.
        TestScene.Move(5, 3);
        Assert.Equal(0, Stamps());
    }

    [Fact]
    public void JumpOverLandsWherePlacedThenRunsItsEndActions()
    {
        TestScene.New();
        GameObject parent = Go("parent"), g = Go("g", typeof(JumpOver));
        parent.transform.position = new Vector3(1, 1, 0);
        g.transform.position = new Vector3(1, 0, 0);
        GameObject a = Child(parent, "a", 1, 0, typeof(JumpOver)), on = Go("on", typeof(AudioSource)), off = Go("off"), fx = Go("fx", typeof(ParticleSystem), typeof(AudioSource), typeof(UiSound));
        on.SetActive(false);
        AudioSource s = fx.GetComponent<AudioSource>(), e = Go("e", typeof(AudioSource)).GetComponent<AudioSource>();
        Set(fx.GetComponent<UiSound>(), "PressSound", s);
        // "a" is local, with its landing point at local (1, 0) under the parent at (1, 1). It
        // jumps from local (-3, 0) over 0.5 s, and landing runs all of its end actions.
        Set(a.GetComponent<JumpOver>(), "JumpFrom", new Vector3(-3, 0, 0), "local", true, "time", 0.5f, "fpower", 1f, "ijump", 1,
            "EndParticle", fx.GetComponent<ParticleSystem>(), "StartSound", e, "EndSound", on.GetComponent<AudioSource>(), "SetActiveObject", on, "SetFalseObject", off, "TargetObject", fx, "Message", "PlaySound");
        // g isn't local, so it starts at world (-3, 0).
        Set(g.GetComponent<JumpOver>(), "JumpFrom", new Vector3(-3, 0, 0), "time", 0.5f);
        Host.Step();
        Near(-3, 0, a.transform.localPosition);
        Near(-3, 0, g.transform.position);
        // Midway only the start sound plays; the end sound on fx hasn't started.
        TestScene.Seconds(0.2f);
        Assert.True(e.isPlaying);
        Assert.False(s.isPlaying);
        TestScene.Seconds(0.4f);
        // By 0.6 s both have landed where they were placed: "a" at world (2, 1) and g at (1, 0).
        // On, fx's particles and the PlaySound message's sound are playing, on is active and off
        // is inactive.
        Near(2, 1, a.transform.position);
        Near(1, 0, g.transform.position);
        Assert.True(fx.GetComponent<ParticleSystem>().isPlaying && on.activeInHierarchy && !off.activeInHierarchy && s.isPlaying && on.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void HelpersSendFadeSpinAndSurviveLoads()
    {
        TestScene.New();
        GameObject o = TestScene.Sprite("o", 0, 0, typeof(ChildFade), typeof(LinerFadeAnimation), typeof(RotateInCircle), typeof(AnimationComplete), typeof(UiSound), typeof(AudioSource));
        GameObject keep1 = Go("k1", typeof(SoundController)), keep2 = Go("k2", typeof(DontDest));
        SpriteRenderer c = Child(o, "child", 0, 0, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>(), self = o.GetComponent<SpriteRenderer>();
        c.color = new Color(1, 1, 1, 0);
        var ac = o.GetComponent<AnimationComplete>();
        ac.Receiver = o;
        ac.MethodName = "PlaySound";
        Set(o.GetComponent<UiSound>(), "PressSound", o.GetComponent<AudioSource>());
        // Complete sends PlaySound to the receiver, and UiSound plays its PressSound.
        ac.Complete();
        Assert.True(o.GetComponent<AudioSource>().isPlaying);
        TestScene.Seconds(0.45f);
        // The object's own alpha is below 0.1 at 0.45 s and above 0.5 at 0.95 s.
        Assert.True(self.color.a < 0.1f);
        TestScene.Seconds(0.5f);
        Assert.True(self.color.a > 0.5f);
        TestScene.Seconds(0.45f);
        // At 1.4 s the child is still fully transparent, and the rotation has reached 70°, which
        // is 50° per second.
        Assert.Equal(0, c.color.a);
        Assert.Equal(70, o.transform.eulerAngles.z, 1);
        TestScene.Seconds(2.6f);
        // The child is between 0.5 and 0.9 alpha at 4.0 s and fully opaque at 6.6 s.
        Assert.InRange(c.color.a, 0.5f, 0.9f);
        TestScene.Seconds(2.6f);
        Assert.Equal(1, c.color.a);
        // Loading a scene keeps the SoundController and DontDest objects and destroys the plain
        // object.
        UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
        Host.Step();
        Assert.True(keep1 && keep2);
        Assert.False(o);
    }

    [Fact]
    public void CamFillSFitsTheTk2dCameraFromAnyObject()
    {
        TestScene.New();
        GameObject cam = Go("tk2dCamera", typeof(tk2dCamera), typeof(FlareLayer), typeof(GUILayer));
        Go("other", typeof(CamFillS));
        // After two frames CamFillS, attached to another object, has been added to the tk2dCamera
        // object. FlareLayer and GUILayer are removed there, and its first resolution override is
        // set to FitWidth.
        Host.Step(2);
        Assert.True(cam.GetComponent<CamFillS>());
        Assert.Null(cam.GetComponent<FlareLayer>());
        Assert.Null(cam.GetComponent<GUILayer>());
        Assert.Equal(tk2dCameraResolutionOverride.AutoScaleMode.FitWidth, cam.GetComponent<tk2dCamera>().resolutionOverride[0].autoScaleMode);
    }
}
