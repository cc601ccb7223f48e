/*
 * Checks the music manager, the effect sound singleton and the effect module in one scene. Each
 * button in BGMManagerTest's GUI is clicked and must leave its clip loaded and playing. Effect
 * sounds are then checked against the saved EffectSound_ONOFF preference and the SoundClick
 * switch. Last, one effect is started by its table index.
 */
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
    [Fact]
    public void Job21_MusicAndEffects()
    {
        // BGMManagerTest's window plays each track of the "[BGM Manager]".
        var music = new GameObject("[BGM Manager]");
        BGMManager bgm = music.AddComponent<BGMManager>();
        music.AddComponent<BGMManagerTest>();
        AudioSource source = music.GetComponent<AudioSource>();
        bgm._normalBGM = new AudioClip("normal");
        bgm._godModeBGM = new AudioClip("god");
        bgm._criticalBGM = new AudioClip("critical");
        bgm._successBGM = new AudioClip("success");
        bgm._failedBGM = new AudioClip("failed");
        bgm._hiddenStageBGM = new AudioClip("hidden");
        Engine.Frame();
        // Each pair names a GUI button and the clip name it must load into the manager's
        // AudioSource.
        foreach (var (button, track) in new[] { ("Play Normal BGM", "normal"), ("Play God Mode BGM", "god"), ("Play Critical BGM", "critical"),
            ("Play Success BGM", "success"), ("Play Failed BGM", "failed"), ("Play Hidden Stage BGM", "hidden") })
        {
            GUI.Click(button);
            Engine.Frame();
            Assert.Equal(track, source.clip.name);
            Assert.True(source.isPlaying);
        }
        Assert.Same(bgm, BGMManager.GetInstance());

        // Effect sounds play while the saved sound switch is on, read at a stage where no SoundClick starts.
        var sounds = new GameObject("[Effect Sound Control]");
        sounds.AddComponent<AudioSource>();
        EffectSoundControl control = sounds.AddComponent<EffectSoundControl>();
        control._coinSound = new AudioClip("coin");
        control._toiletPaperGetSound = new AudioClip("paper");
        PlayerPrefs.SetInt("EffectSound_ONOFF", 1);
        EffectSoundControl.GetInstance().PlayOneShot(SoundType.Coin);
        // With the preference at 1 and no frame run since it was set, the coin plays nothing and
        // lastPlayed stays null.
        Assert.Null(sounds.GetComponent<AudioSource>().lastPlayed);
        PlayerPrefs.SetInt("EffectSound_ONOFF", 0);
        var soundSwitch = new GameObject("Button_Sound").AddComponent<SoundClick>();
        soundSwitch._target = new GameObject("Sound_Off");
        // After a frame with the preference at 0 and the switch present, the paper sound does
        // play.
        Engine.Frame();
        EffectSoundControl.GetInstance().PlayOneShot(SoundType.ToiletPaperGet);
        Assert.Equal("paper", sounds.GetComponent<AudioSource>().lastPlayed.name);
        // Clicking the switch stops effect sounds. The following coin is not played, so lastPlayed
        // still names the paper.
        soundSwitch.SendMessage("OnClick");
        Engine.Frame();
        EffectSoundControl.GetInstance().PlayOneShot(SoundType.Coin);
        Assert.Equal("paper", sounds.GetComponent<AudioSource>().lastPlayed.name);

        // EffectControlModule starts the effect at the index asked.
        var effects = new GameObject("EffectControl");
        EffectControlModule module = effects.AddComponent<EffectControlModule>();
        module._effects = new[] { effects.AddComponent<ParticleSystem>(), effects.AddComponent<ParticleSystem>(), effects.AddComponent<ParticleSystem>() };
        Engine.Frame();
        // Only the second of the three particle systems plays, so GodMode's value in EffectTypes
        // selects index 1 here.
        EffectControlModule.Instance.StartEffect((uint)EffectControlTable.EffectTypes.GodMode);
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(module._effects, e => e.isPlaying));
    }
}
