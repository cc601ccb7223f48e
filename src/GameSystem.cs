/*
 * Shared game constants for movement speeds and the reward scene name; TimeScale is the one
 * writable value.
 */
using UnityEngine;

public class GameSystem
{
    public static float TimeScale = 1f;
    public const float RunSpeed = 2f;
    public const float WalkSpeed = 1f;
    public const float CriticalSpeed = 0.5f;
    public const string RewardSceneName = "05_reward";
}
