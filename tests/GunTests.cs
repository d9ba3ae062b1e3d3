/*
 * Drives the machine-gun screen through Play, which rebuilds the scene with the statics cleared,
 * runs tap, drag, wait and click commands, and returns the printed sound, particle, animation and
 * activity lines. Each test starts from Play.Game or Play.Armed and then checks those lines,
 * Control_Machine2's static fields and object transforms.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The machine gun on the game screen, its settings, counter and shells.
/// </summary>
public class GunTests
{
    /// <summary>
    /// rafalBo and kocnicaOn live on the Telo instance, while brojmetkova, firstRecoil and stuck
    /// are static.
    /// </summary>
    static Control_Machine2 Gun()
    {
        return Play.Get<Control_Machine2>("Telo");
    }

    [Fact]
    public void MagazineInFillsItOutEmptiesIt()
    {
        Play.Game();
        Assert.Contains("sound: Telo clipIn", Play.Run("tap dugme", "wait 1"));
        Assert.Equal(30, Control_Machine2.brojmetkova);
        // The first dugme tap inserts the magazine (30 rounds); a second tap 0.2 seconds later
        // pulls it (0). A removal without shooting asks for no interstitial.
        string printed = Play.Run("tap dugme", "wait 0.2");
        Assert.Contains("sound: Telo clipOut", printed);
        Assert.Equal(0, Control_Machine2.brojmetkova);
        Assert.DoesNotContain("ShowInterstitial", printed);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void EjectAfterThreeMagazinesOfShotsAsksForInterstitialUnlessBought(bool bought)
    {
        // "wait 0" only fills the before slot. ammoToggle keeps the count at 30, so ten seconds of
        // auto fire goes far past 90 shots. Burst fire spends 3 to 9 rounds per half second.
        Play.Armed(bought ? "click GameControl Kupljena" : "wait 0", "click Canvas ammoToggle");
        Play.Run("tap kocnica", "press okidac", "wait 10", "release", "wait 1");
        Assert.Equal(!bought, Play.Run("tap dugme").Contains("activity: ShowInterstitial"));
    }

    [Fact]
    public void FirstRackArmsAndRackWithRoundChamberedCostsOne()
    {
        Play.Game();
        Play.Run("tap dugme", "wait 1");
        Assert.True(Control_Machine2.firstRecoil);
        // The first rack clears firstRecoil without spending a round. The second rack, with a
        // round chambered, throws one out through Meci, so 30 becomes 29.
        string printed = Play.Run("drag repetirP -2", "release", "wait 1");
        Assert.Contains("sound: Telo repBack", printed);
        Assert.False(Control_Machine2.firstRecoil);
        Assert.Equal(30, Control_Machine2.brojmetkova);
        Assert.Contains("particles: Meci emit 1", Play.Run("drag repetirP -2", "release", "wait 1"));
        Assert.Equal(29, Control_Machine2.brojmetkova);
    }

    [Theory]
    [InlineData(false, 3, 0)]
    [InlineData(true, 3, -1)]
    public void HandleIsClampedBetweenItsLocksSwappedWhenMirrored(bool mirrored, float drag, float x)
    {
        // A forward drag of 3 stops at the lock: x 0 normally, x -1 when mirrored.
        Play.Game(mirrored ? "click Canvas mirrorToggle" : "wait 0");
        Play.Run("drag repetirP " + drag, "release", "wait 0.1");
        Assert.Equal(x, GameObject.Find("repetirP").transform.localPosition.x);
    }

    [Fact]
    public void TriggerShootsWhenArmedAndBurstsOnAuto()
    {
        Play.Armed();
        // One tap on the 30 rounds left after Armed's rack fires once and leaves 29.
        string printed = Play.Run("tap okidac", "wait 1");
        Assert.Contains("sound: Telo pucanj", printed);
        Assert.Contains("particles: eff_pucaj play", printed);
        Assert.Contains("particles: SniperSmoke emit 20", printed);
        Assert.Contains("particles: Caure emit 1", printed);
        Assert.Contains("animation: Telo shake", printed);
        Assert.Contains("sound: Telo shells", printed);
        Assert.Equal(29, Control_Machine2.brojmetkova);
        // The first kocnica tap selects auto. Holding okidac for half a second from 29 then fires
        // 3 to 9 rounds, and the range allows for timing.
        Play.Run("tap kocnica", "press okidac", "wait 0.5", "release");
        Assert.InRange(Control_Machine2.brojmetkova, 20, 26);
    }

    [Fact]
    public void TriggerClicksEmptyBeforeFirstRackOrWithoutMagazine()
    {
        Play.Game();
        // The magazine is in but the handle was never racked.
        string printed = Play.Run("tap dugme", "wait 1", "tap okidac", "wait 0.5");
        Assert.Contains("sound: Telo prazan", printed);
        Assert.DoesNotContain("pucanj", printed);
        Play.Game();
        // A fresh scene is racked with no magazine, so okidac only clicks empty.
        printed = Play.Run("drag repetirP -2", "release", "wait 0.5", "tap okidac", "wait 0.5");
        Assert.Contains("sound: Telo prazan", printed);
        Assert.DoesNotContain("pucanj", printed);
    }

    [Fact]
    public void UnlimitedAmmoKeepsTheCount()
    {
        Play.Armed("click Canvas ammoToggle");
        // A shot and a rack with a chambered round would each cost one; with ammoToggle on the
        // count stays 30.
        Play.Run("tap okidac", "wait 1", "drag repetirP -2", "release", "wait 1");
        Assert.Equal(30, Control_Machine2.brojmetkova);
    }

    [Fact]
    public void LastRoundSmokesOneSecondLaterAndLeavesTheHandleLockedBack()
    {
        Play.Armed();
        string printed = Play.Run("tap kocnica", "press okidac", "wait 5", "release");
        Assert.Equal(0, Control_Machine2.brojmetkova);
        int smoke = printed.IndexOf("particles: Smoke emit 30");
        // Smoke emit 30 appears once and after the last pucanj, so it follows the last shot, not
        // each one.
        Assert.True(smoke > printed.LastIndexOf("pucanj"));
        Assert.Equal(smoke, printed.LastIndexOf("particles: Smoke emit 30"));
        Play.Run("drag repetirP 1", "release");
        // After the last round, pushing the handle forward leaves it at x -1, held back instead of
        // returning to 0.
        Assert.Equal(-1, GameObject.Find("repetirP").transform.localPosition.x);
    }

    [Fact]
    public void SelectorStepsAndWrapsWithAndWithoutRafal()
    {
        Play.Game();
        // Starting from locked, taps go to auto with rafalBo set, then to semi with it cleared,
        // then back to locked with kocnicaOn set.
        Assert.Contains("animation: kocnica locked_auto", Play.Run("tap kocnica"));
        Assert.True(Gun().rafalBo);
        Assert.Contains("animation: kocnica auto_semi", Play.Run("tap kocnica"));
        Assert.False(Gun().rafalBo);
        Assert.Contains("animation: kocnica auto_locked", Play.Run("tap kocnica"));
        Assert.True(Gun().kocnicaOn);
        Play.New();
        // gunPlus turns gun 3 into gun 1. On gun 1, two taps reach auto_locked and rafalBo stays
        // false.
        Play.Run("tap HandGunsButtOn", "wait 1", "click MeniRotate(Clone) gunPlus", "tap MeniRotate(Clone)", "wait 0.5");
        Assert.Contains("animation: kocnica semi_auto", Play.Run("tap kocnica"));
        Assert.Contains("animation: kocnica auto_locked", Play.Run("tap kocnica"));
        Assert.False(Gun().rafalBo);
    }

    [Fact]
    public void TapOnHandleClearsJamAndStuckShellGoes()
    {
        Play.New();
        // Play.New clears statics, so stuck must be set after New and before the gun is chosen.
        Control_Machine2.stuck = true;
        Assert.Contains("animation: cauraObj Stuck", Play.Run("tap HandGunsButtOn", "wait 1", "tap MeniRotate(Clone)", "wait 0.5"));
        string printed = Play.Run("tap dugme", "wait 1", "tap repetirP", "wait 0.5");
        Assert.False(Control_Machine2.stuck);
        Assert.Contains("animation: repetirP repetir", printed);
        Assert.Contains("destroyed: cauraObj", printed);
    }

    [Fact]
    public void SettingsOpenIgnoreTapsOnTheGun()
    {
        Play.Game("click Canvas settingsOn");
        // With settings open, neither the magazine tap nor the handle drag acts. Escape closes
        // settings, and the next dugme tap prints sarzerStop.
        Assert.DoesNotContain("sarzerStop", Play.Run("tap dugme", "drag repetirP -2", "release"));
        Assert.True(Control_Machine2.firstRecoil);
        Assert.Contains("sarzerStop", Play.Run("key Escape", "tap dugme"));
    }

    [Fact]
    public void SlowMotionInTheGameHalvesPitchUntilOff()
    {
        Play.Armed("click Canvas slowmoToggle");
        Assert.Equal(0.25f, Time.timeScale);
        // fixedDeltaTime scales with timeScale: 0.02 × 0.25 = 0.005, compared to four decimal
        // places.
        Assert.Equal(0.005f, Time.fixedDeltaTime, 4);
        Assert.Contains("sound: Telo pucanj pitch 0.5", Play.Run("tap okidac"));
        Play.Run("click Canvas slowmoToggle");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, Play.Get<AudioSource>("LockAudio").pitch);
    }

    [Fact]
    public void FlashAndVibrateOnEachShot()
    {
        Play.Armed("click Canvas flashToggle", "click Canvas vibrateToggle");
        string printed = Play.Run("tap okidac", "wait 0.5");
        // Each toggle adds one activity line per shot.
        Assert.Contains("activity: Flash", printed);
        Assert.Contains("activity: Vibrate", printed);
    }

    [Fact]
    public void MirrorAutoAndCameraSettings()
    {
        Play.Armed("click Canvas mirrorToggle", "click Canvas rafalToggle", "click Canvas camToggle");
        // Mirroring flips the shell and muzzle objects to an x scale of -1. With rafalToggle on,
        // held fire empties as on auto without a kocnica tap.
        Assert.Equal(-1, GameObject.Find("cauraObj").transform.localScale.x);
        Assert.Equal(-1, GameObject.Find("eff_pucaj").transform.localScale.x);
        Assert.True(Play.Get<Mirror>("Main Camera").enabled);
        Play.Run("press okidac", "wait 0.5", "release");
        Assert.InRange(Control_Machine2.brojmetkova, 20, 26);
    }

    [Fact]
    public void CounterShowsRoundsOverMagazineSize()
    {
        Play.Armed();
        Play.Run("tap okidac", "wait 0.1");
        // The counter shows rounds left over magazine size: 29/30 after one shot.
        Assert.Equal("29/30", Play.Get<Text>("Count").text);
    }

    [Fact]
    public void ShellFliesThenSoundsHalfPitchInSlowMotion()
    {
        Play.New();
        string printed = Play.Run("click Canvas slowmoToggle", "tap HandGunsButtOn", "wait 1", "tap MeniRotate(Clone)", "wait 0.6");
        // The regex accepts caura, caura2 or caura3. The shell's sound comes only in the following
        // 2.5 seconds, at half pitch in slow motion.
        Assert.Matches("animation: cauraObj caura[23]?\n", printed);
        Assert.DoesNotContain("sound: cauraObj", printed);
        Assert.Contains("sound: cauraObj shell pitch 0.5", Play.Run("wait 2.5"));
    }
}
