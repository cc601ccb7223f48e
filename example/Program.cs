/*
 * Drives the built Stage_1_01 scene frame by frame with simulated touches and prints whatever the
 * game's state shows as it changes. Main builds the scene and plays one frame so its objects
 * start. It reports the stage tip and closes it. Then, each frame, it aims the joystick finger at
 * the toilet paper or, once the paper is held, at the goal, sometimes adds the run button,
 * advances a frame and reports changed values. After success, game over or the frame cap, it
 * releases the touches, runs one more second, prints the result panel and saved data, and presses
 * Next. Watch and Say share _last and stamp every line with the player's game time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: Stage_1_01 played as the engine would, a finger dragging the stick towards the toilet
/// paper and on to the toilet (a second one holding the run button part of the way), printing what
/// the game's own state shows as it changes.
/// </summary>
public static class Program
{
    /// <summary>
    /// Last value seen per Watch key, kept for the whole run, so the starting values are stored
    /// without being printed.
    /// </summary>
    static readonly Dictionary<string, object> _last = new Dictionary<string, object>();

    public static void Main()
    {
        StageScene.Build();
        Engine.Frame();
        PlayerEntity player = PlayerEntity.Instance;
        Say(player, "stage {0}: the tip shows a limit of {1} s (time scale {2}); {3} coin on the map; screen: {4}",
            StageScene.StageNoLabel.text, StageScene.MapTip.LimitTime.text, Time.timeScale, player.TotalCoinCount, StageScene.StateOf(StageScene.UIManager));
        StageScene.MapTip.SendMessage("Close");

        Transform me = StageScene.Player.transform;
        bool tired = false;
        // 60 * 30 caps the walk at 1800 frames, which at 60 frames a second is 30 seconds; the
        // loop also stops the frame the player succeeds or the game is over.
        for (int frame = 0; frame < 60 * 30 && !player.IsSuccess && !player.IsGameOver; frame++)
        {
            // The target flips once HaveToiletPaper turns true, so the same loop walks to the
            // paper first and to the toilet after.
            Vector3 to = (player.HaveToiletPaper ? StageScene.Goal : StageScene.ToiletPaper).transform.position - me.position;
            // Only x and y of the offset count; the drag is a fixed 60-pixel push from the stick's
            // centre, e.g. a target straight to the right gives (60, 0).
            Vector2 drag = ((Vector2)to).normalized * 60f;
            // Finger 0 is Began on frame 0 only and Moved afterwards, so the stick sees one
            // unbroken drag.
            var stick = new Touch { fingerId = 0, position = StageScene.ScreenPoint(StageScene.Joystick, drag.x, drag.y), phase = frame == 0 ? TouchPhase.Began : TouchPhase.Moved };
            // Runs from the paper on, until half the stamina is spent.
            tired |= player.CurrentStamina <= 1.5f;
            // tired latches through |=, so once stamina has dropped to 1.5 or below the run finger
            // is never put down again, even if stamina refills.
            if (player.HaveToiletPaper && !tired)
                Input.SetTouches(stick, new Touch { fingerId = 1, position = StageScene.ScreenPoint(StageScene.RunButton), phase = TouchPhase.Stationary });
            else
                Input.SetTouches(stick);
            Engine.Frame();

            Watch(player, "screen", StageScene.StateOf(StageScene.UIManager), "screen: {0}");
            Watch(player, "coins", player.EarnCoinCount, "coin picked up: {0}/{1}, stage credits {2}", player.TotalCoinCount, player.Credits);
            Watch(player, "paper", player.HaveToiletPaper, "has the toilet paper: {0}");
            Watch(player, "run", player.IsRunning, "running: {0}, stamina {1:F1}/{2}", player.CurrentStamina, player.MaxStamina);
            Watch(player, "crashes", player.CrashCount, "crash with the enemy: {0} so far");
            // The first crash opens its tip and stops the time until the tip's button is pressed.
            GameObject tip = GameObject.Find("PopUp_Fisrst_Crash_tip");
            // The tip counts as shown only while time is stopped, the popup exists and its first
            // child, the Close script's object, is active.
            if (Time.timeScale == 0f && tip != null && tip.transform.GetChild(0).gameObject.activeSelf)
            {
                Say(player, "first-crash tip shown, game paused; closing it");
                tip.transform.GetChild(0).SendMessage("OnPress");
            }
        }

        // No fingers from here on, so the closing second runs with every control released.
        Input.SetTouches();
        // Gives the result panel time to play its 0.5 s scale tween and move on before its labels
        // are read.
        Engine.Run(1f);
        Watch(player, "screen", StageScene.StateOf(StageScene.UIManager), "screen: {0}");
        ResultSuccess result = StageScene.ResultSuccess;
        bool[] stars = result.EarnStars;
        GamePurchaseDataTask purse = GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance;
        Say(player, "result ({0}): clear time {1} (objective {2} s), coins {3}, crashes {4} (at most)",
            StageScene.StateOf(result), result._clearTimeLabel.text, player.ObjectiveTime, result._earnCoinCountLabel.text, result._crashCountLabel.text);
        Say(player, "stars: time {0}, coins {1}, crashes {2} ({3}); score {4} = stage credits {5} + {6} stars x bonus + clear bonus {7}",
            Star(stars[0]), Star(stars[1]), Star(stars[2]), result.transform.FindChild("Label StarBonus").GetComponent<UILabel>().text,
            result._totalCreditsLabel.text, player.Credits, stars.Count(s => s), StageEntity.ClearBonus);
        // Group 1 stage 2 is the one after this stage (1, 1); its saved cleared flag is printed as
        // whether it is open.
        GameStageData next = GameDataInstance<GameStageDataTask, GameStageData>.Instance.GetStage(1, 2);
        Say(player, "saved: {0} credits, {1} tissues, best time {2}; next stage {3} open: {4}, group 1 cleared {5}",
            purse.GetTotalCredits(), purse.GetTotalTissues(),
            GameUtil.MillisecondsToMinSeconds(GameDataInstance<GameStageDataTask, GameStageData>.Instance.GetStage(1, 1).bestTime),
            player.NextStageName, next.cleared, GameDataInstance<GameGroupDataTask, GameGroupData>.Instance.GetGroup(1).clearedStageCount);
        StageScene.NextButton.SendMessage("OnClick");
        Say(player, "Next pressed: loading scene \"{0}\"", Application.loadedLevelName);
    }

    static string Star(bool earned) => earned ? "*" : "-";

    // Says the value and the extra arguments when the value changes; the first sight only records it.
    static void Watch(PlayerEntity player, string key, object value, string format, params object[] args)
    {
        bool seen = _last.TryGetValue(key, out object last);
        _last[key] = value;
        // Equals compares the boxed values, so an int or bool that stays the same prints nothing;
        // the new value becomes argument {0}, ahead of the extra arguments.
        if (seen && !Equals(last, value))
            Say(player, format, new object[] { value }.Concat(args).ToArray());
    }

    /// <summary>
    /// The game time is right-aligned in five characters with two decimals, e.g. 3.5 prints as "[
    /// 3.50 s]".
    /// </summary>
    static void Say(PlayerEntity player, string format, params object[] args) =>
        Console.WriteLine("[{0,5:F2} s] {1}", player.GameTime, string.Format(format, args));
}
