using UnityEngine;

/// <summary>
/// Pickup that pays 10 credits, floats up, then destroys itself.
/// </summary>
public class Coin : MonoBehaviour 
{
	EffectSoundControl _soundControl;
	public iTween.EaseType	_easeType = iTween.EaseType.spring;  
	public Vector3 _additivePosition = new Vector3( 0, 0.3f, 0 );
	
	// Use this for initialization
	void Start () 
	{
	}
		
	void OnTriggerEnter( Collider col )
	{
        if (col.tag == "Player")
		{		
			PlayerEntity.Instance.EarnCoinCount++;
			PlayerEntity.Instance.Credits += 10;
			// The collider is off during the 0.5 s tween, so the coin pays once.
			collider.enabled = false;
			iTween.MoveTo( gameObject, iTween.Hash( "position", transform.position + _additivePosition, "time", .5f, 
												"oncomplete", "OnComplete",
												"easetype", _easeType ) );
		}
	}
	
	/// <summary>
	/// iTween calls this by name when the tween ends.
	/// </summary>
	void OnComplete()
	{
		Destroy( gameObject );
	}
}
