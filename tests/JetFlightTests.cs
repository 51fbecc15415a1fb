/*
 * Exercises the player jet controller in a flight scene. Jet builds a fresh Player-tagged jet with
 * a rigidbody and audio, one shared transform for its control surfaces, a throttle slider, thrust
 * particles, and the brake, fire, boost and gear objects. The gear and tires are shown only for a
 * ground start. The tests cover take-off and braking, tilt and joystick steering under the 500
 * ceiling, the landing gear button, key and swipe rolls, the engine switch, and the turn at the
 * arena edge.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JetFlightTests
{
    JetController jet;

    // A flight scene's jet, tagged Player, with its parts, throttle and gear.
    void Jet(bool air, float y, float throttle = 1f)
    {
        Scene.Fresh("Scene1");
        jet = Scene.Make<JetController>("F16");
        jet.tag = "Player";
        jet.gameObject.AddComponent<Rigidbody>();
        jet.gameObject.AddComponent<AudioSource>();
        jet.transform.position = new Vector3(0, y, 0);
        jet.AirStart = air;
        jet.UpperY = 500;
        jet.speedmax = 1000;
        jet.stablizers = jet.LeftAlliron = jet.RightAlliron = jet.Radr = Scene.Object("Parts").transform;
        jet.F16 = jet.gameObject.AddComponent<Animator>();
        jet.Throtle = Scene.Make<Slider>("Throttle");
        jet.Throtle.value = throttle;
        jet.EngineThrust = Scene.Make<ParticleSystem>("Thrust");
        jet.Brks = Scene.Object("Brakes");
        jet.FireButton = Scene.Object("Fire");
        jet.Boost = Scene.Object("Boost");
        jet.LGtext = Scene.Make<Image>("LGText");
        jet.LandGearButton = Scene.Object("GearButton");
        jet.LandingGearSound = Scene.Make<AudioSource>("GearSound");
        jet.LandGear = Scene.Object("Gear", !air);
        jet.Ftire = jet.Rtire = jet.Ltire = Scene.Make<Animation>("Tires").gameObject;
        jet.Ftire.SetActive(!air);
    }

    [Fact]
    public void LandedJetTakesOffPast400WithThrottleAndBrakeSlowsIt()
    {
        Jet(false, 0);
        brakeLanding brakes = Scene.Make<brakeLanding>("BrakeButton");
        // The jet starts on the ground at speed 300. Braking for 2 s is expected to bring it down
        // to 100–150, with the fire button hidden while landed.
        jet.sp = 300;
        Host.Step();
        brakes.StartBrake();
        Host.Run(2f);
        Assert.InRange(jet.sp, 100, 150);
        Assert.False(jet.FireButton.activeSelf);
        brakes.StopBrake();
        // Once released at full throttle, the jet reaches 380–400 within 7 s while still landed
        // with the brakes shown. One more second passes 400, which clears Landed, hides the
        // brakes, shows fire, and leaves the jet more than 300 along z.
        Host.Run(7f);
        Assert.InRange(jet.sp, 380, 400);
        Assert.True(JetController.Landed && jet.Brks.activeSelf);
        Host.Run(1f);
        Assert.False(JetController.Landed || jet.Brks.activeSelf);
        Assert.True(jet.FireButton.activeSelf && jet.transform.position.z > 300);

        // At throttle 0.05 and speed 399, just under take-off, the jet is expected to stay landed
        // and lose speed over 20 s, even with the top speed raised.
        Jet(false, 0, 0.05f);
        jet.speedmax = 20000;
        jet.sp = 399;
        Host.Run(20f);
        Assert.True(JetController.Landed && jet.sp < 399);
    }

    [Fact]
    public void AxesTiltAndStickPitchRollAndTurnUnderTheCeiling()
    {
        // Starting at 600, above UpperY 500, one step is expected to bring the jet to 499.9, just
        // under the ceiling.
        Jet(true, 600, 0);
        jet.joystick = Scene.Make<Joystick>("Stick").transform;
        Host.Step();
        Assert.Equal(499.9f, jet.transform.position.y, 3);
        // With the horizontal axis at full right and the stick at (1,1) for 5 s, the expected
        // result is roll z near -40, pitch x near 20, and yaw past 100.
        Host.Axis("Horizontal", 1);
        jet.joystick.GetComponent<Joystick>().position = new Vector2(1, 1);
        Host.Run(5f);
        Assert.InRange(jet.rot.z, -45, -35);
        Assert.InRange(jet.rot.x, 15, 25);
        Assert.True(jet.rot.y > 100);

        Jet(true, 100, 0);
        // On Android, steering reads Input.acceleration. The reading changes after 1.1 s, and
        // after 10 s more the pitch is expected to settle between -25 and -24.
        Application.platform = RuntimePlatform.Android;
        Input.acceleration = new Vector3(0.3f, 0.2f, 0);
        Host.Run(1.1f);
        Input.acceleration = new Vector3(0.3f, -0.3f, 0);
        Host.Run(10f);
        Assert.InRange(jet.rot.x, -25, -24);
        // Far below the ground, the same tilt is expected to give a smaller pitch near -16, so the
        // pitch the jet reaches depends on its height.
        jet.transform.position = new Vector3(0, -300, 0);
        Host.Run(10f);
        Assert.InRange(jet.rot.x, -16.5f, -16);
    }

    [Fact]
    public void GearGoesDownAndUpWithItsButtonShownByHeight()
    {
        Jet(true, 50);
        Host.Step();
        Assert.True(jet.LandGearButton.activeSelf && jet.Boost.activeSelf);
        // The gear text is expected at y 20 while the gear is up and at -60 once the gear is
        // lowered.
        Assert.Equal(20f, jet.LGtext.rectTransform.localPosition.y);
        // Lowering the gear activates the gear and tires, hides boost, and sets the front-wheel
        // animation to speed -1.
        jet.LandingMechanism();
        Host.Step();
        Assert.True(jet.LandGear.activeSelf && jet.Ftire.activeSelf && !jet.Boost.activeSelf);
        Assert.Equal(-1f, jet.Ftire.GetComponent<Animation>()["FrontWheel"].speed);
        Assert.Equal(-60f, jet.LGtext.rectTransform.localPosition.y);
        // At height 5 the gear button is hidden, and at 80 it shows again.
        jet.transform.position = new Vector3(0, 5, 0);
        Host.Step();
        Assert.False(jet.LandGearButton.activeSelf);
        jet.transform.position = new Vector3(0, 80, 0);
        Host.Step();
        Assert.True(jet.LandGearButton.activeSelf);
        // Raising the gear keeps it visible for between 0.9 and 1.1 s. After that the gear, tires
        // and button are all hidden.
        jet.LandingMechanism();
        Host.Run(0.9f);
        Assert.True(jet.LandGear.activeSelf);
        Host.Run(0.2f);
        Assert.False(jet.LandGear.activeSelf || jet.Ltire.activeSelf || jet.LandGearButton.activeSelf);

        // On the ground, pressing the button leaves the gear down and the button hidden.
        Jet(false, 0);
        Host.Step();
        jet.LandingMechanism();
        Host.Run(2f);
        Assert.True(jet.LandGear.activeSelf);
        Assert.False(jet.LandGearButton.activeSelf);
    }

    [Fact]
    public void GKeyAndHighSwipesRollTheJet()
    {
        Jet(true, 100, 0);
        Host.Step();
        // Holding g sets the right roll flag. With the axis at -1 the left flag is set instead,
        // and releasing g clears it.
        Host.Hold("g", true);
        Host.Step();
        Assert.True(jet.F16.GetBool("Multiroling"));
        Host.Axis("Horizontal", -1);
        Host.Step();
        Assert.True(jet.F16.GetBool("MultirolingN"));
        Host.Hold("g", false);
        Host.Step();
        Assert.False(jet.F16.GetBool("MultirolingN"));

        // Fire1 is held while the pointer moves 100 px each step. No roll starts at height 30, and
        // none starts on the step at x 400 after climbing to 100. The roll is expected after the
        // step at x 500 and ends within 1.6 s of release.
        Host.Hold("Fire1", true);
        jet.transform.position = new Vector3(0, 30, 0);
        for (int x = 100; x <= 500; x += 100)
        {
            Assert.False(jet.F16.GetBool("Multiroling"));
            if (x == 400) jet.transform.position = new Vector3(0, 100, 0);
            Host.Mouse(true, new Vector3(x, 100, 0));
            Host.Step();
        }
        Assert.True(jet.F16.GetBool("Multiroling"));
        Host.Mouse(false, Vector3.zero);
        Host.Run(1.6f);
        Assert.False(jet.F16.GetBool("Multiroling"));
    }

    [Fact]
    public void EngineButtonSwitchesControlsAndThrust()
    {
        Jet(true, 100);
        EngineController engine = Scene.Make<EngineController>("Engine");
        engine.jc = jet;
        engine.slider = jet.Throtle.gameObject;
        engine.Brake = jet.Brks;
        engine.EngineThrust = jet.EngineThrust.gameObject;
        engine.WingLine1 = Scene.Object("Wing1");
        engine.WingLine2 = Scene.Object("Wing2");
        Host.Step();
        // Turning the engine off disables the controller and hides the throttle, and the jet does
        // not move for 1 s. A second call enables the controller again and shows the thrust.
        engine.Engine();
        Assert.False(jet.enabled || engine.slider.activeSelf);
        Vector3 at = jet.transform.position;
        Host.Run(1f);
        Assert.Equal(at, jet.transform.position);
        engine.Engine();
        Assert.True(jet.enabled && engine.EngineThrust.activeSelf);
    }

    [Fact]
    public void ArenaEdgeTurnsTheJetRound()
    {
        Jet(true, 100);
        // With follow bounds of ±1000, at z 999 and speed 600, the jet is expected to turn to yaw
        // 180 within 1.2 s and fly back to a z between 800 and 995.
        follow edge = jet.gameObject.AddComponent<follow>();
        edge.minx = -1000; edge.maxX = 1000; edge.minz = -1000; edge.maxz = 1000;
        jet.sp = 600;
        jet.transform.position = new Vector3(0, 100, 999);
        Host.Run(1.2f);
        Assert.Equal(180f, jet.transform.localEulerAngles.y, 2);
        Assert.InRange(jet.transform.position.z, 800, 995);
        jet.sp = 5;
        jet.Throtle.value = 0;
        // Placed just past the lower z edge, slow and with no throttle, the jet is expected to
        // face +z within 0.5 s and move back toward the inside.
        jet.transform.position = new Vector3(0, 100, -1000.5f);
        Host.Run(0.5f);
        Assert.True(jet.transform.forward.z > 0.99f && jet.transform.position.z > -1000.45f);
    }
}
