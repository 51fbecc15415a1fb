/*
 * Tests Booster and Booster1: spending saved "boosts" charges, the timed boost with blur and
 * sound, the bundle panel that opens when no charge is left, and gamepad input. Boost builds a
 * fresh scene with a jet tagged Player, a MotionBlur on the main camera and the booster. The
 * booster is set up through dynamic so that one builder serves both types, and each test assigns
 * the result to the type it asked for.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BoostTests
{
    /// <summary>
    /// The jet, whose local z shows the forward push.
    /// </summary>
    GameObject jet;
    MotionBlur blur;

    // The jet, camera blur and booster; saved < 0: first run.
    dynamic Boost<T>(int saved, bool pad = false) where T : MonoBehaviour
    {
        Scene.Fresh("Scene1");
        gui.MFail = gui.MComp = false;
        PlayerControlsSwitch.isGamePadStatus = pad;
        // A negative value leaves "boosts" unset, and the first test then expects four charges.
        if (saved >= 0) PlayerPrefs.SetInt("boosts", saved);
        blur = Scene.MainCamera().gameObject.AddComponent<MotionBlur>();
        jet = Scene.Object("Jet", true, "Player");
        dynamic b = Scene.Make<T>("Booster");
        // With BoostTime at 1 s, holding for about 1.1 s spends one charge in these tests.
        b.BoostTime = 1f;
        b.Forwarddeviation = 10;
        b.forwardLimit = 30;
        b.mb1 = blur;
        b.BoosterImage = Scene.Make<Image>("Bar");
        b.BoosterSound = Scene.Make<AudioSource>("Sound");
        // Disabled at first, so enabled shows that boosting switched it on.
        b.BoosterSound.enabled = false;
        b.BoosterBundle = Scene.Object("Bundle", false);
        b.topBar = Scene.Object("TopBar");
        return b;
    }

    [Fact]
    public void HeldBoostMovesTheJetBlursAndSpendsACharge()
    {
        Booster b = Boost<Booster>(-1);
        Host.Step();
        Assert.Equal(4, b.BoosterCount);
        b.BoostStart();
        Host.Run(0.5f);
        Assert.True(b.BoosterSound.enabled && blur.blurAmount > 0);
        // Half of the one-second boost has run, so about 0.5 s remains.
        Assert.InRange(b.RemainingTime, 0.4f, 0.6f);
        Assert.True(jet.transform.localPosition.z > 5);
        Host.Run(0.6f);
        // After 1.1 s one charge is spent: four becomes three in both PlayerPrefs and
        // BoosterCount.
        Assert.True(PlayerPrefs.GetInt("boosts") == 3 && b.BoosterCount == 3);
        b.BoostStop();
        Host.Run(2f);
        Assert.Equal(0f, jet.transform.localPosition.z);
        Assert.True(blur.blurAmount == 0 && !b.BoosterSound.enabled);
    }

    [Fact]
    public void NoChargeLeftOpensTheBundleAndStopsTime()
    {
        Booster b = Boost<Booster>(0);
        Host.Step();
        Assert.Equal(0f, b.BoosterImage.fillAmount);
        // While MFail is set, BoostStart must not open the bundle.
        gui.MFail = true;
        b.BoostStart();
        Assert.False(b.BoosterBundle.activeSelf);
        gui.MFail = false;
        b.BoostStart();
        Assert.True(b.BoosterBundle.activeSelf && !b.topBar.activeSelf && Time.timeScale == 0f);
        // With "boosts" now at 2, closing the bundle must restore time and the top bar and set
        // BoosterCount to 2.
        PlayerPrefs.SetInt("boosts", 2);
        b.HideBoosterBundle();
        Assert.True(Time.timeScale == 1f && !b.BoosterBundle.activeSelf && b.topBar.activeSelf && b.BoosterCount == 2);
    }

    [Fact]
    public void ClosingTheBundleAfterAPurchaseReloadsAFullCharge()
    {
        Booster b = Boost<Booster>(1);
        Host.Step();
        b.BoostStart();
        Host.Run(1.2f);
        b.BoostStop();
        // The only charge was spent above, so this start opens the bundle; it is stopped before
        // the bundle is closed.
        b.BoostStart();
        b.BoostStop();
        PlayerPrefs.SetInt("boosts", 3);
        b.HideBoosterBundle();
        Host.Run(0.5f);
        Assert.True(PlayerPrefs.GetInt("boosts") == 3 && b.BoosterImage.fillAmount == 1f);
        b.BoostStart();
        // The reloaded charge lasts one second: none is spent at 0.85 s, and by 1.05 s "boosts"
        // has dropped from 3 to 2.
        Host.Run(0.85f);
        Assert.True(PlayerPrefs.GetInt("boosts") == 3 && jet.transform.localPosition.z > 5);
        Host.Run(0.2f);
        Assert.Equal(2, PlayerPrefs.GetInt("boosts"));
    }

    [Fact]
    public void PadButtonBoostsAndReleaseKeepsTimeLeft()
    {
        Booster b = Boost<Booster>(2, true);
        Host.Step();
        // In pad mode, holding and releasing joystick button 1 take the place of the start and
        // stop calls.
        Host.Hold("joystick button 1", true);
        Host.Run(0.4f);
        Host.Hold("joystick button 1", false);
        Host.Step();
        float left = b.RemainingTime;
        Assert.InRange(left, 0.5f, 0.7f);
        // Releasing stores the time left as BoostTime, so the next hold only needs that long to
        // spend a charge, taking 2 down to 1.
        Assert.Equal(left, b.BoostTime);
        Host.Hold("joystick button 1", true);
        Host.Run(left + 0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("boosts"));
        // Resets the static flag for later tests.
        PlayerControlsSwitch.isGamePadStatus = false;
    }

    [Fact]
    public void Booster1RaisesJetSpeedAndRefillsByCharge()
    {
        Booster1 b = Boost<Booster1>(1);
        JetController engine = jet.AddComponent<JetController>();
        // The controller is disabled so that only Booster1 changes sp. From 100, half a second of
        // boost must reach 133.1.
        engine.enabled = false;
        engine.speedmax = 100;
        engine.sp = 100;
        Host.Step();
        b.BoostStart();
        Host.Run(0.5f);
        Assert.Equal(133.1f, engine.sp, 2);
        Assert.True(blur.enabled && blur.blurAmount > 0);
        Host.Run(0.6f);
        Assert.Equal(0, PlayerPrefs.GetInt("boosts"));
        Assert.True(!blur.enabled && blur.blurAmount == 0);
        b.BoostStart();
        Assert.True(b.BoosterBundle.activeSelf && Time.timeScale == 0f);
        b.BoostStop();
        PlayerPrefs.SetInt("boosts", 3);
        b.HideBoosterBundle();
        // Closing the bundle after the reload sets 15 s of boost, so half a second later "boosts"
        // is still 3.
        Assert.True(b.RemainingTime == 15f && Time.timeScale == 1f);
        b.BoostStart();
        Host.Run(0.5f);
        Assert.Equal(3, PlayerPrefs.GetInt("boosts"));
    }
}
