/*
 * Tests touching the goal and the success result. Without the toilet paper, only a popup opens.
 * With the paper, the goal leads to the success state, music and a result panel that scores stars,
 * credits and a first-perfect tissue. The run is then saved: best time, stars, completion, the
 * next stage opened and the group's cleared count. Label scripts attached to the panel show the
 * same saved values. Clear sets up stage numbers and player counts, touches the goal and plays the
 * panel for one second, so each theory row only varies its inputs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GoalTests : GameTest
{

    /// <summary>
    /// A new child object under parent, carrying a T.
    /// </summary>
    static T Add<T>(string name, Transform parent) where T : Component
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        return go.AddComponent<T>();
    }

    // A label with the script that fills it.
    static UILabel Label<T>(string name, Transform parent) where T : Component
    {
        // The label and its filling script share one object.
        UILabel label = Add<UILabel>(name, parent);
        label.gameObject.AddComponent<T>();
        return label;
    }

    /// <summary>
    /// Turns flags into letters, so (true, false, true) gives "TFT".
    /// </summary>
    static string Flags(params bool[] flags) => string.Concat(flags.Select(f => f ? "T" : "F"));

    // Stage group-stage started, the clock at clearTime with the paper in hand and the counts given,
    // then the goal touched and the result panel played to its end.
    static ResultSuccess Clear(int group, int stage, float clearTime, uint coins = 1, uint totalCoins = 1, uint crashes = 0)
    {
        // The map tip and the player updater get the same group and stage before the frame that
        // starts the stage.
        StageScene.MapTip.groupNo = StageScene.PlayerUpdater._groupNo = group;
        StageScene.MapTip.stageNo = StageScene.PlayerUpdater._stageNo = stage;
        Engine.Frame();
        StageScene.MapTip.SendMessage("Close");
        PlayerEntity player = PlayerEntity.Instance;
        // Holding the paper makes the goal touch a success rather than the no-paper popup.
        player.HaveToiletPaper = true;
        player.GameTime = clearTime;
        player.EarnCoinCount = coins;
        player.TotalCoinCount = totalCoins;
        player.CrashCount = crashes;
        Touch(StageScene.Goal);
        // One second plays the result panel to its completed state, as the first test checks.
        Engine.Run(1f);
        return StageScene.ResultSuccess;
    }

    [Fact]
    public void Job9_GoalAndSuccess_with_paper_shows_and_saves_the_result()
    {
        StageScene.Build();
        Transform panel = StageScene.SuccessPanel.transform;
        UILabel starBonus = Label<PlayerSucessStarBonusScore>("Label MissionBonus", panel);
        // The bonus script writes into its own label.
        starBonus.GetComponent<PlayerSucessStarBonusScore>()._score = starBonus;
        var stageEntity = Add<UpdateStageEntity>("Stage Entity", panel);
        stageEntity._bestTimeLabel = Add<UILabel>("Label BestTime", panel);
        stageEntity._clearTimeLabel = Add<UILabel>("Label ClearTime", panel);
        stageEntity._starSprites = Enumerable.Range(1, 3).Select(i => Add<UISlicedSprite>("stage_star_0" + i, panel)).ToArray();
        UILabel earnCredits = Label<UpdateEarnCredits>("Label EarnCredits", panel);
        UILabel earnCoins = Label<UpdateEarnCoin>("Label EarnCoins", panel);
        UILabel successCredits = Label<UpdateCreditsSuccess>("Label Credits", panel);
        UILabel totalCredits = Label<UpdateTotalCredits>("Label TotalCredits", panel);
        // The HUD credits label sits under the UI manager, not the panel.
        UILabel hudCredits = Label<UpdateCredits>("Label HUD Credits", StageScene.UIManager.transform);
        Engine.Frame();
        StageScene.MapTip.SendMessage("Close");
        PlayerEntity player = PlayerEntity.Instance;

        // Without the paper the toilet only opens its popup.
        Touch(StageScene.Goal);
        Assert.True(GameObject.Find("PopUp_NotHaveTissue_for_Goal").transform.GetChild(0).gameObject.activeSelf);
        Assert.False(player.IsSuccess);
        Assert.False(StageScene.SuccessPanel.gameObject.activeSelf);

        // The coin gives 10 credits, shown on the HUD at once.
        Touch(StageScene.Coin);
        Assert.Equal("10", hudCredits.text);
        Touch(StageScene.ToiletPaper);
        // Five seconds of play give a clear time between 5 and 6 s, shown as "0:05".
        Engine.Run(5f);
        Touch(StageScene.Goal);
        Assert.Equal("StateGoalSuccess", StageScene.StateOf(StageScene.PlayerMove));
        Assert.Equal("RewardSuccessState", StageScene.StateOf(StageScene.UIManager));
        Assert.True(StageScene.SuccessPanel.gameObject.activeSelf);
        Assert.Equal("bgm_success", StageScene.BGM.GetComponent<AudioSource>().clip.name);
        Engine.Run(1f);

        ResultSuccess result = StageScene.ResultSuccess;
        Assert.Equal("ResultSuccessCompletedState", StageScene.StateOf(result));
        float clearTime = player.FinalClearTime;
        Assert.InRange(clearTime, 5f, 6f);
        Assert.Equal("0:05", result._clearTimeLabel.text);
        Assert.Equal("1/1", result._earnCoinCountLabel.text);
        // No crashes out of the stage's allowance of 3.
        Assert.Equal("0/3", result._crashCountLabel.text);
        // The built panel's own star bonus label shows 100 per star, while the added mission label
        // shows the 300 for three stars.
        Assert.Equal("Mission Bonus+100", panel.FindChild("Label StarBonus").GetComponent<UILabel>().text);
        Assert.Equal(new[] { true, true, true }, result.EarnStars);
        Assert.Equal(new[] { "reward_star_01", "reward_star_02", "reward_star_03" }, result._starSprites.Select(s => s.spriteName));
        Assert.True(result._starParticle.All(p => p.activeSelf));
        Assert.True(result.PerfectClear_Sprite.gameObject.activeSelf && result.PerfectClear_Sprite_For_Gold.gameObject.activeSelf);
        Assert.False(result.MissionClear_Sprite.gameObject.activeSelf);
        // Stage credits 10 + 3 stars x bonus 100 + clear bonus 1000; the first perfect adds a tissue.
        Assert.Equal("1310", result._totalCreditsLabel.text);
        Assert.Equal(1310u, Purchase.GetTotalCredits());
        // The first perfect clear adds one tissue.
        Assert.Equal(1u, Purchase.GetTotalTissues());
        Assert.False(StageScene.Joystick.gameObject.activeSelf || StageScene.RunButton.gameObject.activeSelf);

        // Saved: the best time, all three stars, completion, stage 1-2 opened and group 1's
        // cleared count of 1.
        GameStageData stage = Stages.GetStage(1, 1);
        Assert.Equal(clearTime, stage.bestTime);
        Assert.True(stage.star1 && stage.star2 && stage.star3 && Stages.GetCompleted(1, 1));
        Assert.True(Stages.GetStage(1, 2).cleared);
        Assert.Equal(1u, GameDataInstance<GameGroupDataTask, GameGroupData>.Instance.GetGroup(1).clearedStageCount);

        Assert.Equal("Mission Bonus+300", starBonus.text);
        Assert.Equal("0:05", stageEntity._bestTimeLabel.text);
        Assert.Equal("0:05", stageEntity._clearTimeLabel.text);
        Assert.All(stageEntity._starSprites, s => Assert.Equal("reward_star", s.spriteName));
        Assert.Equal("10", earnCredits.text);
        Assert.Equal("1/1", earnCoins.text);
        Assert.Equal("10", successCredits.text);
        // Built with {0:N0}, so the separator in 1310 follows the current culture.
        Assert.Equal(string.Format("{0:N0}", 1310), totalCredits.text);
    }

    // Stage 1-1: objective time 36 s (strictly under), coin ratio 50% (at least), 3 crashes (at most).
    [Theory]
    [InlineData(35.9f, 1u, 2u, 3u, false, "TTT", 1u)]
    [InlineData(35.9f, 1u, 1u, 0u, true, "TTT", 0u)]
    [InlineData(36f, 1u, 1u, 0u, false, "FTT", 0u)]
    [InlineData(10f, 1u, 3u, 0u, false, "TFT", 0u)]
    [InlineData(10f, 1u, 1u, 4u, false, "TTF", 0u)]
    public void ResultSuccess_earns_stars_and_the_first_perfect_tissue(float clearTime, uint coins, uint totalCoins, uint crashes, bool starredBefore, string stars, uint tissues)
    {
        // Stars saved earlier make this clear not the first perfect one, so the tissue count stays
        // 0.
        if (starredBefore)
        {
            Stages.SetStar1(1, 1, true);
            Stages.SetStar2(1, 1, true);
            Stages.SetStar3(1, 1, true);
        }
        StageScene.Build();
        ResultSuccess result = Clear(1, 1, clearTime, coins, totalCoins, crashes);

        // Worked rows: 35.9 s is under 36, 1 of 2 coins is 50 % and 3 crashes is at most 3, giving
        // TTT; 36 s gives F first, 1 of 3 coins (33 %) gives F second, and 4 crashes gives F
        // third.
        Assert.Equal(stars, Flags(result.EarnStars));
        Assert.Equal(tissues, Purchase.GetTotalTissues());
        Assert.Equal(stars != "TTT", result.MissionClear_Sprite.gameObject.activeSelf);
        // Credits start at 0 and no coin is touched, so each star adds 100 on top of 1000: "FTT"
        // gives 1200.
        uint score = 100u * (uint)stars.Count(s => s == 'T') + 1000u;
        Assert.Equal(score, Purchase.GetTotalCredits());
        GameStageData saved = Stages.GetStage(1, 1);
        // Stars saved before stay set, while a first clear saves exactly the stars earned.
        Assert.Equal(starredBefore ? "TTT" : stars, Flags(saved.star1, saved.star2, saved.star3));
    }

    [Theory]
    [InlineData(0f, 20f, 20f)]
    [InlineData(10f, 20f, 10f)]
    [InlineData(30f, 20f, 20f)]
    public void ResultSuccess_keeps_the_best_time_with_0_as_none_yet(float best, float clearTime, float saved)
    {
        // A best of 0 counts as none, so 20 is saved; 10 beats 20 and stays; 30 is replaced by 20.
        Stages.SetBestTime(1, 1, best);
        StageScene.Build();
        Clear(1, 1, clearTime);
        Assert.Equal(saved, Stages.GetStage(1, 1).bestTime);
    }

    [Theory]
    [InlineData(1, 3, 0u, 1, 4, 3u)]
    [InlineData(1, 6, 0u, 2, 1, 6u)]
    [InlineData(2, 2, 4u, 2, 3, 4u)]
    [InlineData(5, 6, 0u, 0, 0, 6u)]
    public void ResultSuccess_opens_the_next_stage_and_counts_the_group(int group, int stage, uint clearedBefore, int nextGroup, int nextStage, uint clearedAfter)
    {
        var groups = GameDataInstance<GameGroupDataTask, GameGroupData>.Instance;
        groups.SetClearedStageCount(group, clearedBefore);
        // The number of opened stages before the clear.
        int open = Stages.GetTotalStages().Count(s => s.cleared);
        StageScene.Build();
        Clear(group, stage, 20f);

        Assert.True(Stages.GetCompleted((uint)group, (uint)stage));
        // One more stage is opened only when a next stage exists; after 5-6 there is none.
        Assert.Equal(open + (nextGroup > 0 ? 1 : 0), Stages.GetTotalStages().Count(s => s.cleared));
        if (nextGroup > 0)
            Assert.True(Stages.GetStage(nextGroup, nextStage).cleared);
        // In each row the count after is the larger of the count before and the stage number: 1-3
        // gives 3, and 2-2 keeps 4.
        Assert.Equal(clearedAfter, groups.GetGroup(group).clearedStageCount);
    }

    [Fact]
    public void CalcEarnCoinRatio_is_the_rounded_percentage_of_coins_picked()
    {
        PlayerEntity player = PlayerEntity.Instance;
        player.TotalCoinCount = 3;
        player.EarnCoinCount = 2;
        // 2 of 3 coins is 66.7 %, rounded to 67; 1 of 3 is 33.3 %, rounded to 33.
        Assert.Equal(67u, player.CalcEarnCoinRatio());
        player.EarnCoinCount = 1;
        Assert.Equal(33u, player.CalcEarnCoinRatio());
        player.EarnCoinCount = 3;
        Assert.Equal(100u, player.CalcEarnCoinRatio());
    }
}
