/*
 * Exercises the main menu as reached after the splash has set up the ads. Menu runs adInitialize
 * with a banner id, optionally writes remove_ads, then builds menu2 with its panels, volume bars
 * and button sound source. It steps once so the menu applies the saved volumes. The tests cover
 * volume steps and their limits, settings and help, the quit dialog with its large native ad,
 * external links, quitting, playing, and escape closing an open panel before it opens the quit
 * dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests
{
    MainMenuController menu;
    AudioSource music, buttons;

    // menu2 as the game reaches it: adInitialize has set up the ads in the splash.
    void Menu(bool removeAds)
    {
        Scene.Fresh("Splash");
        adInitialize ads = Scene.Make<adInitialize>("adInitialize");
        // BannerId is private, so reflection sets it before adInitialize first runs.
        typeof(adInitialize).GetField("BannerId", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(ads, "banner");
        ads.largeNativeID = "large";
        Host.Run(0.2f);
        if (removeAds) PlayerPrefs.SetInt("remove_ads", 1);
        Host.Building();
        music = Scene.MainCamera().GetComponent<AudioSource>();
        menu = Scene.Make<MainMenuController>("Menu");
        menu.Menu = Scene.Object("MenuPanel");
        menu.Setting = Scene.Object("Settings", false);
        menu.quitdialog = Scene.Object("Quit", false);
        menu.HelpScreen = Scene.Object("Help", false);
        menu.soundBar = Scene.Make<Image>("SoundBar");
        menu.musicBar = Scene.Make<Image>("MusicBar");
        buttons = Scene.Make<AudioSource>("Buttons");
        menu.Soundaudio = new[] { buttons };
        Host.Step();
    }

    [Fact]
    public void MainMenuSavesLevelsTogglesQuitDialogAndPlays()
    {
        Menu(false);
        // The expected defaults are sound 0.6 and a music bar at 0.9. The music source plays at a
        // third of the bar, which gives 0.3.
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("sound"));
        Assert.Equal(0.3f, music.volume);
        Assert.Equal(0.9f, menu.musicBar.fillAmount, 4);
        Assert.Equal(0.6f, buttons.volume);
        Assert.True(AdsManager.Instance.banner.showing);

        menu.settings();
        // One sound step adds 0.071, so 0.6 becomes 0.671 in both the preference and the button
        // source. One music step takes 0.071 off the bar, and the music source again gets a third
        // of the bar.
        menu.soundIncrease(menu.soundBar);
        Assert.Equal(0.671f, PlayerPrefs.GetFloat("sound"), 4);
        Assert.Equal(0.671f, buttons.volume, 4);
        menu.MusicDecrease(menu.musicBar);
        Assert.Equal((0.9f - 0.071f) / 3, music.volume, 4);
        menu.back();
        Assert.True(menu.Menu.activeSelf && !menu.Setting.activeSelf);

        // Escape opens the quit dialog together with the large native ad. After it is dismissed,
        // two more escapes open the dialog and close it again, with the ad hidden.
        Host.Press("escape");
        Host.Step();
        Assert.True(menu.quitdialog.activeSelf && !menu.Menu.activeSelf);
        Assert.True(AdsManager.Instance.largeNative.showing);
        menu.Dissmissquit();
        Assert.False(menu.quitdialog.activeSelf || AdsManager.Instance.largeNative.showing);
        Host.Press("escape");
        Host.Step();
        Host.Press("escape");
        Host.Step();
        Assert.False(menu.quitdialog.activeSelf || AdsManager.Instance.largeNative.showing);

        menu.more();
        menu.Rate();
        // More and Rate are expected to open one URL each.
        Assert.Equal(2, Host.urls.Count);
        menu.QuitApp();
        Assert.True(Host.quit);
        menu.play();
        Host.Step();
        Assert.Equal("LoadingScene", Application.loadedLevelName);
    }

    [Fact]
    public void RemovedAdsShowNoBannerOrQuitAd()
    {
        Menu(true);
        Host.Press("escape");
        Host.Step();
        Assert.True(menu.quitdialog.activeSelf);
        // With remove_ads set, the quit dialog opens with neither the banner nor the native ad.
        Assert.False(AdsManager.Instance.banner.showing || AdsManager.Instance.largeNative.showing);
        Host.Press("escape");
        Host.Step();
        Assert.False(menu.quitdialog.activeSelf);
    }

    [Fact]
    public void EscapeClosesSettingsOrHelpBeforeTheQuitDialog()
    {
        Menu(false);
        menu.settings();
        Host.Press("escape");
        Host.Step();
        Assert.False(menu.Setting.activeSelf || menu.quitdialog.activeSelf);
        menu.ShowHelpScreen();
        // A key other than escape is expected to close the help screen within 0.3 s without
        // opening the quit dialog.
        Host.Press("a");
        Host.Run(0.3f);
        Assert.False(menu.HelpScreen.activeSelf);
        Assert.True(menu.Menu.activeSelf && !menu.quitdialog.activeSelf);
    }

    [Fact]
    public void VolumeBarsStayWithinTheirRange()
    {
        Menu(false);
        // Eight sound steps from 0.6 would reach 1.168, and twenty music steps from 0.9 would go
        // below 0. Both preferences are expected to be clamped to their limits.
        for (int i = 0; i < 8; i++) menu.soundIncrease(menu.soundBar);
        Assert.Equal(1f, PlayerPrefs.GetFloat("sound"));
        for (int i = 0; i < 20; i++) menu.MusicDecrease(menu.musicBar);
        Assert.Equal(0f, PlayerPrefs.GetFloat("music"));
    }
}
