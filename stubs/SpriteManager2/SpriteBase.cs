// Stands in for SpriteManager 2's SpriteBase: a sprite playing its named animations frame by frame
// on Time.deltaTime, calling the AnimCompleteDelegate when a clip that does not loop ends.
using UnityEngine;

public class SpriteBase : MonoBehaviour
{
	public delegate void AnimCompleteDelegate(SpriteBase sprite);

	// Filled by the host, e.g. new[] { new UVAnimation("walk", 8, 15f, true) }.
	public UVAnimation[] animations = new UVAnimation[0];

	// Play state: not copied by Instantiate.
	[System.NonSerialized] UVAnimation _curAnim;
	[System.NonSerialized] int _curAnimIndex = -1;
	[System.NonSerialized] bool _animating;
	[System.NonSerialized] float _frameTime;
	[System.NonSerialized] AnimCompleteDelegate _animCompleteDelegate;

	public int CurAnimIndex
	{
		get { return _curAnimIndex; }
	}

	// Public, as in SM2, where callers run it again; the stand-in has nothing to set up.
	public void Start()
	{
	}

	void Update()
	{
		if (!_animating)
			return;
		_frameTime += Time.deltaTime;
		float frameLength = 1f / _curAnim.framerate;
		while (_animating && _frameTime >= frameLength)
		{
			_frameTime -= frameLength;
			int next = _curAnim.GetCurPosition() + 1;
			if (next < _curAnim.frameCount)
				_curAnim.SetCurrentFrame(next);
			else if (_curAnim.loop)
				_curAnim.SetCurrentFrame(0);
			else
			{
				// Stays on the last frame; the delegate may start another clip.
				_animating = false;
				if (_animCompleteDelegate != null)
					_animCompleteDelegate(this);
				return;
			}
		}
	}

	public void SetAnimCompleteDelegate(AnimCompleteDelegate del)
	{
		_animCompleteDelegate = del;
	}

	public void PlayAnim(int index)
	{
		if (index < 0 || index >= animations.Length)
			return;
		_curAnim = animations[index];
		_curAnimIndex = index;
		_curAnim.SetCurrentFrame(0);
		_frameTime = 0f;
		_animating = _curAnim.frameCount > 0 && _curAnim.framerate > 0f;
	}

	/// <summary>
	/// A name the sprite does not hold does nothing.
	/// </summary>
	public void PlayAnim(string name)
	{
		PlayAnim(IndexOf(name));
	}

	/// <summary>
	/// Like PlayAnim, but leaves the clip alone while it is already playing.
	/// </summary>
	public void DoAnim(int index)
	{
		if (!_animating || index != _curAnimIndex)
			PlayAnim(index);
	}

	public void DoAnim(string name)
	{
		DoAnim(IndexOf(name));
	}

	/// <summary>
	/// Stops and rewinds the clip to its first frame.
	/// </summary>
	public void StopAnim()
	{
		_animating = false;
		if (_curAnim != null)
			_curAnim.SetCurrentFrame(0);
		_frameTime = 0f;
	}

	public void PauseAnim()
	{
		_animating = false;
	}

	public bool IsAnimating()
	{
		return _animating;
	}

	public void SetCurFrame(int index)
	{
		if (_curAnim == null)
			return;
		_curAnim.SetCurrentFrame(Mathf.Clamp(index, 0, _curAnim.frameCount - 1));
		_frameTime = 0f;
	}

	public UVAnimation GetCurAnim()
	{
		return _curAnim;
	}

	int IndexOf(string name)
	{
		for (int i = 0; i < animations.Length; i++)
			if (animations[i].name == name)
				return i;
		return -1;
	}
}
