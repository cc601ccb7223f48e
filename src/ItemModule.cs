/*
 * Pickup placed in a stage: Start plays the sprite animation for its item type, and touching the
 * player applies that type's effect and destroys the pickup. Effects either write
 * PlayerEntity.Instance directly or send a message to the player object for its own scripts to
 * handle. The three float fields set the size of the bad, relax and sports drink effects.
 */
using UnityEngine;

public class ItemModule : MonoBehaviour {
	
	/// <summary>
	/// Taken from a child, so the prefab needs a PackedSprite below this object.
	/// </summary>
	PackedSprite 	_itemSprite;
	public ItemTypes _itemType = ItemTypes.DrinkCure;
	
	public float	_badDrinkEffectValue	= 50f;
	public float	_relaxDrinkEffectValue 	= 5f;
	public float	_staminaDrinkEffectValue 	= 3f;
	// Use this for initialization
	void Start ()
	{
		_itemSprite = GetComponentInChildren< PackedSprite >();
		switch( _itemType )
		{	
		// Each type maps to a named animation; a type not listed keeps the sprite's default.
		case ItemTypes.ToiletPaper:
			_itemSprite.DoAnim( "item@toiletpaper");
			break;
		case ItemTypes.Magnetic:
			_itemSprite.DoAnim( "item@magnetic");
			break;
		case ItemTypes.DrinkCure:
			_itemSprite.DoAnim( "drink@cure" );
			break;
		case ItemTypes.DrinkBad:
			_itemSprite.DoAnim( "drink@bad" );
			break;
		case ItemTypes.DrinkRelax:
			_itemSprite.DoAnim( "drink@relax" );
			break;
		case ItemTypes.DrinkSports:
			_itemSprite.DoAnim( "drink@sports" );
			break;
		case ItemTypes.DrinkSuper:
			_itemSprite.DoAnim( "drink@super" );
			break;
		}
	}
	
	void OnTriggerEnter( Collider col )
	{
        // Only colliders tagged Player trigger a pickup.
        if (col.tag == "Player")
		{		
			switch( _itemType )
			{	
			case ItemTypes.ToiletPaper:
				PlayerEntity.Instance.HaveToiletPaper = true;
				// Sends true to ShowBalloonPanel before telling the player the paper was picked
				// up.
				col.gameObject.SendMessage( "ShowBalloonPanel", true);
				col.gameObject.SendMessage( "ToiletPaperGet" );
				Destroy( gameObject );
				break;
			case ItemTypes.Magnetic:
				PlayerEntity.Instance.HaveMagnetic = true;
				Destroy( gameObject );
				break;
			case ItemTypes.DrinkCure:
				col.SendMessage( "ToCure" );
				Destroy( gameObject );
				break;
			case ItemTypes.DrinkBad:
                // In god mode the bad drink is ignored and the pickup stays, so it can hit the
                // player later.
                if (PlayerEntity.Instance.Status == PlayerStatus.GodMode)
                {
                    return;
                }
                
                // Adds 50 by default to the elapsed limit time, then a critical player gets the
                // death reaction and others the impact reaction.
                PlayerEntity.Instance.CurrentLimitTime += _badDrinkEffectValue;
                
                if( PlayerEntity.Instance.IsCritical )
                {
                    col.SendMessage( "ToDeathB" );
                }
                else
                {
                    col.SendMessage( "ToImpactB" );
                }
                
                Destroy( gameObject );
				break;
			case ItemTypes.DrinkRelax:
                EffectControlModule.Instance.StartEffect( 6 );
				// Relax lowers the elapsed limit time by 5 by default; sports adds 3 stamina.
				PlayerEntity.Instance.CurrentLimitTime -= _relaxDrinkEffectValue;
				Destroy( gameObject );
				break;
			case ItemTypes.DrinkSports:
                EffectControlModule.Instance.StartEffect( 5 );
				PlayerEntity.Instance.CurrentStamina += _staminaDrinkEffectValue;
				Destroy( gameObject );
				break;
			case ItemTypes.DrinkSuper:
				col.SendMessage( "ToGodStart" );
				Destroy( gameObject );
				break;
			}
		}
	}
}
