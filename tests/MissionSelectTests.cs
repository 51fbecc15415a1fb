/*
 * Tests the mission-select screen in two parts. Levels builds six level buttons with lock, text,
 * marker and star objects, writes them into a Levels component's public fields by reflection, and
 * steps once. The level tests then read which buttons unlocked, the star fill and where the marker
 * sits. Missions builds five MissionNew objects that share one Play button, lock image, sound
 * source and pair of sprites, then runs two seconds; the other tests drive those missions with
 * mouse-down messages and load calls. Both builders start from Scene.Fresh and write
 * "UnLockedLevel" only for a positive count.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionSelectTests
{
    Levels levels;
    /// <summary>
    /// Seven and six slots let index n match Level n and mission n; slot 0 is never filled.
    /// </summary>
    Button[] level = new Button[7];
    Image[] star = new Image[7];
    MissionNew[] missions = new MissionNew[6];
    Transform pointer;

    /// <summary>
    /// A level counts as unlocked only when three things agree: the button is enabled, the Lock
    /// image is hidden and the Text is shown. The builder starts levels 2 to 6 the other way round,
    /// so all three must be flipped.
    /// </summary>
    bool Unlocked(int n)
    {
        Transform b = level[n].transform;
        return level[n].enabled && !b.Find("Lock").GetComponent<Image>().enabled && b.Find("Text").GetComponent<Text>().enabled;
    }
    /// <summary>
    /// The active state of the Image1 child is the current-level marker, and the builder starts it
    /// active on level 1 only.
    /// </summary>
    bool Marked(int n) { return level[n].transform.Find("Image1").gameObject.activeSelf; }
    /// <summary>
    /// Levels must have public instance fields with exactly these names. Otherwise GetField returns
    /// null and SetValue throws before the test starts.
    /// </summary>
    void Set(string field, object value) { typeof(Levels).GetField(field).SetValue(levels, value); }

    void Levels(int unlocked)
    {
        Scene.Fresh("Missions");
        if (unlocked > 0) PlayerPrefs.SetInt("UnLockedLevel", unlocked);
        // Star fills are saved for levels 2 and 5 only, so every other level reads back a fill of
        // 0.
        PlayerPrefs.SetFloat("star2", 0.5f);
        PlayerPrefs.SetFloat("star5", 0.25f);
        Scene.MainCamera();
        levels = Scene.Make<Levels>("Levels");
        for (int n = 1; n <= 6; n++)
        {
            Button b = level[n] = Scene.Make<Button>("Level" + n);
            b.enabled = n == 1;
            Scene.Make<Image>("Lock", b.transform).enabled = n > 1;
            Scene.Make<Text>("Text", b.transform).enabled = n == 1;
            Scene.Object("Image1", n == 1).transform.SetParent(b.transform);
            Scene.Object("Image2", n == 1).transform.SetParent(b.transform);
            Set("Level" + n, b);
            Set("Star" + n, star[n] = Scene.Make<Image>("Star" + n));
            Set("Star" + n + "bg", Scene.Make<Image>("Star" + n + "bg"));
            star[n].gameObject.SetActive(false);
        }
        // One frame lets Levels read the saved values and change the buttons and stars.
        Host.Step();
    }

    [Fact]
    public void LevelsUnlockUpToTheSavedLevelWithStarsAndMarker()
    {
        Levels(3);
        // With 3 saved, levels 2 and 3 open and 4 stays shut. Star 2 shows its 0.5 fill, but star
        // 3 stays hidden although level 3 is open, because nothing is saved for it.
        Assert.True(Unlocked(2) && Unlocked(3));
        Assert.False(Unlocked(4));
        Assert.Equal(0f, star[1].fillAmount);
        Assert.Equal(0.5f, star[2].fillAmount);
        Assert.True(star[2].gameObject.activeSelf);
        Assert.False(star[3].gameObject.activeSelf);
        Assert.True(Marked(3));
        Assert.False(Marked(1) || Marked(2));
        Host.Press("escape");
        Host.Step();
        Assert.Equal("menu2", Application.loadedLevelName);
    }

    [Fact]
    public void LevelSixUnlocksAtSixAndNothingOpensByDefault()
    {
        Levels(6);
        Assert.True(Unlocked(6));
        Assert.Equal(0.25f, star[5].fillAmount);
        Assert.False(star[6].gameObject.activeSelf);
        Assert.False(Marked(1) || Marked(5) || Marked(6));
        // Levels(0) saves no count, so the assertions below expect the count of 6 from the build
        // above to be gone after the fresh scene. Only level 1 stays open, with the marker.
        Levels(0);
        Assert.False(Unlocked(2));
        Assert.False(star[1].gameObject.activeSelf);
        Assert.True(Marked(1));
    }

    void Missions(int unlocked)
    {
        Scene.Fresh("Missions");
        if (unlocked > 0) PlayerPrefs.SetInt("UnLockedLevel", unlocked);
        Scene.MainCamera();
        // The pointer is the object whose position At checks. It starts at z = -5, and the tests
        // expect it to keep that depth while it follows the selected mission.
        pointer = Scene.Make<SmoothFollow2D1>("Pointer").transform;
        pointer.position = new Vector3(0, 0, -5);
        Scene.Make<SmoothFollow2D1>("Tracker");
        Button play = Scene.Make<Button>("Play");
        play.gameObject.AddComponent<Image>();
        GameObject lockImage = Scene.Object("Lock");
        AudioSource ad = Scene.Make<AudioSource>("Sound");
        Sprite open = new Sprite(), shut = new Sprite();
        AudioClip clickb = new AudioClip();
        for (int n = 1; n <= 5; n++)
        {
            MissionNew m = missions[n] = Scene.Make<MissionNew>(n.ToString());
            // Mission n sits at (10n, n), so mission 2 is at (20, 2) and mission 3 at (30, 3).
            // This gives At a distinct target for each mission.
            m.transform.position = new Vector3(n * 10, n, 0);
            m.Play = play;
            m.LockIM = lockImage;
            m.Unlocked = open;
            m.Locked = shut;
            m.ad = ad;
            m.clickb = clickb;
        }
        Host.Step();
        // Two seconds lets the pointer settle within At's 0.01 tolerance.
        Host.Run(2f);
    }

    void At(float x, float y) { Assert.True((pointer.position - new Vector3(x, y, -5)).magnitude < 0.01f); }
    bool PlayOpen(MissionNew m) { return m.Play.image.sprite == m.Unlocked && !m.LockIM.activeSelf; }

    [Fact]
    public void HighestMissionIsSelectedAndLockedOnesVibrate()
    {
        Missions(2);
        At(20, 2);
        Assert.True(PlayOpen(missions[2]));

        // Selecting locked mission 3 still moves the pointer there, but the Play button shows the
        // Locked sprite. Loading it then only vibrates and plays the click, and it loads no scene.
        missions[3].gameObject.SendMessage("OnMouseDown", null);
        Host.Run(2f);
        At(30, 3);
        Assert.True(missions[3].LockIM.activeSelf && missions[3].Play.image.sprite == missions[3].Locked);
        missions[3].load();
        Host.Step();
        Assert.Equal(1, Host.vibrations);
        Assert.Contains(missions[3].clickb, Host.clips);
        Assert.Empty(Host.loads);

        missions[2].gameObject.SendMessage("OnMouseDown", null);
        Assert.True(PlayOpen(missions[2]));
        missions[2].load();
        Host.Step();
        // Loading an open mission saves "Scene2d" under "level" and opens mission2.
        Assert.Equal("Scene2d", PlayerPrefs.GetString("level"));
        Assert.Equal("mission2", Application.loadedLevelName);
    }

    [Fact]
    public void WithNothingSavedOnlyMissionOneIsOpen()
    {
        Missions(0);
        At(10, 1);
        missions[2].gameObject.SendMessage("OnMouseDown", null);
        Assert.False(PlayOpen(missions[2]));
        missions[1].gameObject.SendMessage("OnMouseDown", null);
        Assert.True(PlayOpen(missions[1]));
        Host.Press("escape");
        Host.Step();
        // From this screen, escape opens "store", not the menu.
        Assert.Equal("store", Application.loadedLevelName);
    }
}
