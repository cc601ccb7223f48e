/*
 * Tests the options screen and the data reset buttons. BuildSoundButtons makes the effect and
 * music toggles with hidden off marks and runs one frame, so the values saved in PlayerPrefs are
 * applied at start. The main test then goes through the sound toggles, the joystick choice, the
 * language selector and the cheat buttons in turn. These share the static toggle flags,
 * PlayerPrefs and the purchase and stage data. The last test fills progress and purchases, then
 * checks what each of the two reset buttons keeps.
 */
using UnityEngine;
using Xunit;

public class OptionsTests : GameTest
{

    // The effect and music buttons, each with its "off" mark.
    private static (SoundClick, BGMClick) BuildSoundButtons()
    {
        var sound = new GameObject("Button_Sound").AddComponent<SoundClick>();
        sound._target = new GameObject("sound_off");
        sound._target.SetActive(false);
        var bgm = new GameObject("Button_BGM").AddComponent<BGMClick>();
        bgm._target = new GameObject("bgm_off");
        bgm._target.SetActive(false);
        // This frame applies any saved choice, which the second test relies on.
        Engine.Frame();
        return (sound, bgm);
    }

    [Fact]
    public void Job17_Options_switch_sound_music_joystick_and_language()
    {
        (SoundClick sound, BGMClick bgm) = BuildSoundButtons();
        Assert.False(sound._target.activeSelf || bgm._target.activeSelf);

        // The first click on each toggle turns it off. The saved value 1 means off and 0 means on,
        // as the checks after the second sound click show.
        sound.SendMessage("OnClick");
        bgm.SendMessage("OnClick");
        Engine.Frame();
        Assert.False(SoundClick.Sound || BGMClick.BGM);
        Assert.True(sound._target.activeSelf && bgm._target.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("EffectSound_ONOFF"));
        Assert.Equal(1, PlayerPrefs.GetInt("BGM_ONOFF"));
        sound.SendMessage("OnClick");
        Engine.Frame();
        Assert.True(SoundClick.Sound);
        Assert.False(sound._target.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("EffectSound_ONOFF"));

        // Fixed is the default; the free button's UIButtonMessage sends UseCheck.
        var fixedStick = new GameObject("Button_Fixed").AddComponent<JoyStickChange_Fixed>();
        fixedStick._useicon = new GameObject("use_fixed").AddComponent<UISprite>();
        var freeStick = new GameObject("Button_Free").AddComponent<JoyStickChange_Free>();
        freeStick._useicon = new GameObject("use_free").AddComponent<UISprite>();
        Engine.Frame();
        Assert.True(fixedStick._useicon.gameObject.activeSelf);
        Assert.False(freeStick._useicon.gameObject.activeSelf);
        // UseCheck on the free button saves 1 for JoyStick_Option and swaps the two in-use icons.
        freeStick.SendMessage("UseCheck", freeStick.gameObject);
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("JoyStick_Option"));
        Assert.False(fixedStick._useicon.gameObject.activeSelf);
        Assert.True(freeStick._useicon.gameObject.activeSelf);

        // A Korean device gets Korean; the debug label shows the saved, current and starting language.
        Application.systemLanguage = SystemLanguage.Korean;
        var language = new GameObject("Localization");
        language.AddComponent<Localization>();
        language.AddComponent<SystemLanguageSelector>();
        var debug = new GameObject("Label_Language").AddComponent<UILocalizeDebug>();
        debug._label = debug.gameObject.AddComponent<UILabel>();
        // Two frames pass before the label is read; it shows the saved, current and starting
        // language, all Korean.
        Engine.Frames(2);
        Assert.Equal("PlayerPrefs: korean - korean - korean", debug._label.text);

        // The cheat buttons grant every skin, bars, coins and stage.
        Purchase.SetCredits(500);
        var cheat = new GameObject("Cheat").AddComponent<CheatManager>();
        Engine.Frame();
        foreach (string grant in new[] { "Skin_AllGet", "Gold_1000Get", "Coin_1000Get", "UnlockAllstage" })
            cheat.SendMessage(grant, cheat.gameObject);
        GamePurchaseData data = Purchase.GetData();
        Assert.True(data.haveYoga && data.haveAlien && data.haveSanta && data.haveDiaper);
        Assert.Equal((90000u, 90500u), (data.totalTissues, data.totalCredits));
        Assert.Equal(6, Stages.GetClearedCountInGroup(5));
        Assert.Equal(6u, GameDataInstance<GameGroupDataTask, GameGroupData>.Instance.GetGroup(3).clearedStageCount);
    }

    [Fact]
    public void Saved_sound_and_music_choices_are_restored_at_start()
    {
        // Both values are saved as 1 (off), so at start both flags must be false and both off
        // marks shown.
        PlayerPrefs.SetInt("EffectSound_ONOFF", 1);
        PlayerPrefs.SetInt("BGM_ONOFF", 1);

        (SoundClick sound, BGMClick bgm) = BuildSoundButtons();

        Assert.False(SoundClick.Sound || BGMClick.BGM);
        Assert.True(sound._target.activeSelf && bgm._target.activeSelf);
    }

    [Fact]
    public void PurchaseDataReset_keeps_progress_and_DataReset_wipes_everything()
    {
        // Sets a first-start flag, stage progress in group 1, group progress, credits, a skin and
        // a belt level, so that each reset has something to clear.
        PlayerPrefs.SetInt("FirstStart_Check", 1);
        Stages.SetCompleted(1, 1, true);
        Stages.OpenOrCloseStage(1, 2, true);
        Stages.SetStar1(1, 2, true);
        Stages.SetBestTime(1, 2, 30f);
        GameDataInstance<GameGroupDataTask, GameGroupData>.Instance.SetClearedStageCount(1, 1);
        Purchase.SetCredits(7000);
        Purchase.SetHaveSkin(SkinTypes.Cat, true);
        Purchase.LevelUp(GamePurchaseDataTask.ItemType.Belt);

        var purchaseReset = new GameObject("Button_PurchaseReset").AddComponent<PurchaseDataReset>();
        var popup = new GameObject("Popup_DataReset");
        var reset = new GameObject("Button_Yes").AddComponent<DataReset>();
        reset.transform.parent = popup.transform;
        Engine.Frame();

        // The purchase reset zeroes credits, the cat skin and the belt level and selects the
        // Normal skin, while stage 1-2 stays cleared and one stage in group 1 stays completed.
        purchaseReset.SendMessage("OnClick");
        GamePurchaseData data = Purchase.GetData();
        Assert.Equal((0u, false, 0, SkinTypes.Normal), (data.totalCredits, data.haveCat, data.beltLevel, data.selectedSkin));
        Assert.True(Stages.GetStage(1, 2).cleared);
        Assert.Equal(1, Stages.GetCompletedCount(1));

        // Credits and a paused time scale are set again so the full reset's effect on them can be
        // seen.
        Purchase.SetCredits(7000);
        Time.timeScale = 0f;
        reset.SendMessage("OnClick");

        // The full reset drops the first-start key, hides its parent popup, resumes time and
        // zeroes credits and group and completed counts. Stage 1-1 stays cleared, while 1-2
        // returns to uncleared with no star or best time and keeps its scene name and a positive
        // base limit time.
        Assert.False(PlayerPrefs.HasKey("FirstStart_Check"));
        Assert.False(popup.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0u, Purchase.GetTotalCredits());
        Assert.Equal(0u, GameDataInstance<GameGroupDataTask, GameGroupData>.Instance.GetGroup(1).clearedStageCount);
        Assert.Equal(0, Stages.GetCompletedCount(1));
        GameStageData first = Stages.GetStage(1, 1), second = Stages.GetStage(1, 2);
        Assert.True(first.cleared);
        Assert.False(second.cleared || second.star1);
        Assert.Equal(0f, second.bestTime);
        Assert.Equal("Stage_1_02", second.sceneName);
        Assert.True(second.baseLimitTime > 0f);
    }
}
