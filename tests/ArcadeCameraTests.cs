/*
 * Checks jet and camera motion: the arcade JetController1 inside its box, camera scripts that
 * tilt, pull back and follow a helper transform, the cockpit switch, the store showcase, the
 * ChangePosition toggle and MultiRole swipe logging. Each test feeds input through Host axes, keys
 * and mouse, runs simulated time, and compares positions or angles. Several comparisons use
 * Vector3.ToString text, which rounds to one decimal.
 */
using UnityEngine;
using Xunit;

public class ArcadeCameraTests
{
    [Fact]
    public void ArcadeJetMovesInsideItsBoxAndRollsOnTheThirdAxis()
    {
        Scene.Fresh("Scene1");
        PlayerControlsSwitch.isGamePadStatus = true;
        JetController1 jet = Scene.Make<JetController1>("F16");
        // All four control-surface fields share the one Parts transform, since only the jet's
        // position and animator are checked.
        jet.stablizers = jet.LeftAlliron = jet.RightAlliron = jet.Radr = Scene.Object("Parts").transform;
        jet.F16 = jet.gameObject.AddComponent<Animator>();
        // The box spans x from -50 to 50 and y up to 100. Starting at y 50 with both axes at 1 for
        // 5 s, x must stop at the 50 edge and y must end at 0.1.
        jet.LowerX = -50; jet.UpperX = 50; jet.UpperY = 100;
        jet.transform.position = new Vector3(0, 50, 0);
        Host.Axis("Horizontal", 1);
        Host.Axis("Vertical", 1);
        // A third-axis value of 0.5 must set Multiroling, and 0.1 must clear it.
        Host.Axis("3rd axis", 0.5f);
        Host.Run(5f);
        Assert.Equal(50f, jet.transform.position.x);
        Assert.Equal(0.1f, jet.transform.position.y, 3);
        Assert.True(jet.F16.GetBool("Multiroling"));
        Host.Axis("3rd axis", 0.1f);
        Host.Step();
        Assert.False(jet.F16.GetBool("Multiroling"));
    }

    [Fact]
    public void CamerasTiltPullBackAndFollow()
    {
        Scene.Fresh("Scene1");
        // Landed is a static flag, cleared so that a value left by another test does not carry
        // over.
        JetController.Landed = false;
        CamController cam = Scene.Make<CamController>("Cam");
        cam.transform.localPosition = new Vector3(0, 0, -10);
        CamController1 cam1 = Scene.Make<CamController1>("Cam1");
        // bb1, st and ho take this helper as their target. Their expected positions are read after
        // 5 s of full Horizontal input.
        Transform jet = Scene.Object("CamHelper").transform;
        jet.position = new Vector3(0, 10, 0);
        SmoothFollowBB bb = Scene.Make<SmoothFollowBB>("BB");
        bb.distance = 10;
        SmoothFollowBB1 bb1 = Scene.Make<SmoothFollowBB1>("BB1");
        bb1.target = jet;
        bb1.distance = 10;
        SmoothFollowTarget st = Scene.Make<SmoothFollowTarget>("ST");
        st.target = jet;
        st.height = 1.5f;
        follow_homove_obj ho = Scene.Make<follow_homove_obj>("HO");
        ho.player_homove_parent = jet.gameObject;
        ho.Yabove = 20;
        Host.Axis("Horizontal", 1);
        Host.Run(5f);
        Assert.Equal("(0.0, 20.0, 50.0)", cam.transform.localEulerAngles.ToString());
        Assert.InRange(cam.transform.localPosition.z, -20.3f, -20);
        Assert.Equal("(0.0, 70.0, 50.0)", cam1.transform.localEulerAngles.ToString());
        Assert.Equal("(0.0, 10.0, -10.0)", bb.transform.position.ToString());
        Assert.Equal("(0.0, 3.0, 10.0)", bb1.transform.position.ToString());
        Assert.Equal("(0.0, 15.0, -100.0)", st.transform.position.ToString());
        Assert.Equal("(-175.0, 27.6, -250.0)", ho.transform.position.ToString());
        // With the input released, another 5 s must bring the camera back to its -10 start from
        // about -20.
        Host.Axis("Horizontal", 0);
        Host.Run(5f);
        Assert.Equal(-10f, cam.transform.localPosition.z, 1);
    }

    [Fact]
    public void CKeySwitchesToTheCockpitView()
    {
        Scene.Fresh("Scene1");
        // MComp is false for the key press. It is set true before the direct CockPitView call,
        // which must then turn the cockpit camera off and the crosshair back on.
        gui.MComp = false;
        Camera cockpit = Scene.Make<Camera>("CockpitCam");
        cockpit.tag = "cockpitcam";
        cockpit.enabled = false;
        GameObject cross = Scene.Object("CrossHair", true, "Crosshair");
        CameraSwitch sw = Scene.Make<CameraSwitch>("Switch");
        sw.CrossHairCam = Scene.Object("CrossHairCam");
        Host.Step();
        Host.Press("c");
        Host.Step();
        Assert.True(cockpit.enabled && !cross.activeSelf && !sw.CrossHairCam.activeSelf);
        gui.MComp = true;
        sw.CockPitView();
        Assert.True(!cockpit.enabled && cross.activeSelf && !sw.CrossHairCam.activeSelf);
    }

    [Fact]
    public void ShowCaseTurnsTheCameraAndChangePositionFlips()
    {
        Scene.Fresh("store");
        ShowCase sc = Scene.Make<ShowCase>("ShowCase");
        sc.Nextb = Scene.Object("Next");
        sc.Previousb = Scene.Object("Previous");
        sc.Play = Scene.Object("Play");
        Camera cam = Scene.MainCamera();
        cam.transform.position = new Vector3(0, 0, -10);
        camRot rot = cam.gameObject.AddComponent<camRot>();
        rot.target = Scene.Object("Jet").transform;
        Host.Step();
        sc.changeView();
        // After changeView and 9 s, Next and Play are hidden and the camera has moved from (0, 0,
        // -10) to (-10, 0, 0).
        Host.Run(9f);
        Assert.False(sc.Nextb.activeSelf || sc.Play.activeSelf);
        Assert.Equal("(-10.0, 0.0, 0.0)", cam.transform.position.ToString());
        // A second changeView must disable camRot.
        sc.changeView();
        Host.Step();
        Assert.False(rot.enabled);

        ChangePosition cp = Scene.Make<ChangePosition>("VR");
        cp.Crdbrd = Scene.Object("Cardboard");
        // Each call moves Cardboard between two local positions: (-18.6, 0, 5.2) first, then
        // (3.35, 0, 0.2).
        cp.changeView();
        Assert.Equal(new Vector3(-18.6f, 0, 5.2f), cp.Crdbrd.transform.localPosition);
        cp.changeView();
        Assert.Equal(new Vector3(3.35f, 0, 0.2f), cp.Crdbrd.transform.localPosition);
    }

    [Fact]
    public void MultiRoleLogsLeftAndRightSwipes()
    {
        Scene.Fresh("Scene1");
        Scene.Make<MultiRole>("MultiRole");
        Host.Step();
        Host.Hold("Fire1", true);
        // A -1 releases the mouse and splits the drags. 100 to 200 must log "right", 200 to 100
        // must log "left", and the 1000 to 1020 drag logs nothing.
        foreach (int x in new[] { 100, 150, 200, -1, 200, 150, 100, -1, 1000, 1010, 1020 })
        {
            Host.Mouse(x > 0, new Vector3(x, 0, 0));
            Host.Step();
        }
        Assert.Equal(new[] { "right", "left" }, Host.log);
    }
}
