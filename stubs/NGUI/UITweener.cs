// Stands in for NGUI's UITweener: runs from 0 to 1 over duration on unscaled time, then disables
// itself and sends callWhenFinished to eventReceiver.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;

	float _factor;
	float _lastTime;

	void OnEnable()
	{
		_lastTime = Time.realtimeSinceStartup;
	}

	void Update()
	{
		float now = Time.realtimeSinceStartup;
		_factor = duration > 0f ? _factor + (now - _lastTime) / duration : 1f;
		_lastTime = now;
		if (_factor < 1f)
		{
			Sample(_factor);
			return;
		}
		_factor = 1f;
		Sample(1f);
		// Disabled before the message, so a receiver may restart the tween.
		enabled = false;
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Back to the start value; the tween runs again from there while enabled.
	/// </summary>
	public void Reset()
	{
		_factor = 0f;
		_lastTime = Time.realtimeSinceStartup;
		Sample(0f);
	}

	protected abstract void Sample(float factor);
}
