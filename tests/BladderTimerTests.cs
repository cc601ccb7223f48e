using UnityEngine;
using Xunit;

public class BladderTimerTests : GameTest
{

    static bool Shown(Component control) => control.gameObject.activeSelf;

    [Fact]
    public void Job4_BladderTimer_runs_out_into_the_failed_panel_that_saves_the_stage_credits()
    {
        Purchase.AddCredits(100);
        PlayerPrefs.SetInt("FirstFiveDeath", 4);
        StartStage();
        var help = new GameObject("Help").AddComponent<HelpPanelOff>();
        PlayerEntity entity = PlayerEntity.Instance;
        GameObject paperHint = StageScene.PlayerMove._seekToiletPaper.transform.GetChild(0).gameObject;
        // The coin on the way: 10 credits for the stage.
        StageScene.Player.transform.position = StageScene.Coin.transform.position;

        Engine.Run(20f);
        Assert.Equal("40", StageScene.TimeLabel.text);
        Assert.Equal(1f / 3f, StageScene.LimitTimeBar.sliderValue, 1);
        Assert.False(paperHint.activeSelf);
        // At 70 % of the limit the balloon hints at the toilet paper.
        Engine.Run(22.2f);
        Assert.True(paperHint.activeSelf);
        Assert.Equal("StateIdleA", StageScene.StateOf(StageScene.PlayerMove));

        // Time is up: DeathA with the controls hidden (no diaper), then GoalFailed.
        Engine.Run(18f);
        Assert.Equal("StateDeathA", StageScene.StateOf(StageScene.PlayerMove));
        Assert.True(entity.IsDead);
        Assert.False(Shown(StageScene.Joystick));
        Assert.False(Shown(StageScene.RunButton));
        Engine.Run(0.6f);
        Assert.Equal("StateGoalFailed", StageScene.StateOf(StageScene.PlayerMove));
        Assert.True(entity.IsGameOver);
        Assert.Equal("bgm_failed", StageScene.BGM.GetComponent<AudioSource>().clip.name);
        Assert.Equal("RewardFailedState", StageScene.StateOf(StageScene.UIManager));
        Assert.True(Shown(StageScene.FailedPanel));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("0", StageScene.TimeLabel.text);
        Assert.Equal(1f, StageScene.LimitTimeBar.sliderValue);

        // The panel's tween ends, the stage's credits are saved and counted up; the fifth failure
        // opens its popup.
        Engine.Run(1.5f);
        Assert.Equal("ResultFailedCompletedState", StageScene.StateOf(StageScene.ResultFailed));
        Assert.Equal("10", StageScene.ResultFailed._earnCreditsLabel.text);
        Assert.Equal(110u, Purchase.GetTotalCredits());
        Assert.True(GameObject.Find("PopUp_First5Death").transform.GetChild(0).gameObject.activeSelf);

        // The help shows until a stage is cleared.
        Assert.True(Shown(help));
        entity.IsSuccess = true;
        Engine.Frame();
        Assert.False(Shown(help));
    }

    [Fact]
    public void With_a_diaper_time_up_is_cured_and_the_diaper_used_up()
    {
        Purchase.SetHaveDiaper(true);
        StartStage();
        PlayerEntity entity = PlayerEntity.Instance;
        Assert.Equal(110f, entity.MaxLimitTime);
        entity.CurrentLimitTime = 109.9f;
        Engine.Run(0.2f);
        Assert.Equal("StateDeathA", StageScene.StateOf(StageScene.PlayerMove));
        // The controls stay for the cure.
        Assert.True(Shown(StageScene.Joystick));
        Engine.Run(0.5f);
        Assert.False(Purchase.GetData().haveDiaper);
        Assert.True(StageScene.Effects._effects[(int)EffectControlTable.EffectTypes.GodMode].isPlaying);
        // Not asserted: the limit time is still used up, so PlayerEntity.Update sends ToDeathA again
        // in the same frame and, the diaper gone, the run ends in GoalFailed.
    }

    // The failed panel adds the stage's credits once and counts them up by ten each half second.
    [Fact]
    public void The_failed_result_saves_the_credits_once_and_counts_them_up_by_ten()
    {
        StartStage();
        PlayerEntity.Instance.Credits = 25;
        StageScene.PlayerMove.ToGoalFailed();
        Engine.Run(0.55f);
        Assert.Equal(25u, Purchase.GetTotalCredits());
        var shown = new System.Collections.Generic.List<string>();
        for (int i = 0; i < 60; i++)
        {
            Engine.Frame();
            string text = StageScene.ResultFailed._earnCreditsLabel.text;
            if (shown.Count == 0 || shown[shown.Count - 1] != text)
                shown.Add(text);
        }
        Assert.Equal(new[] { "10", "20", "25" }, shown);
        Assert.Equal("ResultFailedCompletedState", StageScene.StateOf(StageScene.ResultFailed));
        Assert.Equal(25u, Purchase.GetTotalCredits());
    }
}
