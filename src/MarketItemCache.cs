/*
 * Static cache of the player's purchase data for the market screens. LoadPurchaseDataFromDB
 * fetches it from the GameDataInstance store and reinitialises StatusCache; Init also clears the
 * selected item. GetLevelText and GetPrice read the cached levels and ownership flags, and Buy
 * charges the price, writes the purchase to the store and reloads the cache. Init or
 * LoadPurchaseDataFromDB must run before the level-based lookups, since they read _purchaseData.
 */
using UnityEngine;

public class MarketItemCache
{
	/// <summary>
	/// Null until LoadPurchaseDataFromDB runs.
	/// </summary>
	public static GamePurchaseData _purchaseData = null;

	/// <summary>
	/// Item chosen in the market; Init and a successful Buy reset it to None.
	/// </summary>
	public static TradingItemTypes _tradingItem;
	
	public static void LoadPurchaseDataFromDB()
	{
		_purchaseData = GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.GetData();
		StatusCache.Init();
	}
	
	/// <summary>
	/// Reload after any outside change to purchase data, as CoinShop does after a trade.
	/// </summary>
	public static void Update()
	{
		LoadPurchaseDataFromDB();
	}
	
	public static void Init()
	{
		_tradingItem = TradingItemTypes.None;
		LoadPurchaseDataFromDB();
	}


	/// <summary>
	/// Level items show the next level to buy: beltLevel 2 gives "Level 3", while level 5 or more
	/// gives the full-level text. Owned-item cases pick between two placeholder strings, and None
	/// or unlisted types return an empty string.
	/// </summary>
	public static string GetLevelText(TradingItemTypes tradingItem)
	{
		string	haveString = string.Empty; 		
		string	levelEmptyString = string.Empty; 	
		string	levelFullString = string.Empty;   	
		// Levels run 0 to 5; a next level of 6 means fully upgraded.
		int 	num6Level = 6;
		string result = string.Empty;
		
		switch( tradingItem )
		{
		case TradingItemTypes.Diaper:
			result = _purchaseData.haveDiaper ? haveString : levelEmptyString;	
			break;
		case TradingItemTypes.Belt:
			result = _purchaseData.beltLevel + 1 < num6Level ? string.Format("Level {0}", _purchaseData.beltLevel + 1) : levelFullString;
			break;
		case TradingItemTypes.Shoes:
			result = _purchaseData.shoesLevel + 1 < num6Level ? string.Format("Level {0}", _purchaseData.shoesLevel + 1) : levelFullString;
			break;
		case TradingItemTypes.Necktie:
			result = _purchaseData.neckTieLevel + 1 < num6Level ? string.Format("Level {0}", _purchaseData.neckTieLevel + 1) : levelFullString;
			break;
		case TradingItemTypes.Yoga:
			result = _purchaseData.haveYoga ? haveString : levelEmptyString;
			break;
		case TradingItemTypes.Marathoner:
			result = _purchaseData.haveMarathoner ? haveString : levelEmptyString;
			break;
		case TradingItemTypes.Mummy:
			result = _purchaseData.haveMummy ? haveString : levelEmptyString;
			break;
		case TradingItemTypes.Cat:
			result = _purchaseData.haveCat ? haveString : levelEmptyString;
			break;
		case TradingItemTypes.Alien:
			result = _purchaseData.haveAlien ? haveString : levelEmptyString;
			break;
		case TradingItemTypes.None:
			break;
		}
		
		return result;
	}
	
	
	/// <summary>
	/// Level items price the next level: beltLevel 2 reads index 3, 50000. At level 5 the index
	/// falls back to 0, which holds 0. None and unlisted types cost 0.
	/// </summary>
	public static uint GetPrice( TradingItemTypes tradingItem )
	{
		int	num6Level = 6;
		uint	price = 0;
		
		switch( tradingItem )
		{
		case TradingItemTypes.Diaper:
			price = ItemPrice.Diaper;	
			break;
		case TradingItemTypes.Belt:
			price = ItemPrice.Belt[_purchaseData.beltLevel + 1 < num6Level ? _purchaseData.beltLevel + 1 : 0];
			break;
		case TradingItemTypes.Shoes:
			// Shoes and necktie read the Belt table, whose entries match those two tables.
			price = ItemPrice.Belt[_purchaseData.shoesLevel + 1 < num6Level ? _purchaseData.shoesLevel + 1 : 0];
			break;
		case TradingItemTypes.Necktie:
			price = ItemPrice.Belt[_purchaseData.neckTieLevel + 1 < num6Level ? _purchaseData.neckTieLevel + 1 : 0];
			break;
		case TradingItemTypes.Yoga:
			price = ItemPrice.Yoga;
			break;
		case TradingItemTypes.Marathoner:
			price = ItemPrice.Marathoner;
			break;
		case TradingItemTypes.Mummy:
			price = ItemPrice.Mummy;
			break;
		case TradingItemTypes.Cat:
			price = ItemPrice.Cat;
			break;
		case TradingItemTypes.Alien:
			price = ItemPrice.Alien;
			break;
		case TradingItemTypes.None:
			break;
		}
		
		return price;
	}
	
	
	/// <summary>
	/// Returns false and changes nothing when DischargeCredits refuses the charge; otherwise
	/// applies the purchase, reloads the cache and clears the selection.
	/// </summary>
	public static bool Buy(TradingItemTypes tradingItem)
	{
		uint price = GetPrice(tradingItem);
        
		if( GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.DischargeCredits( price ) )
		{
            switch( tradingItem )
	        {
	        case TradingItemTypes.Diaper:
	            GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.SetHaveDiaper( true );	
	            break;
	        case TradingItemTypes.Belt:
	            GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.LevelUp(GamePurchaseDataTask.ItemType.Belt);
	            break;
	        case TradingItemTypes.Shoes:
	            GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.LevelUp(GamePurchaseDataTask.ItemType.Shoes);
	            break;
	        case TradingItemTypes.Necktie:
	            GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.LevelUp(GamePurchaseDataTask.ItemType.Necktie);
	            break;
	        case TradingItemTypes.Yoga:
	            GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.SetHaveYoga( true );
	            break;
	        case TradingItemTypes.Marathoner:
	            GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.SetHaveMarathoner( true );
				break;
	        case TradingItemTypes.Mummy:
	            GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.SetHaveMummy( true );
	            break;
	        case TradingItemTypes.Cat:
	            GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.SetHaveCat( true );
                break;
            case TradingItemTypes.Alien:
                GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.SetHaveAlien(true);
                break;
            case TradingItemTypes.None:
				break;
	        }
            
            // Reloads so later GetPrice and GetLevelText calls see the new level or ownership.
            LoadPurchaseDataFromDB();
            
            _tradingItem = TradingItemTypes.None;
            
			return true;
		}
		
		return false;
	}

}
