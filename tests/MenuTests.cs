/*
 * Walks the menus through Play. New builds the main menu (menuInt 0), HandGunsButtOn opens the
 * selection MeniRotate(Clone) (menuInt 1), a tap there starts the shown gun, and Escape steps back
 * a level or closes an open panel. Tests read _gameControl's static menuInt and gunNum,
 * guicontrol's static flags, PlayerPrefs keys, which objects exist by name, and the printed lines.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

/// <summary>
/// Main menu, selection, game start, back key, exit dialog, store callbacks.
/// </summary>
public class MenuTests
{
    [Fact]
    public void WeaponsButtonOpensSelection()
    {
        // Building the scene alone plays the menu sound.
        Assert.Contains("sound: MenuAudio", Play.New());
        string printed = Play.Run("press HandGunsButtOn");
        // The pressed sprite shows only while the press is held, before release.
        Assert.Equal("weaponsPressed", Play.Get<SpriteRenderer>("HandGunsButtOn").sprite.name);
        printed += Play.Run("release", "wait 1");
        Assert.Contains("sound: ClipAudio", printed);
        Assert.Contains("spawned: MeniRotate(Clone)", printed);
        Assert.Contains("destroyed: Menu(Clone)", printed);
        Assert.Contains("activity: ShowBanner", printed);
        Assert.Equal(1, _gameControl.menuInt);
    }

    [Fact]
    public void SelectionStepsAndWrapsByButtonsAndSwipes()
    {
        Play.New();
        Play.Run("tap HandGunsButtOn", "wait 1");
        Assert.Equal(3, _gameControl.gunNum);
        // gunNum starts at 3, and gunPlus wraps it to 1. gunMinus wraps 1 back to 3.
        Play.Run("click MeniRotate(Clone) gunPlus");
        Assert.Equal(1, _gameControl.gunNum);
        Play.Run("click MeniRotate(Clone) gunMinus");
        Assert.Equal(3, _gameControl.gunNum);
        // A leftward swipe (-2) acts as gunPlus and a rightward one as gunMinus; the menu stays at
        // 1.
        Play.Run("drag MeniRotate(Clone) -2", "release");
        Assert.Equal(1, _gameControl.gunNum);
        Play.Run("drag MeniRotate(Clone) 2", "release");
        Assert.Equal(3, _gameControl.gunNum);
        Assert.Equal(1, _gameControl.menuInt);
    }

    [Fact]
    public void TapOnSelectionStartsTheShownGun()
    {
        string printed = Play.Game();
        Assert.Equal("TheGame", GameObject.Find("3(Clone)").transform.parent.name);
        Assert.Null(GameObject.Find("MeniRotate(Clone)"));
        // Size 5 at the default aspect; narrower screens get more, as below.
        Assert.Equal(5, Camera.main.orthographicSize);
        Assert.True(Play.Get<ColorCorrectionRamp>("Main Camera").enabled);
        Assert.Equal(0, Play.Get<SpriteRenderer>("Pozadina").color.r);
        Assert.Contains("animation: Canvas panelAnim", printed);
        Assert.Contains("activity: HideBanner", printed);
        Assert.Contains("activity: callFlurry_single Redni Broj:3(Clone)", printed);
        Assert.Contains("activity: ShowInterstitial", printed);
        // A second start after returning to the menu shows no interstitial, unlike the first.
        printed = Play.Run("key Escape", "wait 1", "tap HandGunsButtOn", "wait 1", "tap MeniRotate(Clone)", "wait 0.5");
        Assert.NotNull(GameObject.Find("3(Clone)"));
        Assert.DoesNotContain("activity: ShowInterstitial", printed);
    }

    [Theory]
    [InlineData(1.6f, 6, "panelAnim")]
    [InlineData(1.34f, 7, "panelAnim43")]
    public void NarrowerScreensShowMoreHeight(float aspect, float size, string panel)
    {
        Play.New();
        Camera.main.aspect = aspect;
        string printed = Play.Run("tap HandGunsButtOn", "wait 1", "tap MeniRotate(Clone)", "wait 0.5");
        Assert.Equal(size, Camera.main.orthographicSize);
        // The newline matters because "panelAnim" is a prefix of "panelAnim43". Without it, the
        // 1.6 case would pass even if panelAnim43 played.
        Assert.Contains("animation: Canvas " + panel + "\n", printed);
    }

    [Fact]
    public void BackKeyLeavesGameForMainMenuWithInterstitialEveryFourthTime()
    {
        Play.Game();
        for (int time = 1; time <= 4; time++)
        {
            string printed = Play.Run("key Escape", "wait 1");
            Assert.Equal(0, _gameControl.menuInt);
            Assert.Contains("destroyed: 3(Clone)", printed);
            Assert.Contains("spawned: Menu(Clone)", printed);
            // Each return from the game to the main menu counts, and only the fourth of four shows
            // the interstitial.
            Assert.Equal(time == 4, printed.Contains("activity: ShowInterstitial"));
            Play.Run("tap HandGunsButtOn", "wait 1", "tap MeniRotate(Clone)", "wait 0.5");
        }
    }

    [Fact]
    public void BackKeyClosesSettingsInfoAndMoreGamesAndLeavesSelection()
    {
        Play.New();
        // Escape first closes settings and more games while staying on the selection (menuInt 1).
        // Only a third Escape returns to the main menu.
        Play.Run("tap HandGunsButtOn", "wait 1", "click Canvas settingsOn", "key Escape", "wait 1");
        Assert.False(guicontrol.settingsBool);
        Assert.Equal(1, _gameControl.menuInt);
        Play.Run("click Canvas moreGames", "key Escape", "wait 1");
        Assert.False(guicontrol.moreGamesActive);
        Assert.Equal(1, _gameControl.menuInt);
        Play.Run("key Escape", "wait 1");
        Assert.Equal(0, _gameControl.menuInt);
        Assert.Null(GameObject.Find("MeniRotate(Clone)"));
        Assert.NotNull(GameObject.Find("Menu(Clone)"));
        // Clearing Ogled first lets the HasKey check prove that the info visit stores it.
        PlayerPrefs.DeleteKey("Ogled");
        Play.Run("click Canvas info", "key Escape", "wait 1");
        Assert.False(guicontrol.infoOn);
        Assert.True(PlayerPrefs.HasKey("Ogled"));
        // Escape here closes info instead of opening the exit dialog, which it opens on a bare
        // main menu.
        Assert.Null(GameObject.Find("panelExit"));
    }

    [Fact]
    public void BackKeyOnMainMenuOpensAndClosesExitDialog()
    {
        Play.New();
        Play.Run("key Escape", "wait 0.5");
        // The exit dialog replaces Menu(Clone); a second Escape swaps them back.
        Assert.NotNull(GameObject.Find("panelExit"));
        Assert.Null(GameObject.Find("Menu(Clone)"));
        Play.Run("key Escape", "wait 0.5");
        Assert.Null(GameObject.Find("panelExit"));
        Assert.NotNull(GameObject.Find("Menu(Clone)"));
    }

    [Fact]
    public void ExitDialogQuitsOrBringsMenuBack()
    {
        Play.New();
        Play.Run("key Escape", "wait 0.5", "click GameControl RemoveExitPanel", "wait 0.5");
        Assert.Null(GameObject.Find("panelExit"));
        Assert.NotNull(GameObject.Find("Menu(Clone)"));
        // RemoveExitPanel restores the menu without quitting; only ExitGame sets hasQuit.
        Assert.False(Application.hasQuit);
        Play.Run("key Escape", "wait 0.5", "click GameControl ExitGame");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void PurchaseStopsAdsAndCancelLeavesSelection()
    {
        Play.New();
        // After Kupljena, neither banner nor interstitial shows, yet HideBanner still prints when
        // the game starts.
        string printed = Play.Run("click GameControl Kupljena", "tap HandGunsButtOn", "wait 1", "tap MeniRotate(Clone)", "wait 0.5");
        Assert.DoesNotContain("ShowBanner", printed);
        Assert.DoesNotContain("ShowInterstitial", printed);
        Assert.Contains("activity: HideBanner", printed);
        // Ponistena on the selection sends the player back to the main menu and leaves no kupiti
        // key stored.
        Play.Run("key Escape", "wait 1", "tap HandGunsButtOn", "wait 1", "click GameControl Ponistena", "wait 1");
        Assert.Equal(0, _gameControl.menuInt);
        Assert.Null(GameObject.Find("MeniRotate(Clone)"));
        Assert.NotNull(GameObject.Find("Menu(Clone)"));
        Assert.False(PlayerPrefs.HasKey("kupiti"));
    }
}
