using UnityEngine;

public class InvisibleTask : MonoBehaviour {
	
	PackedSprite _sprite;
	// Use this for initialization
	void Start ()
	{
		_sprite = GetComponentInChildren< PackedSprite >();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	/// <summary>
	/// The sprite animates only while some camera can see this renderer, so off-screen objects cost
	/// nothing.
	/// </summary>
	void OnBecameVisible()
	{
		_sprite.Start();
	}
	
	void OnBecameInvisible()
	{
		_sprite.StopAnim();
	}
}
