/*
 * Checks how a stage start prepares PlayerEntity. Leftovers of the previous run are reset, and the
 * limit time, stamina and speed bonuses come from the stage and the levelled items. The map tip
 * holds the game time until it is closed. A theory checks MoveSpeed for each skin, shoes level and
 * status over a one-second frame. A last fact checks that the mummy starts with the paper.
 */
using UnityEngine;
using Xunit;

public class StageStartTests : GameTest
{

    /// <summary>
    /// Item levels are raised by calling LevelUp the given number of times.
    /// </summary>
    static void Level(GamePurchaseDataTask.ItemType item, int times)
    {
        for (int i = 0; i < times; i++)
            Purchase.LevelUp(item);
    }

    [Fact]
    public void Job2_StageStart_sets_up_the_run_from_the_stage_and_the_items()
    {
        Purchase.SetHaveDiaper(true);
        Level(GamePurchaseDataTask.ItemType.Belt, 2);
        Level(GamePurchaseDataTask.ItemType.Necktie, 2);
        Level(GamePurchaseDataTask.ItemType.Shoes, 3);
        // What the last run (stage 1-2) left, and stage 1-3 chosen on the stage select.
        PlayerEntity entity = PlayerEntity.Instance;
        entity.CrashCount = 2;
        entity.HaveToiletPaper = true;
        entity.IsGameOver = true;
        entity.GameTime = 30f;
        entity.CurrentStageNo = 2;
        StageScene.Build();
        Application.LoadLevel("Stage_1_03");
        // Both the updater and the map tip are given stage 3 to match the loaded Stage_1_03 scene.
        StageScene.PlayerUpdater._stageNo = StageScene.MapTip.stageNo = 3;
        Engine.Frame();

        Assert.Equal(0u, entity.CrashCount);
        Assert.False(entity.HaveToiletPaper);
        Assert.False(entity.IsGameOver);
        Assert.Equal(1u, entity.TotalCoinCount);
        Assert.Equal(3u, entity.CurrentStageNo);
        // Stage 1-3: 64 s, + 50 s for the diaper, + 5 s a belt level; stamina 3 + a necktie level;
        // the shoes' third row of speed bonuses.
        Assert.Equal(124f, entity.MaxLimitTime);
        Assert.Equal(38f, entity.ObjectiveTime);
        Assert.Equal(5f, entity.MaxStamina);
        Assert.Equal(5f, entity.CurrentStamina);
        Assert.Equal(new[] { 0.3f, 0.5f, 0.6f }, new[] { entity.SpeedAdditiveCritical, entity.SpeedAdditiveRunning, entity.SpeedAdditiveNormal });
        Assert.Equal("1-3", StageScene.StageNoLabel.text);

        // The map tip shows the stage's limit with the belts and holds the time until closed.
        Assert.Equal("74", StageScene.MapTip.LimitTime.text);
        Assert.True(StageScene.MapTip.first.activeSelf);
        Assert.False(StageScene.MapTip.first_MapTip_icon.activeSelf);
        float started = entity.GameTime;
        // Ten frames with the tip open leave GameTime unchanged and the player idle.
        Engine.Frames(10);
        Assert.Equal(started, entity.GameTime);
        Assert.Equal("StateIdleA", StageScene.StateOf(StageScene.PlayerMove));

        StageScene.MapTip.SendMessage("Close");
        Engine.Frames(3);
        Assert.False(StageScene.MapTip.first.activeSelf);
        Assert.True(StageScene.MapTip.first_MapTip_icon.activeSelf);
        // Three frames after closing, GameTime has advanced by 0.1.
        Assert.Equal(started + 0.1f, entity.GameTime, 3);
    }

    // MoveSpeed is the distance of one frame (here one second long) for each status and skin.
    [Theory]
    [InlineData(SkinTypes.Normal, 1, PlayerStatus.Normal, 1.4f)]
    [InlineData(SkinTypes.Santa, 1, PlayerStatus.Normal, 2.8f)]
    [InlineData(SkinTypes.Normal, 3, PlayerStatus.Critical, 0.8f)]
    [InlineData(SkinTypes.Yoga, 3, PlayerStatus.Critical, 1.6f)]
    [InlineData(SkinTypes.Normal, 5, PlayerStatus.Running, 3.5f)]
    [InlineData(SkinTypes.Cat, 5, PlayerStatus.Running, 7f)]
    [InlineData(SkinTypes.Normal, 2, PlayerStatus.GodMode, 2.2f)]
    public void Speed_comes_from_the_shoes_table_the_status_and_the_skin(SkinTypes skin, int shoes, PlayerStatus status, float speed)
    {
        // Each perk skin doubles its Normal row for the same shoes and status: Santa 2.8 against
        // 1.4 when normal, Yoga 1.6 against 0.8 when critical, Cat 7 against 3.5 when running.
        Purchase.SetHaveSkin(skin, true);
        Level(GamePurchaseDataTask.ItemType.Shoes, shoes);
        // The player is set up for stage 1-1 directly, without building a scene.
        PlayerEntity.OnStageInitialize(1, 1);
        PlayerEntity.Instance.Status = status;
        Engine.Frame(1f);
        Assert.Equal(speed, PlayerEntity.Instance.MoveSpeed, 4);
    }

    [Fact]
    public void The_mummy_starts_the_stage_with_the_toilet_paper()
    {
        Purchase.SetHaveSkin(SkinTypes.Mummy, true);
        StageScene.Build();
        Engine.Frame();
        Assert.True(PlayerEntity.Instance.HaveToiletPaper);
        // With no diaper and no belts, the limit time here is 60 s.
        Assert.Equal(60f, PlayerEntity.Instance.MaxLimitTime);
    }
}
