/*
 * Swaps the right-side controls between the run button and the stomach wheel as PlayerEntity's
 * critical flag changes. Update compares the flag with a cached copy and calls OnChanged only when
 * it changes, so the iTween slides start once per switch rather than every frame. OnChanged slides
 * one group to _showPosition and the other to _hidePosition over _timeForMoveTo seconds. The
 * completion callbacks, relayed through OnCompleted on the tweened objects, then deactivate what
 * was hidden. In the scenes Stage_1_01 to Stage_1_06, it also toggles the two alert objects.
 */
using UnityEngine;

public class RightPivotChanger : MonoBehaviour {

    public GameObject _bg;
    public GameObject _bg_red;
    public GameObject _runButton;
     public GameObject _runbtn_bg;
    public GameObject _stomachWheel;
    public Transform _hidePosition;
    public Transform _showPosition;
    public float _timeForMoveTo = 1.0f;
    public GameObject _bae_alret;
    public GameObject _run_alret;
    private bool _isCritical;
    private string _sceneName;
    
	void Start () {
        // Both alerts start hidden; Start then runs OnChanged once, so the layout matches the flag
        // at load.
        _bae_alret.gameObject.SetActiveRecursively(false);
        _run_alret.gameObject.SetActiveRecursively(false);
        _sceneName = Application.loadedLevelName;
        _isCritical = PlayerEntity.Instance.IsCritical;
        OnChanged();
	}

	void Update () {
        if (_isCritical != PlayerEntity.Instance.IsCritical)
        {
            _isCritical = PlayerEntity.Instance.IsCritical;
            OnChanged();
        }
	}

    /// <summary>
    /// Runs once for each critical-mode tween that finishes, so up to three times per switch; it
    /// only sets states, so the repeats change nothing.
    /// </summary>
    public void OnCompleteRunButtonHide()
    {
        _runButton.SetActiveRecursively(false);
        _bg_red.SetActiveRecursively(true);
    }

    public void OnCompleteStomachWheelHide()
    {
        _stomachWheel.SetActiveRecursively(false);
    }

    /// <summary>
    /// Sets the same visibility as OnChanged without any movement; true means normal mode.
    /// </summary>
    private void ShowButton(bool notCriticalMode)
    {
        _runButton.SetActiveRecursively(notCriticalMode);
        _stomachWheel.SetActiveRecursively(!notCriticalMode);
        _bg_red.SetActiveRecursively(!notCriticalMode);

    }

    private void OnChangedSimple()
    {
        if (PlayerEntity.Instance.IsCritical)
        {
               ShowButton(false);
        }
        else
        {
               ShowButton(true);
        }
    }

    private void OnChanged()
    {
        if (PlayerEntity.Instance.IsCritical)
        {
            iTween.MoveTo(_runButton, iTween.Hash("position", _hidePosition, "time", _timeForMoveTo));
            iTween.MoveTo(_runbtn_bg, iTween.Hash("position", _hidePosition, "time", _timeForMoveTo));
            // Counting i from 1 to 6 builds the names Stage_1_01 to Stage_1_06; the break stops at
            // the first match.
            for(int i=1; i<7; i++)
            {
                if(_sceneName == "Stage_1_0" + i)
                {
                    _run_alret.gameObject.SetActiveRecursively(false);

                     break;
                }
            }
          
            // Each of these tweens asks for OnCompleteRunButtonHide on the tweened object when it
            // finishes; the wheel that the last change hid comes back first.
            _stomachWheel.SetActiveRecursively(true);
            iTween.MoveTo(_stomachWheel, iTween.Hash("position", _showPosition, "time", _timeForMoveTo, "oncomplete", "OnCompleteRunButtonHide", "oncompleteparams", this));
            iTween.MoveTo(_bg, iTween.Hash("position", _showPosition, "time", _timeForMoveTo, "oncomplete", "OnCompleteRunButtonHide", "oncompleteparams", this));
            iTween.MoveTo(_bg_red, iTween.Hash("position", _showPosition, "time", _timeForMoveTo, "oncomplete", "OnCompleteRunButtonHide", "oncompleteparams", this));

            for (int i = 1; i < 7; i++)
            {
                if (_sceneName == "Stage_1_0" + i)
                {
                    _bae_alret.gameObject.SetActiveRecursively(true);

                    break;
                }
            }
        }
        else
        {
            // The run button is reactivated before it slides in, so it is visible during the
            // tween.
            _runButton.SetActiveRecursively(true);
            iTween.MoveTo(_runButton, iTween.Hash("position", _showPosition, "time", _timeForMoveTo));
            iTween.MoveTo(_runbtn_bg, iTween.Hash("position", _showPosition, "time", _timeForMoveTo));

            for (int i = 1; i < 7; i++)
            {
                if (_sceneName == "Stage_1_0" + i)
                {
                    _run_alret.gameObject.SetActiveRecursively(true);
                    break;
                }
            }
            // OnCompleteStomachWheelHide only deactivates the wheel, leaving _bg and _bg_red
            // wherever their tweens put them.
            iTween.MoveTo(_stomachWheel, iTween.Hash("position", _hidePosition, "time", _timeForMoveTo, "oncomplete", "OnCompleteStomachWheelHide", "oncompleteparams", this));
            iTween.MoveTo(_bg, iTween.Hash("position", _hidePosition, "time", _timeForMoveTo, "oncomplete", "OnCompleteStomachWheelHide", "oncompleteparams", this));
            iTween.MoveTo(_bg_red, iTween.Hash("position", _hidePosition, "time", _timeForMoveTo, "oncomplete", "OnCompleteStomachWheelHide", "oncompleteparams", this));

            for (int i = 1; i < 7; i++)
            {
                if (_sceneName == "Stage_1_0" + i)
                {
                    _bae_alret.gameObject.SetActiveRecursively(false);
                    break;
                }
            }
        }
    }
}
