/*
 * Exercises weapon scripts in a simulated scene: each test builds a fresh level with Scene
 * helpers, wires launchers, HUD objects and targets, then advances time with Host.Step or Host.Run
 * and asserts on ammo, shot counts, PlayerPrefs keys, HUD visibility and Time.timeScale.
 * Weapons<T> is the shared setup for the fire controllers and leaves the gun, missile launcher and
 * enemy in fields that later asserts read. Static flags and PlayerPrefs persist between tests, so
 * the setup resets them before building anything.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WeaponsTests
{
    /// <summary>
    /// Reassigned by every test that uses them; the asserts read Ammo or shots straight from these
    /// launcher instances.
    /// </summary>
    WeaponLauncher gun, missiles;
    GameObject enemy;

    /// <summary>
    /// Weapons passes no launcher reference to the controller, so the tag set here is the only
    /// setting that tells the gun and missile launchers apart.
    /// </summary>
    static WeaponLauncher Launcher(string tag, int ammo, float rate)
    {
        WeaponLauncher w = Scene.Make<WeaponLauncher>(tag);
        w.tag = tag;
        w.Ammo = ammo;
        w.FireRate = rate;
        return w;
    }

    // A mission's jet, enemy, launchers and fire controls.
    dynamic Weapons<T>(string level, bool pad = false) where T : MonoBehaviour
    {
        // gui.MFail is set true by one test and PlayerPrefs carry over, so both are reset here
        // before the scene's objects run their start-up.
        Scene.Fresh(level);
        gui.MFail = gui.MComp = false;
        PlayerControlsSwitch.isGamePadStatus = pad;
        PlayerPrefs.SetInt("Missiles", 2);
        Scene.Object("Jet", true, "Player");
        enemy = Scene.Object("Enemy", true, "EnemyJet");
        gun = Launcher("gunl", 4, 0.1f);
        missiles = Launcher("missilel", 3, 0.5f);
        // dynamic lets one setup serve FireController and FireController1: the fields below are
        // bound by name at runtime, and a missing field throws only when that assignment runs.
        dynamic c = Scene.Make<T>("HUD");
        ((T)c).gameObject.AddComponent<CameraSwitch>().CrossHairCam = Scene.Object("Cam");
        c.Bullet = Scene.Object("Gun");
        c.Missile = Scene.Object("Missile");
        c.fire = Scene.Object("Fire");
        c.bulletCounter = Scene.Make<Text>("GunCount");
        c.MissileCounter = Scene.Make<Text>("MissileCount");
        // A single Animator object stands in for both missile icons, so leftmissile alone is
        // enough to check blink and visibility.
        c.leftmissile = c.Rightmissile = Scene.Make<Animator>("Icons").gameObject;
        c.topBar = Scene.Object("TopBar");
        // The bundle starts inactive; the tests expect it to appear only after the missiles run
        // out.
        c.MissileBundle = Scene.Object("Bundle", false);
        // One frame lets the components start before the test acts.
        Host.Step();
        return c;
    }

    [Fact]
    public void FireShootsChosenLauncherAndEmptyMissilesOpenBundle()
    {
        FireController fc = Weapons<FireController>("Scene1");
        GameObject round = Scene.Object("Round");
        round.AddComponent<CollisionCashChecker>().Amount = 75;
        gun.Missile = Host.Prefab(round);
        fc.fireStart();
        Host.Step();
        // One round from four leaves three, so the gun counter reads 3/4 = 75% while the untouched
        // missile counter reads 3/3 = 100%.
        Assert.True(gun.Ammo == 3 && fc.bulletCounter.text == "75%" && fc.MissileCounter.text == "100%");
        // The round's CollisionCashChecker pays its Amount of 75 into the cash key when it hits
        // the enemy.
        Host.Collide(GameObject.Find("Round(Clone)"), enemy, Vector3.zero);
        Assert.Equal(75, PlayerPrefs.GetInt("cash"));
        fc.fireStop();
        // change switches to missiles; over 2.3 s at a 0.5 s fire rate all three are spent and the
        // gun stays at 3.
        fc.change();
        fc.fireStart();
        Host.Run(2.3f);
        Assert.True(missiles.Ammo == 0 && gun.Ammo == 3 && PlayerPrefs.GetInt("Missiles") == 0);
        Assert.True(fc.leftmissile.GetComponent<Animator>().GetBool("blink"));
        Assert.False(fc.leftmissile.activeSelf || fc.MissileBundle.activeSelf);
        // A second later the bundle opens, pausing the game with timeScale 0 and hiding the top
        // bar.
        Host.Run(1f);
        Assert.True(fc.MissileBundle.activeSelf && !fc.topBar.activeSelf && Time.timeScale == 0f);
        // Closing the bundle is expected to refill the launcher from the Missiles pref (3 here)
        // and resume time.
        PlayerPrefs.SetInt("Missiles", 3);
        fc.closeMissileBundle();
        Assert.True(missiles.Ammo == 3 && Time.timeScale == 1f && fc.topBar.activeSelf && !fc.MissileBundle.activeSelf);
    }

    [Fact]
    public void FireStopsPausedOrWithoutEnemiesNoBundleAfterFailure()
    {
        FireController fc = Weapons<FireController>("Scene1");
        // The fire button's scale is captured so the paused frame can be checked for no press
        // effect.
        Vector3 size = fc.fire.transform.localScale;
        fc.fireStart();
        Time.timeScale = 0f;
        Host.Step();
        Assert.True(gun.Ammo == 4 && Vector3.Distance(fc.fire.transform.localScale, size) < 1e-4f);
        Time.timeScale = 1f;
        // With the mission failed, missiles still run out but the bundle must stay closed.
        gui.MFail = true;
        fc.change();
        fc.fireStart();
        Host.Run(4f);
        Assert.True(missiles.Ammo == 0 && !fc.MissileBundle.activeSelf);
        gui.MFail = false;
        // With no enemy left, firing the gun over half a second spends nothing.
        Object.Destroy(enemy);
        Host.Step();
        fc.change();
        fc.fireStart();
        Host.Run(0.5f);
        Assert.Equal(4, gun.Ammo);
    }

    [Fact]
    public void PadButtonsPickTheLauncherAndTheFKeyFires()
    {
        // Gamepad mode: buttons 4 and 5 are each held for 0.2 s, after which the gun must have
        // fired and the missile launcher must match the asserted count.
        Weapons<FireController>("Scene1", true);
        Host.Hold("joystick button 4", true);
        Host.Run(0.2f);
        Host.Hold("joystick button 4", false);
        Host.Hold("joystick button 5", true);
        Host.Run(0.2f);
        Host.Hold("joystick button 5", false);
        Host.Step();
        Assert.True(missiles.Ammo == 4 && gun.Ammo < 4);
        // Leaving pad mode hands firing to the keyboard; one F press at ammo 9 spends exactly one
        // round.
        PlayerControlsSwitch.isGamePadStatus = false;
        gun.Ammo = 9;
        Host.Press("f");
        Host.Run(0.5f);
        Assert.Equal(8, gun.Ammo);
    }

    [Fact]
    public void FireController1FiresGunAndMissilesApart()
    {
        FireController1 fc = Weapons<FireController1>("Scene6");
        // fireStartf drives the gun alone: one frame spends one round.
        fc.fireStartf();
        Host.Step();
        Assert.True(gun.Ammo == 3 && missiles.Ammo == 5);
        // Even without an enemy, missile fire runs out within 3.5 s and opens the bundle, while
        // the gun stays at 3.
        Object.Destroy(enemy);
        Host.Step();
        fc.fireStart();
        Host.Run(3.5f);
        Assert.Equal(3, gun.Ammo);
        Assert.True(fc.MissileBundle.activeSelf && !fc.topBar.activeSelf && Time.timeScale == 0f);
    }

    [Fact]
    public void TouchAreasAndKeysFireTheirLaunchers()
    {
        Scene.Fresh("Scene1");
        // The touch controllers get their launchers directly; a fire rate of 0 lets a shot go out
        // on each allowed frame.
        Scene.Make<FireControllerASM>("MissileTouch").mesileLauncher = missiles = Launcher("missilel", 9, 0f);
        Scene.Make<FireControllerBullet>("GunTouch").AAR = gun = Launcher("gunl", 9, 0f);
        Host.Step();
        // A touch at y 400 lies in the missile area: 0.1 s of holding spends two missiles (9 to 7)
        // and no rounds.
        Host.Mouse(true, new Vector3(1100, 400));
        Host.Run(0.1f);
        Host.Mouse(false, Vector3.zero);
        Host.Step();
        Assert.True(missiles.Ammo == 7 && gun.Ammo == 9);
        // After a one-frame touch at y 600 and one frame with m and n held, the missile launcher
        // has dropped by one and the gun by two.
        Host.Mouse(true, new Vector3(1100, 600));
        Host.Step();
        Host.Mouse(false, Vector3.zero);
        Host.Hold("m", true);
        Host.Hold("n", true);
        Host.Step();
        Assert.True(missiles.Ammo == 6 && gun.Ammo == 7);
    }

    [Fact]
    public void BulletsExplodeOnHitsAndExpire()
    {
        Scene.Fresh("Scene1");
        GameObject boom = Host.Prefab(Scene.Object("Boom"));
        Bullet[] shots = new Bullet[3];
        // The three bullets share one explosion prefab.
        for (int i = 0; i < 3; i++) (shots[i] = Scene.Make<Bullet>("Bullet")).miniExplosion = boom;
        GameObject cube = Scene.Object("C", true, "cub"), arms = Scene.Object("A", true, "arms");
        Host.Step();
        Host.Collide(shots[0].gameObject, cube, Vector3.one);
        Host.Collide(shots[1].gameObject, arms, Vector3.one);
        Host.Collide(shots[2].gameObject, Scene.Object("Wall"), Vector3.one);
        Host.Step();
        // Unity's bool conversion is false for destroyed objects: a hit on a cub object destroys
        // bullet and target, a hit on a wall destroys only the bullet, and a hit on arms destroys
        // neither.
        Assert.False(shots[0] || cube || shots[2]);
        Assert.True(shots[1] && arms);
        // The explosion is placed at the contact point and is gone after 1.1 s.
        Assert.Equal(Vector3.one, GameObject.Find("Boom(Clone)").transform.position);
        Host.Run(1.1f);
        Assert.Null(GameObject.Find("Boom(Clone)"));
        // The bullet that hit arms is expected to expire on its own within about 5 s.
        Host.Run(4f);
        Assert.False(shots[1]);
    }

    [Fact]
    public void RoundsMarkHitsOrMissesAndPayCashOncePerHit()
    {
        Scene.Fresh("Scene1");
        // The hit marker is found by its HitTex tag and starts hidden.
        Image marker = Scene.Make<Image>("HitTex");
        marker.tag = "HitTex";
        marker.enabled = false;
        marker.gameObject.AddComponent<HitTexof>();
        Scene.Make<CommandSounds>("Voice").gameObject.AddComponent<AudioSource>().tag = "cva";
        enemy = Scene.Make<BoxCollider>("Enemy").gameObject;
        enemy.tag = "EnemyJet";
        HittexOn round = Scene.Make<HittexOn>("Missile");
        round.hit = new Sprite();
        round.mis = new Sprite();
        GameObject r = round.gameObject;
        r.AddComponent<CollisionCashChecker>().Amount = 100;
        Host.Step();
        // A wall hit neither shows the marker nor creates the cash key.
        Host.Collide(r, Scene.Make<BoxCollider>("Wall").gameObject, Vector3.zero);
        Assert.False(marker.enabled || PlayerPrefs.HasKey("cash"));
        // Two enemy hits from the same round pay 100 once and show the hit sprite.
        Host.Collide(r, enemy, Vector3.zero);
        Host.Collide(r, enemy, Vector3.zero);
        Host.Step();
        Assert.True(marker.enabled && marker.sprite == round.hit && PlayerPrefs.GetInt("cash") == 100);
        Host.Run(1.6f);
        Assert.False(marker.enabled);
        // A second round that never collides, with only its miss sprite set, shows that sprite
        // after 1.7 s.
        HittexOn miss = Scene.Make<HittexOn>("Missile");
        miss.mis = round.mis;
        Host.Run(1.7f);
        Assert.True(marker.enabled && marker.sprite == round.mis);
    }

    [Fact]
    public void GuidedMissileKeepsStockAndCooldownAndDemoAIFiresIt()
    {
        FireController fc = Weapons<FireController>("SceneDemo");
        Host.Building();
        PlayerPrefs.SetInt("remove_ads", 1);
        WeaponLauncher guided = Launcher("guided", 0, 0f);
        gui g = fc.gameObject.AddComponent<gui>();
        g.EndPoint = 9;
        // Every gui panel shares one inactive object, and the meters share one Text, so none of
        // them affect the asserts.
        g.MC = g.MF = g.GMissileBundle = g.MissileBundle = g.BoosterBundle = Scene.Object("Shut", false);
        g.TopBar = g.Altmeter = g.Speedmeter = Scene.Object("Hud");
        g.speedText = g.AltitudeText = Scene.Make<Text>("Meter");
        g.GuidedFire = Scene.Make<Image>("GuidedFire").gameObject.AddComponent<Button>();
        g.GuidedFireFiller = Scene.Make<Image>("Filler").gameObject.AddComponent<Button>();
        g.Filler = Scene.Make<Animator>("Filler");
        g.MainMenuItems = g.MCmenuItems = g.MFmenuItems = g.PmenuItems = new GameObject[0];
        hoMove1 mover = Scene.Make<hoMove1>("Target");
        mover.tag = "Mover";
        mover.waypoints = new[] { Scene.Object("Waypoint").transform };
        DemoAI ai = Scene.Make<DemoAI>("AI");
        ai.g = g;
        ai.f = fc;
        Host.Step();
        // After one launch, a 1.6 s wait and two back-to-back calls, the guidedmissile pref must
        // read 1.
        g.FireGMissile();
        Host.Run(1.6f);
        g.FireGMissile();
        g.FireGMissile();
        Assert.Equal(1, PlayerPrefs.GetInt("guidedmissile"));
        Host.Run(1.6f);
        g.FireGMissile();
        Host.Step();
        // Two launches in all empty the stock, hide the filler and dim the fire button to alpha
        // 0.5; DemoAI has also fired the gun by now.
        Assert.True(guided.shots == 2 && PlayerPrefs.GetInt("guidedmissile") == 0 && !g.GuidedFireFiller.image.enabled);
        Assert.True(g.GuidedFire.image.color.a == 0.5f && gun.Ammo < 4);
        // Within another 7.1 s DemoAI is expected to launch one more guided missile.
        Host.Run(7.1f);
        Assert.Equal(3, guided.shots);
    }

    [Fact]
    public void TurretFiresOnlyAtVisiblePlayerInRange()
    {
        Scene.Fresh("Scene3");
        Transform jet = Scene.Make<BoxCollider>("Jet").transform;
        jet.tag = "Player";
        jet.position = new Vector3(0, 0, 50);
        Turretfire turret = Scene.Make<Turretfire>("Turret");
        // The turret starts facing +x and must turn to the jet on +z, firing twice in 2.5 s at a 1
        // s delay.
        turret.transform.rotation = Quaternion.Euler(0, 90, 0);
        turret.Range = 100;
        turret.delay = 1;
        turret.weapon = Launcher("turretgun", 99, 0f);
        Host.Run(2.5f);
        Assert.True(Vector3.Dot(turret.transform.forward, Vector3.forward) > 0.99f);
        Assert.Equal(2, turret.weapon.shots);
        // At 150 units the jet is beyond the 100-unit range, and back at 50 a wall at z 20 blocks
        // sight, so the shot count stays at 2.
        jet.position = new Vector3(0, 0, 150);
        Host.Run(2f);
        jet.position = new Vector3(0, 0, 50);
        Scene.Make<BoxCollider>("Wall").transform.position = new Vector3(0, 0, 20);
        Host.Run(2f);
        Assert.Equal(2, turret.weapon.shots);
    }

    [Fact]
    public void BombsDropOnlyOverGround()
    {
        Scene.Fresh("Scene5");
        BoxCollider ground = Scene.Make<BoxCollider>("Ground");
        ground.tag = "ground";
        ground.size = new Vector3(100, 1, 100);
        ground.transform.position = new Vector3(0, -50, 0);
        bombing bomber = Scene.Make<bombing>("Bomber");
        // A 90-degree pitch points the bomber's forward axis straight down at the ground 50 units
        // below.
        bomber.transform.rotation = Quaternion.Euler(90, 0, 0);
        bomber.bbb = Launcher("bombs", 99, 0f);
        Host.Run(3f);
        int dropped = bomber.bbb.shots;
        Assert.True(dropped > 0);
        // At x 500 the bomber is past the ground's 100-unit width, so no further bombs may drop.
        bomber.transform.position = new Vector3(500, 0, 0);
        Host.Run(3f);
        Assert.Equal(dropped, bomber.bbb.shots);
    }

    [Fact]
    public void FlaresAnswerOnlyAMissileWithin75Units()
    {
        Scene.Fresh("Scene2");
        FlaresActivation jet = Scene.Make<FlaresActivation>("Enemy");
        jet.Flares = Scene.Make<ParticleSystem>("Flares");
        jet.Flares2 = Scene.Make<ParticleSystem>("Flares2");
        jet.Flares2.Play();
        GameObject near = Scene.Object("Missile", true, "missile"), far = Scene.Object("Missile", true, "missile");
        // The missile at 70 units is within the 75-unit reach and gets retagged Bullet; the one at
        // 80 is left alone.
        near.transform.position = new Vector3(0, 0, 70);
        far.transform.position = new Vector3(0, 0, 80);
        Host.Run(2.1f);
        Assert.True(near.tag == "Bullet" && far.tag == "missile" && jet.Flares2.isPlaying);
        // Flares2 is expected to stop about a second after answering.
        Host.Run(1f);
        Assert.False(jet.Flares2.isPlaying);
    }
}
