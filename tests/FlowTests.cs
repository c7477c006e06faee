/*
 * Plays the app's scene flow from splash to final buttons: each test starts a fresh TestScene,
 * loads scenes by build index through Enter, builds the objects each scene's scripts look for by
 * name, and asserts on the active scene, playing tracks, ad counts and PlayerPrefs. Selection
 * builds the cupcake picker shared by the two selection tests, and Tracks the three music tracks
 * they check.
 */
using System.Linq;
using GleyMobileAds;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Splash, main menu, back key, cupcake selection, final buttons.</summary>
public class FlowTests
{
    [Fact]
    public void SplashLoadsConsentFirstThenTheMenu()
    {
        TestScene.New();
        // Without the GDPR pref set to 1 the splash goes to consent; with it, to the menu.
        Assert.Equal("GDPR Consent", Program.PlaySplash());
        TestScene.New();
        PlayerPrefs.SetInt("GDPR", 1);
        Assert.Equal("MainMenu", Program.PlaySplash());
    }

    static void Enter(int index)
    {
        // LoadScene applies at the end of a frame, so Enter steps once before adding a Main Camera
        // tagged MainCamera at z = -10.
        SceneManager.LoadScene(index);
        Host.Step();
        new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" }.transform.position = new Vector3(0, 0, -10);
    }
    static string Active => SceneManager.GetActiveScene().name;

    /// <summary>
    /// Three playing tracks under BGSound2; the tests read which of them is still playing.
    /// </summary>
    static AudioSource[] Tracks()
    {
        var s = new GameObject("BGSound2", typeof(SoundController));
        return Enumerable.Range(0, 3).Select(i =>
        {
            var t = new GameObject("track" + i, typeof(AudioSource));
            t.transform.SetParent(s.transform);
            t.GetComponent<AudioSource>().Play();
            return t.GetComponent<AudioSource>();
        }).ToArray();
    }

    [Fact]
    public void MenuStartsMusicStopsTracksAsksAnAdAndPlays()
    {
        TestScene.New();
        Enter(2);
        var bg = new GameObject("BGSound", typeof(AudioSource)).GetComponent<AudioSource>();
        AudioSource[] tracks = Tracks();
        TestScene.Button("Play", new GameObject("MainMenu", typeof(MainMenu)), "Play");
        var ads = (OfflineAds)AdsHandler.Instance.chartboost.advertiserScript;
        // Counted before the step, so the test only demands exactly one more interstitial.
        int asked = ads.interstitialsShown;
        Host.Step();
        Assert.True(bg.isPlaying);
        Assert.All(tracks, t => Assert.False(t.isPlaying));
        Assert.Equal(asked + 1, ads.interstitialsShown);
        // The tap at (0, 0) is expected to hit Play and open SelectionScene.
        TestScene.Click(0, 0);
        Assert.Equal("SelectionScene", Active);
    }

    /// <summary>
    /// Holds Escape for four steps, then releases it and steps once more: one back press per call.
    /// </summary>
    static void Back() { Host.keysHeld.Add(KeyCode.Escape); Host.Step(4); Host.keysHeld.Remove(KeyCode.Escape); Host.Step(); }

    [Fact]
    public void BackKeyGoesBackOneSceneAPressThenQuits()
    {
        TestScene.New();
        new GameObject("DontDest", typeof(DontDest));
        Enter(5);
        // From index 5 one press goes to 3, the next to 2, and the one after quits.
        Back();
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Back();
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.False(Host.quit);
        Back();
        Assert.True(Host.quit);
    }

    static GameObject Selection()
    {
        Enter(3);
        new GameObject("icon-play");
        var seq = new GameObject("Cupcakes");
        // seq stays inactive while it is set up: AddComponent does not awake its component, and
        // SetActive(true) wakes it with wait 0.5 and all four children off.
        seq.SetActive(false);
        TestScene.Set(seq.AddComponent<SetActiceInSequence>(), "wait", 0.5f);
        for (int i = 0; i < 4; i++) new GameObject("c" + i).transform.SetParent(seq.transform);
        foreach (Transform c in Enumerable.Range(0, 4).Select(seq.transform.GetChild)) c.gameObject.SetActive(false);
        seq.SetActive(true);
        var list = new GameObject("List", typeof(HBXXX_ScrollGenrator)).GetComponent<HBXXX_ScrollGenrator>();
        list.ScrollItemPrefab = new GameObject("item", typeof(RectTransform), typeof(Image), typeof(Button));
        list.SetToChild = new GameObject("Content");
        // All three sprites are named cake, so the buttons become cake1 to cake3 and Pick finds
        // button n as cake plus n.
        list.ItemImageList = Enumerable.Range(0, 3).Select(i => new Sprite("cake")).ToArray();
        list.ScriptObject = seq;
        list.methodName = "Cupcake";
        Host.Step();
        return seq;
    }

    /// <summary>
    /// Three steps after the click let the choice take effect before the asserts.
    /// </summary>
    static void Pick(int n) { GameObject.Find("cake" + n).GetComponent<Button>().onClick.Invoke(); Host.Step(3); }

    [Fact]
    public void SelectionShowsCupcakesInTurnAndPicksOne()
    {
        TestScene.New();
        AudioSource[] tracks = Tracks();
        Transform seq = Selection().transform;
        Host.Step();
        Assert.True(seq.GetChild(0).gameObject.activeInHierarchy);
        Assert.False(seq.GetChild(1).gameObject.activeInHierarchy);
        // Every 0.5 s the next child turns on.
        TestScene.Seconds(0.5f);
        Assert.True(seq.GetChild(1).gameObject.activeInHierarchy);
        Assert.False(seq.GetChild(2).gameObject.activeInHierarchy);
        TestScene.Seconds(1.5f);
        Assert.All(tracks, t => Assert.False(t.isPlaying));
        Pick(2);
        Assert.Equal("MixingScene", Active);
        // Cupcake 2 plays the second track, as cupcake 1 plays the first below.
        Assert.True(tracks[1].isPlaying);
        Assert.Equal(2, GameManager.Instance.CupCake);
    }

    [Fact]
    public void FirstCupcakeStaysLockedUntilARewardedAdIsFinished()
    {
        TestScene.New();
        AudioSource[] tracks = Tracks();
        Selection();
        Pick(1);
        Assert.Empty(Advertisement.shown);
        // Skipped and Failed ads each count as shown but leave RewardMy at 0 and icon-play in
        // place.
        foreach (ShowResult r in new[] { ShowResult.Skipped, ShowResult.Failed })
        {
            Advertisement.SetReady(r);
            Pick(1);
            Assert.Equal(0, PlayerPrefs.GetInt("RewardMy"));
            Assert.NotNull(GameObject.Find("icon-play"));
        }
        Assert.Equal("SelectionScene", Active);
        Assert.Equal(2, Advertisement.shown.Count);
        Advertisement.SetReady(ShowResult.Finished);
        Pick(1);
        Assert.Equal(1, PlayerPrefs.GetInt("RewardMy"));
        Assert.Null(GameObject.Find("icon-play"));
        Assert.Equal("SelectionScene", Active);
        // Once unlocked, a second pick opens the mixing scene.
        Pick(1);
        Assert.Equal("MixingScene", Active);
        Assert.True(tracks[0].isPlaying);
        Assert.Equal(1, GameManager.Instance.CupCake);
    }

    [Fact]
    public void FinalButtonsGoHomeReplayAndRate()
    {
        foreach (var (act, scene) in new[] { ("Home", "MainMenu"), ("Replay", "SelectionScene"), ("Rate", "Sc2Cupcake") })
        {
            TestScene.New();
            Enter(8);
            TestScene.Button(act, new GameObject("FinalButtons", typeof(FinalButtons)), act);
            TestScene.Click(0, 0);
            Assert.Equal(scene, Active);
        }
        // Checked after the last pass, Rate, which opened a URL ending in ?id= and the application
        // identifier.
        Assert.EndsWith("?id=" + Application.identifier, Host.openedURL);
    }
}
