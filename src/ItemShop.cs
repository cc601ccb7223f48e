/*
 * Runs a shop popup for four items. A clicked item's name picks its sprite, localized description
 * and price, and a Yes press charges credits and grants the item. PopUp_ItemBuy_Open stores the
 * sender's name in SelectItemName, and PopUp_ItemBuy_Yes reads it later, so the open must come
 * first. Levels for belt, shoes and necktie come from StatusCache._purchaseData and index the
 * price tables, while the balance comes from MarketItemCache._purchaseData. When credits fall
 * short, the buy popup closes and a second popup shows the missing amount.
 */
using UnityEngine;

public class ItemShop : MonoBehaviour {

	public UILabel 		Price;
	public UILabel		BuzokPointNum;

	public UISprite    	Item_Sprite;
	public GameObject   Item_Lable;
	private UILocalize   _item_Lable;

	public GameObject	_popup_ItemBuy;
	public GameObject	_popup_PointBuzok;

	private string SelectItemName;

	/// <summary>
	/// Price tables are indexed by the item's current level, so level 0 costs 15000 and level 4
	/// costs 100000. The diaper is a single purchase with one price.
	/// </summary>
	private 
	uint[] _diaperPrice = new uint[] { 5000, };
	uint[] _beltPrice 	= new uint[] { 15000, 30000, 50000, 70000, 100000 };
	uint[] _shoesPrice 	= new uint[] { 15000, 30000, 50000, 70000, 100000 };
	uint[] _neckPrice 	= new uint[] { 15000, 30000, 50000, 70000, 100000 };
	
	
	
	void Start () {				

		// The description label's localization key is swapped per item in PopUp_ItemBuy_Open, so
		// the label must be fetched here before any popup opens.
		_item_Lable = Item_Lable.gameObject.GetComponent<UILocalize> (); 
	}

	/// <summary>
	/// The Buy_ methods grant the item or a level straight through the purchase store, without
	/// reading or deducting credits.
	/// </summary>
	void Buy_diaper()
	{
		GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.SetHaveDiaper (true);
	}

	void Buy_NeckTie()
	{		
		GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.LevelUp (GamePurchaseDataTask.ItemType.Necktie);
	}

	void Buy_Shoes()
	{		
		GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.LevelUp (GamePurchaseDataTask.ItemType.Shoes);
	}

	void Buy_Belt()
	{
		GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.LevelUp (GamePurchaseDataTask.ItemType.Belt);
	}

	/// <summary>
	/// Fills the shared popup for the clicked item. An owned diaper, or a level of 5, returns
	/// before the popup is shown, which also keeps nowLevel inside the five-entry price arrays.
	/// </summary>
	void PopUp_ItemBuy_Open(GameObject sender)
	{			
		SelectItemName = sender.name;
		int nowLevel;
		switch (sender.name) {
		case "item_depend":						
			var data = GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.GetData ();
			if (data.haveDiaper) return;			
			Item_Sprite.spriteName = "item_depand";
			Item_Sprite.gameObject.transform.localScale = new Vector3(128, 135);
			_item_Lable.key = "diaper_script";
			Price.text = string.Format ("{0}", _diaperPrice [0]);
			break;
		case "item_belt": 
			nowLevel = StatusCache._purchaseData.beltLevel;					
			if( nowLevel == 5 ) return;															
			
			Item_Sprite.spriteName = "item_belt";
			Item_Sprite.gameObject.transform.localScale = new Vector3(90, 135);			
			_item_Lable.key = "belt_script";
			Price.text = string.Format ("{0}", _beltPrice [nowLevel]);
			break;
		case "item_shoes":	
			nowLevel = StatusCache._purchaseData.shoesLevel;					
			if( nowLevel == 5 ) return;						
			Item_Sprite.spriteName = "item_shoes";
			Item_Sprite.gameObject.transform.localScale = new Vector3(128, 135);
			_item_Lable.key = "shoes_script";					
			Price.text = string.Format ("{0}", _shoesPrice [nowLevel]);
			break;
		case "item_neck":		
			nowLevel = StatusCache._purchaseData.neckTieLevel;					
			if( nowLevel == 5 ) return;			
			Item_Sprite.spriteName = "item_neck";
			Item_Sprite.gameObject.transform.localScale = new Vector3(128, 135);
			_item_Lable.key = "neck_script";					
			Price.text = string.Format ("{0}", _neckPrice [nowLevel]);					
			break;
		}
		
		QuadelinUtil.SetActive (_popup_ItemBuy, true);
	}

	void PopUp_ItemBuy_Yes()
	{			
		// Each case compares the balance with the price at the current level. The subtraction only
		// runs once the balance covers the price, so the unsigned result cannot wrap.
		switch (SelectItemName) {
		case "item_depend":			
			if (MarketItemCache._purchaseData.totalCredits >= _diaperPrice [0]) {
				GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.SetCredits (MarketItemCache._purchaseData.totalCredits - _diaperPrice [0]);			
				GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.SetHaveDiaper (true);
				MarketItemCache.Update ();
				QuadelinUtil.SetActive (_popup_ItemBuy, false);
			} else {
				// Shows the shortfall, e.g. 3000 credits against a price of 5000 gives 2000. This
				// branch is only reached when the price exceeds the balance.
				BuzokPointNum.text = string.Format ("{0}", _diaperPrice[0] - MarketItemCache._purchaseData.totalCredits);
				QuadelinUtil.SetActive (_popup_ItemBuy, false);
				QuadelinUtil.SetActive (_popup_PointBuzok, true);	
			}
			break;		
		case "item_belt":
			int nextLevel = StatusCache._purchaseData.beltLevel;

			if( MarketItemCache._purchaseData.totalCredits >= _beltPrice[nextLevel] )
			{
				nextLevel = StatusCache._purchaseData.beltLevel;				
				GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.SetCredits (MarketItemCache._purchaseData.totalCredits - _beltPrice [nextLevel]);							
				GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.LevelUp (GamePurchaseDataTask.ItemType.Belt);
				// StatusCache.Init and MarketItemCache.Update run after both the credit and level
				// writes, so anything they reload reflects the new level and balance.
				StatusCache.Init ();			
				MarketItemCache.Update ();	
				QuadelinUtil.SetActive (_popup_ItemBuy, false);
			} else {
				// Example: 12000 credits with the belt at level 0 against a price of 15000 shows
				// 3000.
				BuzokPointNum.text = string.Format ("{0}", _beltPrice[nextLevel] - MarketItemCache._purchaseData.totalCredits);
				QuadelinUtil.SetActive (_popup_ItemBuy, false);
				QuadelinUtil.SetActive (_popup_PointBuzok, true);	
			}
			break;		
		case "item_shoes":
			nextLevel = StatusCache._purchaseData.shoesLevel;
			
			if( MarketItemCache._purchaseData.totalCredits >= _shoesPrice[nextLevel] )
			{				
				GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.SetCredits (MarketItemCache._purchaseData.totalCredits - _shoesPrice [nextLevel ]);							
				GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.LevelUp (GamePurchaseDataTask.ItemType.Shoes);
				StatusCache.Init ();
				MarketItemCache.Update ();	
				QuadelinUtil.SetActive (_popup_ItemBuy, false);
			} else {
				BuzokPointNum.text = string.Format ("{0}", _shoesPrice[nextLevel] - MarketItemCache._purchaseData.totalCredits);
				QuadelinUtil.SetActive (_popup_ItemBuy, false);
				QuadelinUtil.SetActive (_popup_PointBuzok, true);	
			}
			break;	
		case "item_neck":
			nextLevel = StatusCache._purchaseData.neckTieLevel;
			
			if( MarketItemCache._purchaseData.totalCredits >= _neckPrice[nextLevel] )
			{				
				GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.SetCredits (MarketItemCache._purchaseData.totalCredits - _neckPrice [nextLevel ]);							
				GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.LevelUp (GamePurchaseDataTask.ItemType.Necktie);
				StatusCache.Init ();
				MarketItemCache.Update ();	
				QuadelinUtil.SetActive (_popup_ItemBuy, false);
			} else {
				BuzokPointNum.text = string.Format ("{0}", _neckPrice[nextLevel] - MarketItemCache._purchaseData.totalCredits);
				QuadelinUtil.SetActive (_popup_ItemBuy, false);
				QuadelinUtil.SetActive (_popup_PointBuzok, true);	
			}
			break;	
		}		
	}
}
