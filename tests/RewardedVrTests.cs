/*
 * Tests the rewarded-ad flow of RewardDemoScript, using VrCubeAdTests' helpers to build an ad cube
 * whose parent becomes the reward prefab. Build(true) registers a native ad for "unit" so the cube
 * gets an ad, while Build(false) leaves none. One test follows showAd through the cube video, the
 * close panel and the reward's scene reload. The other checks the revive timeout and the fall back
 * to AdScene when no ad plays.
 */
using UnityEngine;
using Xunit;

public class RewardedVrTests
{
    RewardDemoScript demo;
    GameObject vr;

    void Build(bool fill)
    {
        VrCubeAdTests.Fresh("RewardDemoScene", true);
        if (fill) VrCubeAdTests.Ad("unit");
        GameObject cube = VrCubeAdTests.Cube();
        // The right panel starts hidden so the test can see it appear during the video.
        cube.GetComponent<CubeManager>().rightPanel.SetActive(false);
        demo = Scene.Make<RewardDemoScript>("RewardDemo");
        demo.rewardAdPrefab = Host.Prefab(cube.transform.parent.gameObject);
        demo.gameParent = Scene.Object("Game", false);
        demo.menu = Scene.Object("Menu");
        demo.rewardedAdObj = Scene.Object("RewardedAd");
        // The VR object is found by its "(Clone)" name, so it is hidden while the ad shows and
        // shown again after the reward.
        vr = Scene.Object("VRSetup(Clone)");
        Scene.Make<revivePanelScript>("RevivePanel").rewardedScript = demo;
        Host.Step();
    }

    [Fact]
    public void ShowAdPlaysTheCubeAndTheRewardReloadsTheGame()
    {
        Build(true);
        Assert.False(vr.activeSelf);
        demo.showAd();
        Host.Run(0.3f);
        var cube = GameObject.Find("AdvrCube");
        Assert.True(cube.GetComponent<VideoCubeMode>().IsActive() && !demo.menu.activeSelf);
        var side = cube.GetComponent<CubeManager>().rightPanel;
        Assert.False(side.activeSelf);
        // The close panel appears between 0.3 and 3.8 s into the ad. After 9 s more the game and
        // VR are back, and the scene has reloaded once.
        Host.Run(3.5f);
        Assert.True(side.activeSelf);
        Host.Run(9f);
        Assert.True(demo.gameParent.activeSelf && vr.activeSelf && !demo.rewardedAdObj.activeSelf);
        Assert.Equal(new[] { "RewardDemoScene" }, Host.loads);
    }

    [Fact]
    public void ReviveTimesOutUnlessAnAdStartedAndFailureOpensAdScene()
    {
        Build(false);
        // The revive timeout falls between 21.9 and 22.1 s; only then does AdScene open.
        Host.Run(21.9f);
        Assert.Empty(Host.loads);
        Host.Run(0.2f);
        Assert.Equal("AdScene", Application.loadedLevelName);

        Build(false);
        demo.showAd();
        // Calling showAd twice still gives one ad request.
        demo.showAd();
        Host.Run(23f);
        Assert.Empty(Host.loads);
        Assert.Single(GoogleMobileAds.Api.NativeAdRegistry.requests);
        GameObject.Find("AdvrCube").SendMessage("OnAdFailed", null); // the hide animation's event
        Host.Step();
        Assert.False(demo.adStarted);
        Assert.Equal("AdScene", Application.loadedLevelName);
    }
}
