/*
 * Walks the stage UI manager through its states: the start screen, the paper hunt, pause and
 * resume, then the toilet hunt and the success result. Each state is read by name through
 * StageScene.StateOf.
 */
using UnityEngine;
using Xunit;

public class StageScreenTests : GameTest
{
    static string Screen => StageScene.StateOf(StageScene.UIManager);

    [Fact]
    public void Job10_StageScreenFlow_goes_from_start_to_success_and_pauses()
    {
        StageScene.Build();
        // A child of the joystick, so the test can check that pausing hides it and resuming shows
        // it again.
        GameObject thumb = new GameObject("Thumb");
        thumb.transform.parent = StageScene.Joystick.transform;
        Engine.Frame();
        // The map tip holds the game time while open, as StageStartTests shows, so it is closed
        // before the start screen is timed.
        StageScene.MapTip.SendMessage("Close");
        PlayerEntity player = PlayerEntity.Instance;

        // Five seconds of start, then the hunt for the paper.
        Assert.Equal("GUIStartState", Screen);
        Engine.Run(4.5f);
        Assert.Equal("GUIStartState", Screen);
        // The start screen ends somewhere between 4.5 s and 5.1 s after the tip closes.
        Engine.Run(0.6f);
        Assert.Equal("GUIFindToiletPaperState", Screen);

        // Pause stops the time and hides the controls; resume brings them back.
        StageScene.PauseButton.SendMessage("OnClick");
        Assert.True(StageScene.PausePanel.gameObject.activeSelf);
        Assert.True(player.IsPause);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(thumb.activeSelf || StageScene.RunButton.gameObject.activeSelf);
        float time = player.GameTime;
        // With timeScale at 0, a whole second of running leaves GameTime unchanged.
        Engine.Run(1f);
        Assert.Equal(time, player.GameTime);
        StageScene.ResumeButton.SendMessage("OnClick");
        Assert.False(StageScene.PausePanel.gameObject.activeSelf);
        Assert.False(player.IsPause);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(thumb.activeSelf && StageScene.RunButton.gameObject.activeSelf);

        // Touching the paper moves the screen on to the toilet hunt, and touching the goal moves
        // it to the success reward.
        Touch(StageScene.ToiletPaper);
        Assert.Equal("GUIFindToiletState", Screen);
        Touch(StageScene.Goal);
        Assert.Equal("RewardSuccessState", Screen);
        Assert.True(StageScene.SuccessPanel.gameObject.activeSelf);
        Assert.False(StageScene.FailedPanel.gameObject.activeSelf);
    }
}
