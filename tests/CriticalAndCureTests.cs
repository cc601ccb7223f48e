/*
 * Tests the player's critical state. Running until the stamina is spent leads to ImpactB, critical
 * music and the stomach wheel replacing the run button. Ten east-west rubs inside one touch cure
 * it. A bad drink while critical is DeathB, which only a diaper survives. Touches are faked with
 * Input.SetTouches before each Engine frame, and progress is read as the name of the player's
 * movement state.
 */
using UnityEngine;
using Xunit;

public class CriticalAndCureTests : GameTest
{
    /// <summary>
    /// The current state's class name, such as "StateIdleB".
    /// </summary>
    static string PlayerState => StageScene.StateOf(StageScene.PlayerMove);

    static Touch Finger(int id, Vector2 at, TouchPhase phase) => new Touch { fingerId = id, position = at, phase = phase };

    // East-west rubs on the stomach wheel, one frame each way, in a touch that began before.
    static void Rub(int times, float dx = 20f, float dy = 0f)
    {
        // Each pass offsets the finger from the wheel's centre by plus or minus (dx, dy); with the
        // defaults, one rub is +20 then -20 on x over two frames, while dx 0 and dy 20 gives
        // north-south rubs.
        Vector2 centre = StageScene.ScreenPoint(StageScene.StomachWheel);
        for (int i = 0; i < times * 2; i++)
        {
            // Even passes go to the positive side and odd passes to the negative side, so every
            // rub swings both ways.
            float sign = i % 2 == 0 ? 1f : -1f;
            Input.SetTouches(Finger(0, centre + new Vector2(dx * sign, dy * sign), TouchPhase.Moved));
            Engine.Frame();
        }
    }

    /// <summary>
    /// Sets one finger at the wheel's centre in the given phase and plays one frame, to begin or
    /// end a touch.
    /// </summary>
    static void TouchWheel(TouchPhase phase)
    {
        Input.SetTouches(Finger(0, StageScene.ScreenPoint(StageScene.StomachWheel), phase));
        Engine.Frame();
    }

    [Fact]
    public void Job6_CriticalAndCure_worn_out_by_running_then_cured_by_ten_rubs()
    {
        StartStage();
        PlayerEntity entity = PlayerEntity.Instance;
        Transform player = StageScene.Player.transform;
        RightPivotChanger pivot = StageScene.PivotChanger;
        // The stick is held at (0, -60) from the joystick's centre; the walk that follows moves
        // the player down in y.
        Vector2 stick = StageScene.ScreenPoint(StageScene.Joystick, 0f, -60f);
        Vector2 run = StageScene.ScreenPoint(StageScene.RunButton);

        // Running until the stamina (3) is spent: ImpactB, critical, with its music and animation.
        Input.SetTouches(Finger(0, stick, TouchPhase.Began), Finger(1, run, TouchPhase.Began));
        Engine.Frame();
        Input.SetTouches(Finger(0, stick, TouchPhase.Moved), Finger(1, run, TouchPhase.Stationary));
        // Just past the stamina of 3 seconds of running.
        Engine.Run(3.1f);
        Assert.Equal("StateImpactB", PlayerState);
        Assert.True(entity.IsCritical);
        Assert.Equal(PlayerStatus.Critical, entity.Status);
        Assert.Equal("bgm_critical", StageScene.BGM.GetComponent<AudioSource>().clip.name);
        Assert.Equal("player@impact_B", StageScene.PlayerMove.PlayerAnim._frontSprites.GetCurAnim().name);

        // Then the slow critical walk, and the run button slides out for the stomach wheel.
        Engine.Run(1f);
        Assert.Equal("StateWalkB", PlayerState);
        float y = player.position.y;
        Engine.Run(1f);
        // The critical walk covers 0.4 to 0.5 units in one second, the slow pace being checked.
        Assert.InRange(y - player.position.y, 0.4f, 0.5f);
        Assert.Equal(pivot._hidePosition.position, StageScene.RunButton.transform.position);
        Assert.Equal(pivot._showPosition.position, StageScene.StomachWheel.transform.position);
        Assert.True(StageScene.StomachWheel.gameObject.activeSelf);
        Assert.True(pivot._bae_alret.activeSelf);
        // No touches at all, so the walk stops and IdleB follows.
        Input.SetTouches();
        Engine.Frame();
        Assert.Equal("StateIdleB", PlayerState);

        // Ten east-west rubs in one touch cure it: Cure, then normal again with the run button back.
        TouchWheel(TouchPhase.Began);
        // Nine rubs are one short: still IdleB, with the hand animation still prompting.
        Rub(9);
        Assert.Equal("StateIdleB", PlayerState);
        Assert.True(StageScene.StomachWheel._handSprite.IsAnimating());
        Rub(1);
        Assert.Equal("StateCure", PlayerState);
        Input.SetTouches();
        // Cure lasts under 0.6 s before IdleA.
        Engine.Run(0.6f);
        Assert.Equal("StateIdleA", PlayerState);
        Assert.False(entity.IsCritical);
        Assert.Equal("bgm_normal", StageScene.BGM.GetComponent<AudioSource>().clip.name);
        // A further second lets the run button and wheel slide back to their places.
        Engine.Run(1f);
        Assert.Equal(pivot._showPosition.position, StageScene.RunButton.transform.position);
        Assert.Equal(pivot._hidePosition.position, StageScene.StomachWheel.transform.position);
        Assert.True(StageScene.RunButton.gameObject.activeSelf && !StageScene.StomachWheel.gameObject.activeSelf);
        Assert.False(pivot._bae_alret.activeSelf);
    }

    // Only east-west rubs count, and only within one touch: lifting the finger starts over.
    [Fact]
    public void Rubs_count_east_west_within_one_touch()
    {
        StartStage();
        // ImpactB entered directly, and 1.5 s later the player is in IdleB with the wheel out.
        StageScene.PlayerMove.ToImpactB();
        Engine.Run(1.5f);
        TouchWheel(TouchPhase.Began);
        Rub(9);
        // Five north-south rubs on top of nine east-west ones would pass ten if they counted;
        // staying uncured shows they don't.
        Rub(5, 0f, 20f);
        TouchWheel(TouchPhase.Ended);
        // A new touch after the lift starts the count again, so nine more rubs still fall short.
        TouchWheel(TouchPhase.Began);
        Rub(9);
        Assert.Equal("StateIdleB", PlayerState);
        Assert.True(PlayerEntity.Instance.IsCritical);
    }

    // A bad drink while critical is DeathB: a diaper cures it (and is used up), else the stage fails.
    [Theory]
    [InlineData(false, "StateGoalFailed")]
    [InlineData(true, "StateIdleA")]
    public void A_bad_drink_while_critical_is_DeathB(bool diaper, string end)
    {
        // The same purchase data that the base class exposes as Purchase.
        var purse = GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance;
        purse.SetHaveDiaper(diaper);
        StartStage();
        StageScene.PlayerMove.ToImpactB();
        // 0.6 s takes ImpactB through to IdleB.
        Engine.Run(0.6f);
        Assert.Equal("StateIdleB", PlayerState);

        // A bad drink is built at the origin with a sprite child and a trigger of radius 0.3; the
        // frame after shows the player touching it.
        ItemModule drink = new GameObject("Item DrinkBad").AddComponent<ItemModule>();
        drink._itemType = ItemTypes.DrinkBad;
        new GameObject("sprite").AddComponent<PackedSprite>().transform.parent = drink.transform;
        SphereCollider trigger = drink.gameObject.AddComponent<SphereCollider>();
        trigger.radius = 0.3f;
        trigger.isTrigger = true;
        Engine.Frame();
        Assert.Equal("StateDeathB", PlayerState);
        // The controls stay only when a diaper will cure the death, as they do when the bladder
        // time runs out.
        Assert.Equal(diaper, StageScene.Joystick.gameObject.activeSelf);

        Engine.Run(1f);
        Assert.Equal(end, PlayerState);
        // Without a diaper it was never there, and with one it is used up, so both rows end
        // without it.
        Assert.False(purse.GetData().haveDiaper);
        Assert.Equal(!diaper, StageScene.FailedPanel.gameObject.activeSelf);
        Assert.Equal(!diaper, PlayerEntity.Instance.IsCritical);
    }
}
