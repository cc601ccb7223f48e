using UnityEngine;

/// <summary>
/// Reward state for a failed stage; it pauses game time on entry, so any timing here has to use
/// real time.
/// </summary>
public class RewardFailedState : RewardStateBase
{
    private const float LimitTime = 1.0f;

    private float _lastTime;
    private float _elapsedTime;
    private float _deltaTime;

    public RewardFailedState(StageUIManager selector)
        : base(selector)
    {
    }

    public override void Enter()
    {
        // Set before ShowFailed so the failed panel opens over a frozen game; something else has
        // to restore the scale.
        Time.timeScale = 0.0f;
        _lastTime = Time.realtimeSinceStartup;
        _selector.ShowFailed();
    }

    public override void Exit()
    {
    }

    public override void Update()
    {
        // Time.deltaTime is zero while timeScale is 0, so the clock is read from real time since
        // startup.
        float currentTime = Time.realtimeSinceStartup;
        _deltaTime = currentTime - _lastTime;

        // The real seconds that passed count down; once the countdown drops to zero or below, one
        // second is added back, giving a once-per-second beat.
        _elapsedTime -= _deltaTime;
        if (_elapsedTime <= 0.0f)
        {
            _elapsedTime += 1.0f;
        }

        _lastTime = currentTime;
    }
}
