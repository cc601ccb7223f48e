/*
 * Shows one shop entry's level, price and sold-out state, read from the shared
 * MarketItemCache._purchaseData. Start collects the child label, sprite and buy-button references,
 * then loads the data. After that the entry redraws about once a second, and it re-reads the store
 * whenever its buy button raises OnAccepted.
 */
using UnityEngine;

public class MarketItem : MonoBehaviour
{
	private const float LimitTime = 1.0f;
	
	#region ReadOnly
	public UISprite _soldOutSprite;
	public UILabel _itemLevelLabel;
	public UILabel _priceLabel;
	#endregion
	
	#region ReadWrite
	public MarketItemTypes _itemType = MarketItemTypes.Necktie;
	public MarketItemBuyButton _buyButton;
	#endregion
	
	#region Private
	private GamePurchaseDataTask _storagePurchase;
	/// <summary>
	/// Countdown in seconds until the next redraw. Starting at 0 makes the first Update draw at
	/// once.
	/// </summary>
	private float _elpasedTime = 0.0f;
	#endregion
	
	private void Start ()
	{
		_storagePurchase = GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance;
		
		_buyButton = GetComponentInChildren<MarketItemBuyButton> ();
		// Subscribed so that a completed purchase reloads this entry from the store right away,
		// rather than on the next timer tick.
		_buyButton.OnAccepted += OnAccepted;
		
		GetLabelComponents ();
		GetSpriteComponents ();
		GetDataFromDB (_itemType);
	}

	private void OnAccepted()
	{
		GetDataFromDB (_itemType);
	}
	
	private void GetSpriteComponents ()
	{
		var sprites = GetComponentsInChildren<UISprite> ();
		
		foreach (var sprite in sprites) {
			if (sprite.name == "Sprite Sold Out") {
				_soldOutSprite = sprite;
				return;
			}
		}
	}
	
	private void GetLabelComponents ()
	{
		var labels = GetComponentsInChildren<UILabel> ();
		
		foreach (var label in labels) {
			if (label.name == "item_Lv_text") {
				_itemLevelLabel = label;
			} else if (label.name == "label_credits") {
				_priceLabel = label;
			}
		}
	}

	private void Update ()
	{
		_elpasedTime -= Time.deltaTime;
		
		if (_elpasedTime <= 0.0f) {
			UpdateGUI (_itemType, MarketItemCache._purchaseData);			
			// Adds one second instead of resetting, so a long frame carries its overshoot into the
			// next interval.
			_elpasedTime++;
		}		
	}
	
	public void GetDataFromDB (MarketItemTypes itemType)
	{
		// Writes the shared cache, which MarketTotalCredits also displays.
		MarketItemCache._purchaseData = _storagePurchase.GetData ();		
		UpdateGUI (itemType, MarketItemCache._purchaseData);
	}

	private void UpdateGUI (MarketItemTypes itemType, GamePurchaseData data)
	{
		switch (itemType) {
		case MarketItemTypes.Diaper:
			NGUITools.SetActive(_soldOutSprite.gameObject, data.haveDiaper);
			NGUITools.SetActive(_buyButton.gameObject, !data.haveDiaper);
			break;
			
		case MarketItemTypes.Necktie:
			UpdateLevelPriceAndBuyButton (ItemPrice.Necktie, data.neckTieLevel);
			break;
			
		case MarketItemTypes.Shoes:
			UpdateLevelPriceAndBuyButton (ItemPrice.Shoes, data.shoesLevel);
			break;

		case MarketItemTypes.Belt:
			UpdateLevelPriceAndBuyButton (ItemPrice.Belt, data.beltLevel);
			break;			
		}
	}
	
	/// <summary>
	/// Entry currentLevel + 1 holds the next level's price, and a 0 there marks the maximum. For
	/// example, at level 2 the label reads Level 3 with price[3]. The buy button is hidden only at
	/// level 5.
	/// </summary>
	private void UpdateLevelPriceAndBuyButton (uint[] price, int currentLevel)
	{
		if (price [currentLevel + 1] == 0) {
			_itemLevelLabel.text = "Level Max";
			_priceLabel.text = "Completed";
		} else {
			string setLevelText = string.Format ("Level {0}", currentLevel + 1);
			_itemLevelLabel.text = setLevelText;
			_priceLabel.text = price [currentLevel + 1].ToString ();
		}
		if (currentLevel == 5) {					
			NGUITools.SetActive(_buyButton.gameObject, false);			
		}
		else {
			NGUITools.SetActive(_buyButton.gameObject, true);
		}
	}

}
