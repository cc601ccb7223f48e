/*
 * Checks how buttons and loading scenes move between scenes. Buttons record the next stage on
 * PlayerEntity and load a loading scene, and a loading manager then loads that stage. Loading
 * builds either loading manager by reflection on the tip fields they share by name. Press creates
 * a button, sends it a message, runs a frame and returns the loaded level name. The main test
 * keeps one run of scene and player state, so each step starts from the scene the step before
 * left.
 */
using UnityEngine;
using Xunit;

public class SceneMoveTests : GameTest
{
    static T Make<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    // A loading scene's manager with its tip sprite, tip label key and hidden tip text.
    static T Loading<T>() where T : MonoBehaviour
    {
        T manager = Make<T>("LoadingManager");
        var sprite = Make<UISprite>("Tip");
        var text = new GameObject("TipText");
        text.SetActive(false);
        typeof(T).GetField("_tipImage").SetValue(manager, sprite);
        typeof(T).GetField("_tipLocalize").SetValue(manager, sprite.gameObject.AddComponent<UILocalize>());
        typeof(T).GetField("_tiptxt").SetValue(manager, text);
        return manager;
    }

    /// <summary>
    /// Press defaults to OnClick with no value; popup buttons are pressed with OnPress true.
    /// </summary>
    static string Press<T>(string message = "OnClick", object value = null) where T : MonoBehaviour
    {
        Make<T>(typeof(T).Name).SendMessage(message, value);
        Engine.Frame();
        return Application.loadedLevelName;
    }

    [Fact]
    public void Job11_MovingBetweenScenes()
    {
        // Stage 1-02 cleared: the success panel's Next prepares 1-03 and goes through loading.
        Application.LoadLevel("Stage_1_02");
        // Stage 1-02 is loaded with stage number 2, so Next must prepare 1-03.
        PlayerEntity.Instance.CurrentStageNo = 2;
        var next = Make<GoNextStage>("Button_Next");
        Engine.Frame();
        next.SendMessage("OnClick");
        Assert.Equal("Stage_Loading", Application.loadedLevelName);

        var loading = Loading<LoadingManager>();
        // Within two frames the manager picks a "tuto_0…" tip sprite, uses its name as the label
        // key, shows the text and loads Stage_1_03.
        Engine.Frames(2);
        Assert.StartsWith("tuto_0", loading._tipImage.spriteName);
        Assert.Equal(loading._tipImage.spriteName, loading._tipLocalize.key);
        Assert.True(loading._tiptxt.activeSelf);
        Assert.Equal("Stage_1_03", Application.loadedLevelName);

        // Replay goes through its own loading scene back to the stage played.
        Assert.Equal("Stage_Loading_For_Replay", Press<Replay>());
        Loading<LoadingManager4Replay>();
        Engine.Frames(2);
        Assert.Equal("Stage_1_03", Application.loadedLevelName);

        // The store popup's Next skips the popup checks.
        PlayerEntity.Instance.CurrentStageNo = 3;
        Assert.Equal("Stage_Loading", Press<GoNextStage_ForPlayStore>());
        Assert.Equal("Stage_1_04", PlayerEntity.Instance.NextStageName);

        // A menu button names its scene for the loading scene.
        var market = Make<GoNextScene>("Button_Market");
        market._nextScene = TargetScene.MarketItem;
        // The main scene is loaded before the click; the market target is stored as
        // "04_market_01_item".
        Application.LoadLevel("00_main");
        market.SendMessage("OnClick");
        Assert.Equal("Stage_Loading", Application.loadedLevelName);
        Assert.Equal("04_market_01_item", PlayerEntity.Instance.NextStageName);

        // A locked stage item ignores clicks; once open it loads its stage.
        var item = Make<LoadNextScene>("StageItem");
        item._targetScene = TargetScene.Stage_2_05;
        item._targetSceneName = "Stage_2_05";
        Application.LoadLevel("01_stage_select_Group_01");
        item.SendMessage("OnClick");
        Engine.Frame();
        Assert.Equal("01_stage_select_Group_01", Application.loadedLevelName);
        item._active = true;
        item.SendMessage("OnClick");
        Engine.Frame();
        Assert.Equal("Stage_Loading", Application.loadedLevelName);
        Assert.Equal("Stage_2_05", PlayerEntity.Instance.NextStageName);

        // The end-of-stage button goes through loading back to the stage select.
        var end = Make<LoadNextScene>("Button_stage_select");
        // EndOfStage is stored as StageSelect, with the scene name "01_stage_select".
        end._targetScene = TargetScene.EndOfStage;
        Application.LoadLevel("Stage_5_06");
        end.SendMessage("OnClick");
        Engine.Frame();
        Assert.Equal("Stage_Loading", Application.loadedLevelName);
        Assert.Equal(TargetScene.StageSelect, PlayerEntity.Instance.NextStage);
        Assert.Equal("01_stage_select", PlayerEntity.Instance.NextStageName);

        // Popup buttons.
        Assert.Equal("00_about", Press<Go_About_Scene>("OnPress", true));
        Assert.Equal("04_market_03_cash for GooglePlay", Press<Popup_Yes_GotoCashShop>("OnPress", true));
        Assert.Equal("04_market_04_gold", Press<Popup_Yes_GotoPointShop>("OnPress", true));
        Assert.Equal("03_status", Press<PopUp_First5Death>());
        // After the first-five-deaths popup the total credits read 15000.
        Assert.Equal(15000u, GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.GetTotalCredits());
        // A stage is loaded again before each following popup, so each starts from a stage scene.
        Application.LoadLevel("Stage_1_01");
        Assert.Equal("03_status", Press<PopUp_FirstCoin15000_Get>());
        Application.LoadLevel("Stage_1_01");
        Assert.Equal("03_status", Press<PopUp_FirstGoldFifty_Get>());

        // The logo scene loads build index 1 after a second; the intro mutes the music until MainGo.
        Make<loding>("loding");
        // Nothing has loaded after 0.9 s; by 1.1 s build index 1 is loaded.
        Engine.Run(0.9f);
        Assert.NotEqual(1, Application.loadedLevel);
        Engine.Run(0.2f);
        Assert.Equal(1, Application.loadedLevel);
        // The source must be named "@[BGM]" for the intro to mute it on its first frame; MainGo
        // restores the volume to 1 and loads the main scene.
        AudioSource bgm = Make<AudioSource>("@[BGM]");
        var intro = Make<maingo>("maingo");
        Engine.Frame();
        Assert.Equal(0f, bgm.volume);
        intro.SendMessage("MainGo");
        Assert.Equal(1f, bgm.volume);
        Assert.Equal("00_main", Application.loadedLevelName);
    }

    [Fact]
    public void Each_stage_leads_to_the_next_by_the_names_of_the_table_and_the_scene_list()
    {
        var stages = GameDataInstance<GameStageDataTask, GameStageData>.Instance;
        // All five groups of six stages are covered. Each scene name must survive parsing into
        // TargetScene and back through TargetSceneHelper. The expected next name is stage + 1 in
        // the same group, or the first stage of the next group after stage 6 (for example 2-6
        // leads to 3-1), and after 5-6 it is the group-1 stage select.
        for (uint group = 1; group <= 5; group++)
            for (uint stage = 1; stage <= 6; stage++)
            {
                string scene = stages.GetStage(group, stage).sceneName;
                Assert.Equal(scene, TargetSceneHelper.ToString((TargetScene)System.Enum.Parse(typeof(TargetScene), scene)));
                Application.LoadLevel(scene);
                PlayerEntity.Instance.CurrentGroupNo = group;
                PlayerEntity.Instance.CurrentStageNo = stage;
                PlayerEntity.PrepareNextStage();
                string next = stage < 6 ? stages.GetStage(group, stage + 1).sceneName
                    : group < 5 ? stages.GetStage(group + 1, 1u).sceneName : "01_stage_select_Group_01";
                Assert.Equal(next, PlayerEntity.Instance.NextStageName);
            }
    }

    [Theory]
    [InlineData("Stage_4_03", 0, "Stage_4_03", true)]
    [InlineData("Stage_4_03", 1, "Stage_Loading", false)]
    [InlineData("Stage_5_06", 0, "00_about", false)]
    public void GoNextStage_offers_the_store_once_after_x03_and_the_about_after_5_06(string stage, int storeVisited, string loaded, bool storeShown)
    {
        // Store not visited after x-03: the scene stays and the store window shows. Store visited:
        // loading. After 5-06: the about scene instead.
        Application.LoadLevel(stage);
        PlayerPrefs.SetInt("FirstPlayStore", storeVisited);
        var window = new GameObject("Window");
        // The window is put under an object named popup_PlayStore_Go and hidden, so its active
        // state shows whether Next offered the store.
        window.transform.parent = new GameObject("popup_PlayStore_Go").transform;
        window.SetActive(false);
        var next = Make<GoNextStage>("Button_Next");
        Engine.Frame();
        next.SendMessage("OnClick");
        Assert.Equal(loaded, Application.loadedLevelName);
        Assert.Equal(storeShown, window.activeSelf);
    }

    [Theory]
    [InlineData(TargetScene.Group03, "01_stage_select_Group_01", 3u)]
    [InlineData(TargetScene.MarketGold, "04_market_04_gold", 1u)]
    [InlineData(TargetScene.None, "", 1u)]
    public void NextSceneDirect_opens_a_group_through_the_stage_select_cache(TargetScene target, string loaded, uint group)
    {
        // Group03 loads the group-1 select scene and sets the cache group to 3. MarketGold loads
        // the gold market and leaves group 1. None leaves the loaded name empty and the group at
        // 1.
        var button = Make<NextSceneDirect>("Button");
        button._nextStageName = target;
        Engine.Frame();
        button.SendMessage("OnClick");
        Assert.Equal(loaded, Application.loadedLevelName);
        Assert.Equal(group, StageSelectCache.CurrentGroupNo);
    }
}
