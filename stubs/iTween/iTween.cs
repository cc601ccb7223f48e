// Stands in for iTween: tweens run as an iTween component on the target object, on Time.deltaTime
// (unscaled with "ignoretimescale"), after "delay", over "time" (default 1 s) or at "speed";
// easing is linear. When done the component removes itself and sends "oncomplete" (with
// "oncompleteparams") to "oncompletetarget" (default: the target). Keys are case-insensitive.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		spring
	}

	static GameObject _cameraFade;

	string _type;
	Hashtable _args;
	float _time;
	float _delay;
	float _elapsed;
	float _lastRealTime;
	bool _running;
	bool _stopped;
	Vector3 _from;
	Vector3 _to;
	Vector3 _lastPunch;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, "move", args);
	}

	/// <summary>
	/// Shakes the object by amount, dying away over time and back to where it was.
	/// </summary>
	public static void PunchPosition(GameObject target, Vector3 amount, float time)
	{
		Launch(target, "punch", Hash("time", time))._to = amount;
	}

	/// <summary>
	/// Sets the scale given by "scale" or "x", "y", "z" at once and tweens back to the current one.
	/// </summary>
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, "scale", args);
		Vector3 from = tween._args.Contains("scale") ? (Vector3)tween._args["scale"] : target.transform.localScale;
		if (tween._args.Contains("x")) from.x = Convert.ToSingle(tween._args["x"]);
		if (tween._args.Contains("y")) from.y = Convert.ToSingle(tween._args["y"]);
		if (tween._args.Contains("z")) from.z = Convert.ToSingle(tween._args["z"]);
		tween._to = target.transform.localScale;
		tween._from = from;
		target.transform.localScale = from;
	}

	/// <summary>
	/// The stand-in draws nothing: the fade only takes its time and calls back.
	/// </summary>
	public static void FadeTo(GameObject target, Hashtable args)
	{
		Launch(target, "fade", args);
	}

	public static GameObject CameraFadeAdd()
	{
		if (_cameraFade == null)
			_cameraFade = new GameObject("iTween Camera Fade");
		return _cameraFade;
	}

	public static void CameraFadeFrom(Hashtable args)
	{
		Launch(CameraFadeAdd(), "fade", args);
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
			tween.Kill();
	}

	/// <summary>
	/// A new tween replaces the running one of the same kind on the object.
	/// </summary>
	static iTween Launch(GameObject target, string type, Hashtable args)
	{
		foreach (iTween other in target.GetComponents<iTween>())
			if (other._type == type)
				other.Kill();
		iTween tween = target.AddComponent<iTween>();
		tween._type = type;
		tween._args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		tween._time = tween._args.Contains("time") ? Convert.ToSingle(tween._args["time"]) : 1f;
		tween._delay = tween._args.Contains("delay") ? Convert.ToSingle(tween._args["delay"]) : 0f;
		tween._lastRealTime = Time.realtimeSinceStartup;
		return tween;
	}

	void Kill()
	{
		_stopped = true;
		Destroy(this);
	}

	void Update()
	{
		if (_stopped)
			return;
		float dt = Time.deltaTime;
		if (_args["ignoretimescale"] is bool && (bool)_args["ignoretimescale"])
			dt = Time.realtimeSinceStartup - _lastRealTime;
		_lastRealTime = Time.realtimeSinceStartup;
		_elapsed += dt;
		if (_elapsed < _delay)
			return;
		if (!_running)
			Begin();
		float t = _time > 0f ? Mathf.Clamp01((_elapsed - _delay) / _time) : 1f;
		Apply(t);
		if (t < 1f)
			return;
		string loop = Convert.ToString(_args["looptype"]);
		if (loop == "loop" || loop == "pingpong")
		{
			_elapsed = _delay;
			if (loop == "pingpong")
			{
				Vector3 from = _from;
				_from = _to;
				_to = from;
			}
		}
		else
			Kill();
		SendComplete();
	}

	void Begin()
	{
		_running = true;
		if (_type != "move")
			return;
		_from = transform.position;
		object position = _args["position"];
		_to = position is Transform ? ((Transform)position).position : (Vector3)position;
		if (_args.Contains("speed"))
			_time = Vector3.Distance(_from, _to) / Convert.ToSingle(_args["speed"]);
	}

	void Apply(float t)
	{
		if (_type == "move")
			transform.position = Vector3.Lerp(_from, _to, t);
		else if (_type == "scale")
			transform.localScale = Vector3.Lerp(_from, _to, t);
		else if (_type == "punch")
		{
			// A dying wave of three swings, zero at both ends.
			Vector3 punch = _to * (Mathf.Sin(t * Mathf.PI * 6f) * (1f - t));
			transform.position += punch - _lastPunch;
			_lastPunch = punch;
		}
	}

	void SendComplete()
	{
		string method = _args["oncomplete"] as string;
		if (string.IsNullOrEmpty(method))
			return;
		GameObject receiver = _args["oncompletetarget"] as GameObject;
		if (receiver == null)
			receiver = gameObject;
		if (_args.Contains("oncompleteparams"))
			receiver.SendMessage(method, _args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
		else
			receiver.SendMessage(method, SendMessageOptions.DontRequireReceiver);
	}
}
