/*
 * Checks small per-frame effects by stepping a fresh scene and comparing against values that grow
 * with Time.time or with the step count. The first test covers rotation, motion, alpha and line
 * scale. The second covers ECG pulses and the cube spawner, and the third covers enable, disable
 * and awake helpers.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SmallEffectsTests
{
    /// <summary>
    /// Passes when the two points are within about 0.005 of each other, since precision 2 rounds
    /// the distance to two decimals.
    /// </summary>
    static void Near(Vector3 a, Vector3 b) { Assert.Equal(0, (a - b).magnitude, 2); }

    [Fact]
    public void MotionAlphaAndLineEffects()
    {
        Scene.Fresh("Scene1");
        Scene.MainCamera().transform.position = new Vector3(0, 0, -10);
        RotateAd ad = Scene.Make<RotateAd>("Ad");
        TigerRotorRotation rz = Scene.Make<TigerRotorRotation>("Rz"), ry = Scene.Make<TigerRotorRotation>("Ry");
        rz.speed = ry.speed = 90;
        // rz has both z and x set, yet only its z angle is expected to change.
        rz.z = rz.x = true;
        hfhhf jet = Scene.Make<hfhhf>("Jet");
        Renderer glow = Scene.Make<Renderer>("Glow");
        glow.gameObject.AddComponent<ColorChanger>();
        Linesmovement line = Scene.Make<Image>("Line").gameObject.AddComponent<Linesmovement>();
        float lo = 1, hi = 0;
        for (int i = 0; i < 200; i++)
        {
            Host.Step();
            lo = Mathf.Min(lo, glow.material.color.a);
            // The high mark only counts after step 70, so the early frames don't raise it.
            if (i > 70) hi = Mathf.Max(hi, glow.material.color.a);
        }
        // The glow's alpha is expected to swing between about 0.39 and about 0.91.
        Assert.True(lo > 0.38f && lo < 0.4f && hi > 0.9f && hi < 0.92f);
        float t = Time.time, r = line.r, x = line.transform.localScale.x;
        // Expected rates: the ad turns 6 degrees per second about y, both rotors turn 90 degrees
        // per second, and the jet moves 10 units per second along z.
        Assert.Equal(6 * t, ad.transform.eulerAngles.y, 2);
        Near(rz.transform.eulerAngles, new Vector3(0, 0, 90 * t));
        Near(ry.transform.eulerAngles, new Vector3(0, 90 * t, 0));
        Near(jet.transform.position, new Vector3(0, 0, 10 * t));
        Host.Step();
        // Each step moves the line's x scale 2.5% of the way toward r. For example, x = 1 and r =
        // 3 give 1.05.
        Assert.Equal(x + (r - x) * 0.025f, line.transform.localScale.x, 5);
        ad.stopRotation();
        // After stopRotation, ten seconds are expected to turn the ad back to identity; a dot
        // product near 1 means the rotations match.
        Host.Run(10);
        Assert.True(Quaternion.Dot(ad.transform.rotation, Quaternion.identity) > 0.99999f);
    }

    [Fact]
    public void EcgPulsesAndCubesSpawnFromPrefabs()
    {
        Scene.Fresh("Scene1");
        GameObject pulse = Scene.Object("Pulse", true, "Pulse");
        pulse.AddComponent<ECG>().delay = 0.5f;
        EcgGenerator gen = Scene.Make<EcgGenerator>("Gen");
        gen.EcgPulse = Host.Prefab(pulse);
        gen.transform.position = new Vector3(0, 2, 0);
        Scene.Make<SpawnCubes>("Spawner").cube = Host.Prefab(Scene.Object("Cube", true, "Cube"));
        Host.Run(1);
        GameObject[] cubes = GameObject.FindGameObjectsWithTag("Cube");
        // One second of spawning gives 200 cubes, all 80 units from the origin.
        Assert.Equal(200, cubes.Length);
        Assert.All(cubes, c => Assert.Equal(80, c.transform.position.magnitude, 3));
        Transform first = GameObject.FindGameObjectWithTag("Pulse").transform;
        Near(first.position, new Vector3(4.75f, 0, 0));
        // Holding "a" for 5.5 s adds a second pulse and moves the first one off y = 0 but within
        // ±3.
        Host.Hold("a", true);
        Host.Run(5.5f);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Pulse").Length);
        Assert.True(first.position.y != 0 && first.position.y * first.position.y <= 9);
        Host.Run(4);
        // A destroyed Unity object compares false, so this checks that the first pulse is gone 4 s
        // later.
        Assert.False(first);
    }

    [Fact]
    public void EnableDisableAndAwakeHelpers()
    {
        Scene.Fresh("Scene1");
        Screen.height = 940;
        Image fill = Scene.Make<Image>("Fill");
        fill.gameObject.AddComponent<animationHelper>();
        fill.gameObject.AddComponent<Disable>();
        Enableactive panel = Scene.Make<Enableactive>("Panel");
        GameObject bg = panel.Bg = Scene.Object("Bg", false);
        destroy jet = Scene.Make<destroy>("Jet");
        GameObject other = jet.otherJet = Scene.Object("OtherJet", false);
        GUITexture tex = Scene.Make<GUITexture>("Inset");
        tex.pixelInset = new Rect(0, 0, 100, 50);
        tex.gameObject.AddComponent<guiTextureset>();
        Host.Step();
        // guiTextureset turns a 100 by 50 inset at the origin into a 200 by 100 inset centred on
        // it.
        Assert.Equal("(x:-100.00, y:-50.00, width:200.00, height:100.00)", tex.pixelInset.ToString());
        Assert.True(fill.fillOrigin == 1 && bg.activeSelf);
        fill.fillAmount = 0.3f;
        fill.gameObject.SetActive(false);
        fill.gameObject.SetActive(true);
        // Re-enabling resets the fill to full with origin 0, whatever fill was set before.
        Assert.True(fill.fillAmount == 1 && fill.fillOrigin == 0);
        panel.gameObject.SetActive(false);
        Object.Destroy(jet.gameObject);
        Host.Step();
        // Disabling the panel hides Bg, and destroying the jet activates the other jet.
        Assert.True(other.activeSelf && !bg.activeSelf);
    }
}
