using System;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: an empty scene, no saved data, a new PlayerEntity and the static caches
/// back to how a fresh start finds them.
/// </summary>
public abstract class GameTest
{
    protected static GameStageDataTask Stages => GameDataInstance<GameStageDataTask, GameStageData>.Instance;
    protected static GamePurchaseDataTask Purchase => GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance;

    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        typeof(PlayerEntity).GetField("sInstance", BindingFlags.NonPublic | BindingFlags.Static)
            .SetValue(null, Activator.CreateInstance(typeof(PlayerEntity), true));
        GameDataInstance<GameStageDataTask, GameStageData>.Instance.Init();
        StatusCache.Init();
        TStoreBillingHost.Reset();
        Gesture.ResetHost();
        SoundClick.Sound = true;
        BGMClick.BGM = true;
        GameSystem.TimeScale = 1f;
        StageSelectCache.CurrentGroupNo = 1;
    }

    protected static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    // Stage 1-1 as the scene holds it, its first frame played and the map tip closed.
    protected static void StartStage()
    {
        StageScene.Build();
        Engine.Frame();
        StageScene.MapTip.SendMessage("Close");
    }

    // The player moved onto the item, and a frame for the touch.
    protected static void Touch(GameObject item)
    {
        StageScene.Player.transform.position = item.transform.position;
        Engine.Frame();
    }
}
