using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part for the game's first scene on the engine stand-in. It builds
/// the objects the splash scene holds for its script (blank placeholders), steps frames until the
/// splash loads its next scene, and prints that scene's name.
/// </summary>
public static class Program
{
    public static readonly string[] BuildOrder = { "Splash", "GDPR Consent", "MainMenu", "SelectionScene", "MixingScene",
        "OvenScene", "OvenScene2", "Sc1Cupcake", "Sc2Cupcake", "Sc2Cupcake 1", "Sc2Cupcake 2" };

    public static void Main() => Console.WriteLine(PlaySplash());

    /// <summary>Plays the splash scene and returns the name of the scene it loads.</summary>
    public static string PlaySplash()
    {
        Host.SetBuildOrder(BuildOrder);
        Host.OnLoad("Splash", BuildSplash);
        SceneManager.LoadScene(0);
        Host.Step();
        while (SceneManager.GetActiveScene().name == "Splash")
        {
            Host.Step();
        }
        return SceneManager.GetActiveScene().name;
    }

    static void BuildSplash()
    {
        var splash = new GameObject("Splash");
        splash.SetActive(false);
        Splash_fat_unicorn script = splash.AddComponent<Splash_fat_unicorn>();
        foreach (FieldInfo field in typeof(Splash_fat_unicorn).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            field.SetValue(script, new GameObject(field.Name, typeof(Image)));
        }
        script.bar.GetComponent<Image>().fillAmount = 0;
        splash.SetActive(true);
    }
}
