/*
 * Checks that the saved "music" and "sound" levels reach each audio source, and that an active
 * dialog pauses all audio.
 */
using UnityEngine;
using Xunit;

public class AudioLevelTests
{
    [Fact]
    public void SavedLevelsAreAppliedAndADialogPausesAudio()
    {
        Scene.Fresh("Scene1");
        AudioListener.pause = false;
        PlayerPrefs.SetFloat("music", 0.5f);
        PlayerPrefs.SetFloat("sound", 0.4f);
        AudioSource music = Scene.MainCamera().GetComponent<AudioSource>();
        // The camera music goes from 0.8 to 0.4, which is 0.8 times the saved 0.5. The engine goes
        // from 0.5 to 0.2, which is 0.5 times 0.4, and the gun goes from its default 1 to 0.4.
        music.volume = 0.8f;
        AudioSource engine = Scene.Make<AudioSource>("Engine");
        engine.volume = 0.5f;
        AudioSource gun = Scene.Make<AudioSource>("Gun");
        LevelSoundmanger levels = Scene.Make<LevelSoundmanger>("LevelSounds");
        levels.Soundaudio = new[] { engine, gun };
        // Soun has one slot for each entry in Soundaudio, so two.
        levels.Soun = new float[2];
        AudioSource menuMusic = Scene.Make<MusicController>("Music").gameObject.AddComponent<AudioSource>();
        AudioSource click = Scene.Make<AudioSource>("Click");
        click.gameObject.AddComponent<SoundController>();
        GameObject dialog = Scene.Object("Dialog", false);
        dialog.AddComponent<DialogSounds>();
        Host.Step();
        Assert.Equal(0.4f, music.volume, 4);
        Assert.Equal(0.2f, engine.volume, 4);
        Assert.Equal(0.4f, gun.volume, 4);
        // The menu music and the click sources take the saved values unscaled, 0.5 and 0.4.
        Assert.Equal(0.5f, menuMusic.volume);
        Assert.Equal(0.4f, click.volume);
        Assert.False(AudioListener.pause);
        // DialogSounds must pause the listener while the dialog is active and resume it when the
        // dialog is hidden.
        dialog.SetActive(true);
        Assert.True(AudioListener.pause);
        dialog.SetActive(false);
        Assert.False(AudioListener.pause);
    }
}
