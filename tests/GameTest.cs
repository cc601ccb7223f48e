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
}
