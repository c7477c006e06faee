/*
 * Drives the mixing, cream-filling and oven scenes through the simulated host. Each test starts an
 * empty scene with New() and creates the named objects that the scene scripts look up by name. It
 * then steps frames, sends presses, moves and clicks, and checks positions, alpha, audio,
 * particles and the active scene name. Find, Get and Drag wrap lookup by name and a
 * press-move-release gesture. Mixer builds a configured MixerDrag. Every test calls Host.Step()
 * once after setup and before sending any input.
 */
using GleyMobileAds;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static TestScene;

/// <summary>Ingredients, on to the oven, topping preview, mixer and spoon, cream, baking.</summary>
public class MixingTests
{
    /// <summary>
    /// Both methods are private, so they can only be reached by message name; n counts how many of
    /// those named messages arrived.
    /// </summary>
    class Spy : MonoBehaviour { public int n; void BakinPowderIn() => n++; void Mixed() => n++; }

    static GameObject Find(string n) => GameObject.Find(n);
    static T Get<T>(string n) => Find(n).GetComponent<T>();
    static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// Presses at the object's current world position, sends the same move to (x, y) twice, then
    /// releases there.
    /// </summary>
    static void Drag(string n, float x, float y)
    {
        Vector3 p = Find(n).transform.position;
        Press(p.x, p.y); Move(x, y); Move(x, y); Release();
    }

    /// <summary>
    /// The object stays inactive while MixerDrag is added and its fields are filled, so the
    /// component's enable-time code only runs once everything is set. Its active area is x ± 2 and
    /// y ± 2 around the sprite. The animator has speed 0 and one clip of length 1.
    /// </summary>
    static MixerDrag Mixer(string name, float x, ObjectCall call)
    {
        GameObject o = Sprite(name, x);
        o.SetActive(false);
        MixerDrag m = o.AddComponent<MixerDrag>();
        m.XArea = new Vector2(x - 2, x + 2); m.YArea = new Vector2(-2, 2);
        m.anim = new GameObject(name + "Layer", typeof(Animator)).GetComponent<Animator>();
        m.anim.speed = 0;
        m.anim.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { new AnimationClip { length = 1 } } };
        m.boolName = "mix"; m.call = call;
        o.SetActive(true);
        return m;
    }

    /// <summary>Ingredients dragged onto pink-bowl run the chain to the machine; a drag off the bowl sends nothing.</summary>
    [Fact]
    public void IngredientsDraggedOntoTheBowlRunTheChain()
    {
        // The bowl is scaled by 3 so that a drop at (0, 0) lands on it.
        New();
        var ms = new GameObject("MixingScene", typeof(MixingScene), typeof(Spy));
        Sprite("pink-bowl").transform.localScale = new Vector3(3, 3, 1);
        string[] drag = { "baking-powder", "flour2", "eggInPlate", "butterp", "sugar-bowl", "salt0", "water1", "Machine" };
        // water1 and Machine start at x = 12 and the rest at x = -12, so none starts in view; the
        // scene has to bring each one in.
        foreach (string n in drag) Sprite(n, n == "water1" || n == "Machine" ? 12 : -12, 0.5f, typeof(HBXXXDrag));
        // Every one of these starts at alpha 0.5, so a later check for alpha 1 or 0 shows that the
        // scene changed it.
        foreach (string n in new[] { "baking-powderl", "bowl-flour", "egg3", "egg3 (1)", "egg1", "butter", "sugl", "sugb", "salt", "Milk",
            "FinalLayer", "L0", "L1", "Arrow", "EggsObject", "plateEgg", "plateButter", "salt1", "fwdBTN" })
            Sprite(n, -12).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
        foreach (string n in new[] { "bpp", "fp", "fp (1)", "PSW", "TaskParticles" }) new GameObject(n, typeof(ParticleSystem));
        foreach (string n in new[] { "Flour_Sound", "Egg", "Salt", "Water2", "blender" }) new GameObject(n, typeof(AudioSource));
        new GameObject("machine-2animation", typeof(Animator)).GetComponent<Animator>().enabled = false;
        Find("eggInPlate").transform.SetParent(Find("plateEgg").transform);
        Find("butterp").transform.SetParent(Find("plateButter").transform);
        Find("salt1").transform.SetParent(Find("salt0").transform);
        // Starting point for the off-bowl drag below, which moves baking-powder to (0, 3).
        Find("baking-powder").transform.position = new Vector3(-2.09f, 0.57f);
        Set(ms.GetComponent<MixingScene>(), "FinalLayersBefore", new[] { Find("L0"), Find("L1") });
        MixiSprite mix = Find("FinalLayer").AddComponent<MixiSprite>();
        mix.MySprites = new[] { new Sprite("m1"), new Sprite("m2"), new Sprite("m3") };
        Spy spy = ms.GetComponent<Spy>();
        Host.Step();
        Drag("baking-powder", 0, 3);
        Seconds(5);
        // A drop off the bowl sends no message.
        Assert.Equal(0, spy.n);
        // Order matters. Each ingredient has to be in view (-2.2 ≤ x ≤ 2.1) before it is dropped
        // on the bowl centre, and it has to be destroyed within 7 s before the next one is
        // checked.
        foreach (string n in drag)
        {
            Assert.InRange(Find(n).transform.position.x, -2.2f, 2.1f);
            Drag(n, 0, 0);
            Seconds(7);
            Assert.Null(Find(n));
        }
        // After the whole chain of eight drops, exactly one named message has arrived in total.
        Assert.Equal(1, spy.n);
        // The final layer ends on the last of its three sprites.
        Assert.Same(mix.MySprites[2], Get<SpriteRenderer>("FinalLayer").sprite);
        // The forward button has moved from x = -12 to x = 2.
        Assert.Equal(2, Find("fwdBTN").transform.position.x, 3);
        foreach (string n in new[] { "baking-powderl", "bowl-flour", "egg1", "butter", "sugl", "salt", "Milk", "FinalLayer" })
            Assert.Equal(1, Get<SpriteRenderer>(n).color.a, 3);
        foreach (string n in new[] { "sugb", "L0", "L1" }) Assert.Equal(0, Get<SpriteRenderer>(n).color.a, 3);
        foreach (string n in new[] { "bpp", "fp", "fp (1)", "PSW", "TaskParticles" }) Assert.True(Get<ParticleSystem>(n).isPlaying);
        foreach (string n in new[] { "Egg", "Salt", "Water2" }) Assert.True(Get<AudioSource>(n).isPlaying);
        Assert.False(Get<AudioSource>("Flour_Sound").isPlaying || Get<AudioSource>("blender").isPlaying);
        Assert.True(Get<Animator>("machine-2animation").enabled);
    }

    /// <summary>The fwdBTN button disables itself, asks AdMob, fades the LoadingCanvas in over 2 s, then loads OvenScene.</summary>
    [Fact]
    public void FwdButtonFadesTheLoadingCanvasInThenLoadsTheOven()
    {
        New();
        var ms = new GameObject("MixingScene", typeof(MixingScene));
        // The button sits at x = 2 and calls fwdBTN on the MixingScene object.
        GameObject btn = Button("fwdBTN", ms, "fwdBTN", 2);
        var prefab = new GameObject("LoadingCanvas");
        var screen = new GameObject("Screen", typeof(Image));
        screen.transform.SetParent(prefab.transform);
        screen.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        Set(prefab.AddComponent<FadeScreen>(), "screenImage", screen.GetComponent<Image>());
        // The button instantiates this prefab by resource name, so the clone is found as
        // "LoadingCanvas(Clone)".
        Host.AddResource("LoadingCanvas", prefab);
        var ads = (OfflineAds)AdsHandler.Instance.admob.advertiserScript;
        // Baseline count, so the check below needs exactly one new interstitial from the click.
        int shown = ads.interstitialsShown;
        Host.Step();
        Click(2, 0);
        // At 1.9 s the fade is at 0.9 or above but below 1, and the scene hasn't changed yet. The
        // button is already disabled and fully transparent, and one ad was requested.
        Seconds(1.9f);
        Image fade = Find("LoadingCanvas(Clone)").transform.GetChild(0).GetComponent<Image>();
        Assert.InRange(fade.color.a, 0.9f, 0.999f);
        Assert.False(btn.GetComponent<tk2dButton>().enabled);
        Assert.Equal(0, btn.GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(shown + 1, ads.interstitialsShown);
        Assert.NotEqual("OvenScene", Scene);
        // At 2.1 s the fade is complete and OvenScene is active.
        Seconds(0.2f);
        Assert.Equal(1, fade.color.a, 3);
        Assert.Equal("OvenScene", Scene);
    }

    /// <summary>A dragged topping shows child 2 on the left, child 1 on the right, child 0 between.</summary>
    [Fact]
    public void ToppingPreviewShowsAChildByX()
    {
        New();
        GameObject t = Sprite("cherry", 0, 0, typeof(HBXXXDrag));
        t.tag = "topping";
        for (int i = 0; i < 3; i++) new GameObject("c" + i).transform.SetParent(t.transform);
        Press(0, 0);
        // Pairs of pointer x and the expected active child: x = -1 shows child 2, x = 1 shows
        // child 1, and x = 0 shows child 0.
        foreach (var (x, c) in new[] { (-1f, 2), (1f, 1), (0f, 0) })
        {
            Move(x, 0);
            // Exactly one of the three children is active for each position.
            for (int i = 0; i < 3; i++) Assert.Equal(i == c, t.transform.GetChild(i).gameObject.activeInHierarchy);
        }
        Release();
    }

    /// <summary>The mixer mixes only inside its area with its drag sound, then moves nextItem; the spoon calls its method; each once.</summary>
    [Fact]
    public void MixerAndSpoonMixOnlyInsideTheirAreaAndCompleteOnce()
    {
        New();
        var sm = new GameObject("SoundManager", typeof(SoundManager));
        var yeah = new AudioClip("YeahKids");
        Set(sm.GetComponent<SoundManager>(), "clips", new[] { new AudioClip("Pop"), yeah });
        AudioSource src = sm.GetComponent<AudioSource>();
        // Area is -2..2 on both axes, centred at the origin.
        MixerDrag m = Mixer("mixer", 0, ObjectCall.ItemCall);
        m.animMixer = new GameObject("beater", typeof(Animator)).GetComponent<Animator>();
        m.boolNameMixer = "run";
        m.nextItem = new GameObject("spoonTray");
        m.itemPos = new Vector2(3, -3);
        m.partic = new GameObject("stars", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        m.isPlay = m.isItemSoundPlay = true;
        m.soundClip = new AudioClip("whirr");
        float T() => m.anim.GetCurrentAnimatorStateInfo(0).normalizedTime;
        Host.Step();
        // Dragging inside the area for about thirty frames moves normalized time to 0.5. The mix
        // and run bools are set, and the drag sound plays.
        Press(0, 0); Move(1, 1); Host.Step(29);
        Assert.Equal(0.5f, T(), 3);
        Assert.True(m.anim.GetBool("mix") && m.animMixer.GetBool("run") && src.isPlaying);
        Assert.Same(m.soundClip, src.clip);
        // Pointer x = 5 is outside the area, and the mixer stops at x = 2, the area's right edge.
        // Time freezes at 0.5, the bools clear and the sound stops.
        Move(5, 1); Host.Step(30);
        Assert.Equal(2, m.transform.position.x);
        Assert.Equal(0.5f, T(), 3);
        Assert.False(m.anim.GetBool("mix") || m.animMixer.GetBool("run") || src.isPlaying);
        Move(1, 1); Release(); Host.Step(30);
        // Moving back inside and releasing in the same step adds only one frame (1/60) before
        // mixing stops.
        Assert.Equal(0.5f + 1 / 60f, T(), 3);
        Assert.False(src.isPlaying);
        // After 28 more frames time is still just short of the full clip. Another 30 frames pass
        // it, and the completion particles start.
        Press(1, 1); Move(0, 0); Host.Step(28);
        Assert.False(m.partic.isPlaying);
        Host.Step(30);
        Assert.True(m.partic.isPlaying);
        // Two seconds after completion there is exactly one YeahKids one-shot, nextItem sits at
        // itemPos (3, -3), and the mixer has moved out to local x = 10.
        Release(); Seconds(2.1f);
        Assert.Single(src.oneShots, yeah);
        Assert.Equal(new Vector3(3, -3), m.nextItem.transform.localPosition);
        Assert.Equal(10, m.transform.localPosition.x, 3);
        Spy spy = new GameObject("bowl", typeof(Spy)).GetComponent<Spy>();
        MixerDrag s = Mixer("spoon", -5, ObjectCall.MethodCall);
        s.type = MixerDrag.MixerTyper.Spoon;
        s.reciverObject = spy.gameObject; s.MethodName = "Mixed";
        // The spoon is held for 90 frames, well past completion, yet its method is called only
        // once.
        Press(-5, 0); Move(-5.5f, 0.5f); Host.Step(90); Release();
        Assert.Equal(1, spy.n);
    }

    /// <summary>Four presses fill the four cupcakes in order, presses while filling do nothing, then Next loads OvenScene2.</summary>
    [Fact]
    public void FourPressesFillTheCupcakesInOrderThenNextLoadsTheBaking()
    {
        New();
        var os = new GameObject("OvenScene", typeof(OvenScene));
        foreach (string n in new[] { "Hand-Indicator", "Piping-White", "PipingHandle" }) Sprite(n, -12);
        var cream = new Transform[4];
        // Names follow the duplicate pattern "cup-cake-cream1", "cup-cake-cream1 (1)" … "(3)". All
        // start at scale zero.
        for (int i = 0; i < 4; i++)
            (cream[i] = Sprite(i == 0 ? "cup-cake-cream1" : $"cup-cake-cream1 ({i})", -12).transform).localScale = Vector3.zero;
        Button("Piping", os, "PipingPress", 0, -4);
        Button("Fwd", os, "Next", 12, 3);
        Host.Step();
        for (int i = 0; i < 4; i++)
        {
            // The second click lands 0.5 s into a fill and is ignored. After 2 s, cupcakes 0..i
            // are at full scale and the rest are still zero.
            Click(0, -4); Seconds(0.5f); Click(0, -4); Seconds(2);
            for (int j = 0; j < 4; j++) Assert.Equal(j <= i ? 1 : 0, cream[j].localScale.x, 3);
        }
        // After the fourth fill the handle is destroyed and Fwd has moved from x = 12 to x = 2.
        Seconds(0.5f);
        Assert.Null(Find("PipingHandle"));
        Assert.Equal(2, Find("Fwd").transform.position.x, 3);
        Click(2, 3);
        Assert.Equal("OvenScene2", Scene);
    }

    /// <summary>Knobs wait for the door, both turned bake for 5 s, BakedNow brings fwd in, PlayOven loads Sc1Cupcake.</summary>
    [Fact]
    public void KnobsTurnAfterTheDoorOpensAndBakingLoadsDecorating()
    {
        New();
        var ov = new GameObject("OvenSc2", typeof(OvenSc2));
        foreach (string n in new[] { "Hand-Indicator", "door (1)", "h1", "h2", "ImageStar", "Baked" }) Sprite(n, -12);
        Image fill = new GameObject("ImageFill", typeof(Image)).GetComponent<Image>();
        fill.fillAmount = 0;
        AudioSource timer = new GameObject("Timer", typeof(AudioSource)).GetComponent<AudioSource>();
        new GameObject("Particle System", typeof(ParticleSystem));
        Button("cream-scope", ov, "MoveDown", 0, 3);
        tk2dButton b1 = Button("btn1", ov, "Rotate1", -3, -3).GetComponent<tk2dButton>();
        tk2dButton b2 = Button("btn2", ov, "Rotate2", 3, -3).GetComponent<tk2dButton>();
        Button("fwd", ov, "PlayOven", 12, 0);
        Host.Step();
        // The knob click before the door opens does nothing. Clicking the door and waiting 1.5 s
        // is still too early for either knob, so both stay enabled.
        Click(-3, -3); Click(0, 3); Seconds(1.5f); Click(-3, -3); Click(3, -3);
        Assert.True(b1.enabled && b2.enabled);
        // At 2.1 s knob 1 is accepted, but one knob alone leaves the fill at 0.
        Seconds(0.6f); Click(-3, -3); Seconds(1.5f);
        Assert.Equal(0, fill.fillAmount);
        // The second knob starts baking and disables both knob buttons.
        Click(3, -3);
        Assert.False(b1.enabled || b2.enabled);
        Seconds(5);
        // At 5 s the fill is still between 0.5 and 0.99 with the timer sound playing. By 6.1 s it
        // is full, the timer has stopped and the particles play.
        Assert.InRange(fill.fillAmount, 0.5f, 0.99f);
        Assert.True(timer.isPlaying);
        Seconds(1.1f);
        Assert.Equal(1, fill.fillAmount, 3);
        Assert.False(timer.isPlaying);
        Assert.True(Get<ParticleSystem>("Particle System").isPlaying);
        Seconds(2);
        // Two seconds later fwd has come in from x = 12 to x = 2, and clicking it loads
        // Sc1Cupcake.
        Assert.Equal(2, Find("fwd").transform.position.x, 3);
        Click(2, 0);
        Assert.Equal("Sc1Cupcake", Scene);
    }
}
