using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 5: splash, main menu, back key, cupcake selection, final buttons.</summary>
public class FlowTests
{
    [Fact]
    public void SplashLoadsConsentFirstThenTheMenu()
    {
        TestScene.New();
        Assert.Equal("GDPR Consent", Program.PlaySplash());
        TestScene.New();
        PlayerPrefs.SetInt("GDPR", 1);
        Assert.Equal("MainMenu", Program.PlaySplash());
    }
}
