/*
 * Sells six coin packs for the tissue currency stored in GamePurchaseData. A button press runs
 * Buy_Coin_Check, which remembers the pressed button and maps its name to a pack index.
 * OnCoinCheck opens the buy popup if the player can afford it, otherwise the popup that leads to
 * the cash shop. Confirming reads the remembered button again and OnCredit applies the trade.
 * Prices come from MarketItemCache._purchaseData, so that cache must be loaded first.
 */
using UnityEngine;

public class CoinShop : MonoBehaviour {
	
	private const int ButtonCount = 6;
	
	/// <summary>
	/// Tissue cost per pack; index i matches CoinNum[i] and the i-th label pair.
	/// </summary>
	private int[] GoldNum = new int[ButtonCount]{5,10,20,40,60,80};
	/// <summary>
	/// Credits granted per pack, e.g. index 2 costs 20 tissues and grants 150000 credits.
	/// </summary>
	private int[] CoinNum = new int[ButtonCount]{30000,65000,150000,350000,500000,800000};

	/// <summary>
	/// Both label arrays must be filled in the Inspector with six entries, since Start writes to
	/// every slot.
	/// </summary>
	public UILabel[]    CoinTXT = new UILabel[ButtonCount];
    public UILabel[]    GoldTXT = new UILabel[ButtonCount];
    
    public GameObject _popup_Buy_Coin;
    public GameObject _popup_GoldBuzok; 	
    	
    /// <summary>
    /// Holds the button last passed to Buy_Coin_Check; PopUp_Buy_Coin_Yes reads its name, so a
    /// check must come first.
    /// </summary>
    private GameObject BtnName;
	
	//============================================================================================
	void Start () 
	{
		for(int i=0; i<ButtonCount; i++ )
		{			
			GoldTXT[i].text = string.Format( "{0}", GoldNum[i] );
			CoinTXT[i].text = string.Format( "{0}", CoinNum[i] );
		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	//============================================================================================
	void PopUp_Buy_Coin_Open()
	{
        QuadelinUtil.SetActive( _popup_Buy_Coin, true );
	}
	
    
	void PopUp_Buy_Coin_No()
	{
        QuadelinUtil.SetActive( _popup_Buy_Coin, false );
	}
    
    void PopUp_Buy_Coin_Yes()
    {
		// Button names outside the six listed do nothing.
		switch(BtnName.name)
		{
			case "cash_01_credit":
				OnCredit(0);
			break;
			case "cash_02_credit":
				OnCredit(1);
			break;
			case "cash_03_credit":
				OnCredit(2);
			break;
			case "cash_04_credit":
				OnCredit(3);
			break;
			case "cash_05_credit":
				OnCredit(4);
			break;
			case "cash_06_credit":
				OnCredit(5);
			break;
		}
    }
    
    /// <summary>
    /// Adds the pack's credits, subtracts its tissue price from the cached total, then reloads the
    /// cache so later checks see the new balance; e.g. index 0 adds 30000 credits and takes 5
    /// tissues.
    /// </summary>
    void OnCredit( int coinIndex )
    {
        GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.AddCredits( (uint)CoinNum[coinIndex] );
        GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.SetTissues( MarketItemCache._purchaseData.totalTissues - (uint)GoldNum[coinIndex] );
        
        MarketItemCache.Update();
        
        QuadelinUtil.SetActive( _popup_Buy_Coin, false );
    }
    
    void PopUp_GoldBuzok_Open()
    {
        QuadelinUtil.SetActive( _popup_GoldBuzok, true );
    }
    
    void PopUp_GoldBuzok_No()
    {
        QuadelinUtil.SetActive( _popup_GoldBuzok, false );
    }
    
    void PopUp_GoldBuzok_Yes()
    {
        // Goes to the cash shop scene so the player can get more tissues.
        Application.LoadLevel( "04_market_03_cash for GooglePlay" );
    }

    //============================================================================================
    
    void Buy_Coin_Check( GameObject sender )
    {
            
        // Remembered for PopUp_Buy_Coin_Yes, which repeats this name lookup.
        BtnName = sender;
		switch( sender.name )
		{		
			case "cash_01_credit":
				OnCoinCheck(0);
			break;
			case "cash_02_credit":
				OnCoinCheck(1);
			break;
			case "cash_03_credit":
				OnCoinCheck(2);
			break;
			case "cash_04_credit":
				OnCoinCheck(3);
			break;
			case "cash_05_credit":
				OnCoinCheck(4);
			break;
			case "cash_06_credit":
				OnCoinCheck(5);
			break;
		}
    }
    
    void OnCoinCheck(int goldIndex)
    {

		// The player must hold at least the pack's tissue price; e.g. 15 tissues buy index 1 (10)
		// but not index 2 (20).
		if( MarketItemCache._purchaseData.totalTissues < GoldNum[goldIndex] )
		{
			PopUp_GoldBuzok_Open();
		}
		else
		{
			PopUp_Buy_Coin_Open();
		}
    
    }
}
