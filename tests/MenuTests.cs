/*
 * Drives the example's scenes through Game.Command and Game.Loading and checks what the scripts
 * left on the objects, in the statics and in PlayerPrefs. Each test begins in the Loading scene
 * that the constructor builds. StartMenu runs the load through to the Menu scene, Page picks a
 * page object by its enum value, and VisitUpgrades opens and closes the Upgrades page once.
 * Timings are given in seconds of 1/32 s frames.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Runs the scenes the example builds, through its commands. The tests share static state, so they sit in
/// one class (run one at a time) and each starts from nothing.
/// </summary>
public class MenuTests
{
    /// <summary>
    /// xUnit makes a new instance for every test, so this reset runs before each one.
    /// </summary>
    public MenuTests()
    {
        PlayerPrefs.DeleteAll();
        // The welcome bonus sets the time scale to 0 until it is claimed, so a test that ends
        // unclaimed would otherwise leave it at 0.
        Time.timeScale = 1;
        StaticVariables.unlockedLevels = 0;
        StaticVariables.totalScore = 0;
        ForMenuAnimations.UpgradePageCount = 0;
        ForMenuAnimations.UpgradePageCountUlAllL = 0;
        LevelProgress.loadLevelName = null;
        MenuManager._instance = null;
        Game.Register();
        Host.Load("Loading");
    }

    /// <summary>
    /// Claiming by default matters because, with timeScale 0, Host.Step sets deltaTime to 0, so no
    /// tween, Invoke or timer would advance.
    /// </summary>
    static void StartMenu(bool claim = true)
    {
        Game.Loading();
        if (claim) Game.Command("claim");
    }

    static ForMenuAnimations Page(Pages kind) => Host.FindAll<ForMenuAnimations>().First(p => p._page == kind);

    /// <summary>
    /// This returns whether the popup showed on opening. The 1 s wait lets the page finish closing
    /// before the next visit.
    /// </summary>
    static bool VisitUpgrades()
    {
        Game.Command("open Upgrades");
        bool shown = Page(Pages.Upgrades).UpgaradePopUp.activeSelf;
        Game.Command("back Upgrades");
        Assert.False(Page(Pages.Upgrades).UpgaradePopUp.activeSelf);
        Game.Command("wait 1");
        return shown;
    }

    [Fact]
    public void LoadingShowsProgressThenSwitchesToTheMenuByDefault()
    {
        LevelProgress progress = Host.Find<LevelProgress>();
        string shown = Game.Loading();
        Assert.StartsWith("Loading 0%\nLoading 10%\nLoading 20%\n", shown);
        Assert.Contains("Loading 70%\nLoading 100%\n", shown);
        Assert.Equal("Menu", Host.scene);
        Assert.Contains(progress.loadingBG.sprite, progress._images);
        Assert.Single(progress.textDisplay, hint => hint.activeSelf);
    }

    [Fact]
    public void UnknownSceneStaysOnTheLoadingScreen()
    {
        // Nowhere is not registered, so LoadLevelAsync logs an error and returns null. No progress
        // percent is shown and the scene stays on Loading.
        string shown = Game.Command("load Nowhere");
        Assert.Equal("Loading", Host.scene);
        Assert.DoesNotContain("%", shown);
    }

    [Fact]
    public void EachPageAnimatesIn()
    {
        StartMenu();
        foreach (Pages kind in Enum.GetValues(typeof(Pages)))
        {
            ForMenuAnimations page = Page(kind);
            Game.Command("open " + kind);
            Game.Command("wait 1.5");
            if (kind == Pages.levelComplete)
            {
                // At 1.5 s the first levelComplete button is still at scale 0 while the others
                // have reached 1.
                Assert.Equal(0, page.buttons[0].transform.localScale.x);
                Assert.All(page.buttons.Skip(1), button => Assert.Equal(1, button.transform.localScale.x));
            }
            Game.Command("wait 2.5");
            if (kind != Pages.levelComplete && kind != Pages.levelFail) Assert.Equal(kind, MenuManager._instance._currentPage);
            Assert.Equal(new Vector2(1, 1), (Vector2)page.title.transform.localScale);
            Assert.Equal(1, page.titleBG.fillAmount);
            // Only the first levelFail button is checked.
            Assert.All(kind == Pages.levelFail ? page.buttons.Take(1) : page.buttons, button => Assert.Equal(1, button.transform.localScale.x));
            if (kind != Pages.Menu && kind != Pages.levelFail) Assert.Equal(1, page.texts[1].GetComponent<Text>().color.a);
        }
    }

    [Fact]
    public void PageAnimatesOutAndPutsButtonsBack()
    {
        StartMenu();
        ForMenuAnimations page = Page(Pages.Settings);
        Game.Command("open Settings");
        Game.Command("wait 3");
        Assert.Contains("trigger Reverse", Game.Command("back Settings"));
        Game.Command("wait 0.5");
        // Half a second after back, the buttons are at zero scale and the page is still active. It
        // turns inactive by 1 s, with the buttons put back to full scale.
        Assert.Equal(Vector3.zero, page.buttons[0].transform.localScale);
        Assert.True(page.gameObject.activeSelf);
        Game.Command("wait 0.5");
        Assert.False(page.gameObject.activeSelf);
        Assert.All(page.buttons, button => Assert.Equal(new Vector3(1, 1, 1), button.transform.localScale));
    }

    [Fact]
    public void UpgradePopupShowsOnEveryFifthVisit()
    {
        StartMenu();
        StaticVariables.unlockedLevels = 3;
        // The popup shows on the fifth and tenth visits only.
        Assert.Equal(new[] { false, false, false, false, true, false, false, false, false, true }, Enumerable.Range(0, 10).Select(_ => VisitUpgrades()));
    }

    [Fact]
    public void UpgradePopupNeedsThreeLevelsAndComesBackOnceUnlocked()
    {
        StartMenu();
        StaticVariables.unlockedLevels = 2;
        Assert.DoesNotContain(true, Enumerable.Range(0, 5).Select(_ => VisitUpgrades()));
        StaticVariables.unlockedLevels = 3;
        Assert.Contains(true, Enumerable.Range(0, 5).Select(_ => VisitUpgrades()));
    }

    [Fact]
    public void NoAdsButtonHidesOnlyOnceBought()
    {
        StartMenu();
        Game.Command("open Menu");
        Game.Command("wait 0.1");
        // Index 13 is the last of the Menu page's 14 buttons.
        Assert.True(Page(Pages.Menu).buttons[13].activeSelf);
        PlayerPrefs.SetString("NoAdsRequired", "success");
        // This goes through the Loading scene again, which rebuilds the Menu scene so the scripts
        // read the pref set above.
        Game.Command("load Menu");
        Game.Command("open Menu");
        Game.Command("wait 0.1");
        Assert.False(Page(Pages.Menu).buttons[13].activeSelf);
    }

    [Fact]
    public void WelcomeBonusPausesUntilClaimedAndShowsOnce()
    {
        StartMenu(false);
        WelcomeBonus bonus = Host.Find<WelcomeBonus>();
        Assert.True(bonus.WelcomeObj.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Game.Command("claim");
        Assert.Equal(500, StaticVariables.totalScore);
        Assert.Equal(500, PlayerPrefs.GetInt(playerprefsStrings.totalScore.ToString()));
        Assert.False(bonus.WelcomeObj.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Game.Command("load Menu");
        // The rebuilt bonus stays hidden, and the time scale stays at 1, because the claim is kept
        // in PlayerPrefs for the run.
        Assert.False(Host.Find<WelcomeBonus>().WelcomeObj.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CharacterJumpsAndHitPlaysParticles()
    {
        StartMenu();
        MenuCharacter character = Host.Find<MenuCharacter>();
        Game.Command("jump");
        Assert.Null(character.transform.parent);
        // The parent is null after the jump, and the world position is still the holder's (2, -1)
        // plus local x 1.
        Assert.Equal(new Vector3(3, -1, 0), character.transform.position);
        Game.Command("wait 0.25");
        Assert.Equal(14.5f, character.transform.position.y);
        Game.Command("wait 0.25");
        Assert.Equal(new Vector3(-2.29f, 30, 16.5f), character.transform.position);
        Game.Command("hit");
        Assert.True(MenuManager._instance.hitParticles.isPlaying);
    }
}
