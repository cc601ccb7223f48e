/*
 * Keeps z tied to y, so objects lower on screen get a smaller z. _zLayer picks the offset at
 * Start. Unless the object is marked static, z is recomputed every 0.3 seconds.
 */
using System;
using UnityEngine;


[AddComponentMenu("Quadelin/Z Ordering")]
public class ZOrdering : MonoBehaviour
{
	private const float LimitTime = 0.3f;

	public ZLayer _zLayer = ZLayer.None;
	private float _a = 0.1f;
	private float _b = 0.1f;
	public float _yIntercept = 0.1f;
	public bool IsBuilding
	{
		get { return _isStaticObject; }
		set { _isStaticObject = value; }
	}
	public bool _isStaticObject;

	private Vector3 _position = Vector3.zero;
	private float _elapsedTime = 0.0f;

	void Start()
	{
		_elapsedTime = LimitTime;
		ZLayerOrder();
		ZOrderOnce();
	}

	private void ZLayerOrder()
	{
		// ZLayer.None matches no case, so the inspector's _yIntercept is kept.
		switch (_zLayer)
		{
			case ZLayer.Background:
				_yIntercept = -10.0f;
				break;
			case ZLayer.Player:
			case ZLayer.Object:
				_yIntercept = 0.1f;
				break;
			case ZLayer.Vehicle:
				_yIntercept = 0.5f;
				break;
		}
	}

	void Update()
	{
		if (_isStaticObject == true)
			return;

		_elapsedTime -= Time.deltaTime;
		if (_elapsedTime > 0.0f)
			return;

		ZOrderOnce();
		_elapsedTime += LimitTime;
	}

	private void ZOrderOnce()
	{
		_position = transform.position;
		// With _a equal to _b, this is y minus the offset: y = 2 gives 1.9 on the Player layer and
		// 12 on Background.
		_position.z = (_position.y - _yIntercept) * _a / _b;
		transform.position = _position;
	}
}
