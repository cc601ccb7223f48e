/*
 * Shop entry for one skin. Start reads cached ownership and hooks the child buy button. A click
 * ignores owned skins and opens the accept dialog when credits cover the price, otherwise the
 * message dialog. OnOK records the purchase and deducts the price. Update redraws the button and
 * sold-out sprite whenever the two ownership flags differ.
 */
using UnityEngine;

public class CharItem : MonoBehaviour {
	/// <summary>
	/// _tryHaveItem is the state to show and _haveItem the one last drawn; Update redraws only when
	/// they differ.
	/// </summary>
	private bool _tryHaveItem = false;
	private bool _haveItem = true;
	
	
	private CharBuyButton _buyButton;
	private SoldOutSprite _soldOutSprite;
	
	
	public AcceptDialog _acceptDialog;
	public MessageDialog _messageDialog;
	
	public SkinTypes _skinType;
	
	
	void Start () {
		MarketItemCache.Update();
		_buyButton = GetComponentInChildren<CharBuyButton>();
		_buyButton.OnClickButton += OnClick;

		_soldOutSprite = GetComponentInChildren<SoldOutSprite>();
		// Each skin case sets _haveItem to the inverse of ownership so the flags differ and the
		// first Update draws; Normal starts true/false, so its first draw shows the buy button.
		switch(_skinType){
		case SkinTypes.Normal:
			_haveItem = true;
			_tryHaveItem = false;
			break;
		case SkinTypes.Yoga:
			_haveItem = MarketItemCache._purchaseData.haveYoga == false;
			_tryHaveItem= MarketItemCache._purchaseData.haveYoga;
			break;
		case SkinTypes.Marathoner:
			_haveItem = MarketItemCache._purchaseData.haveMarathoner == false;
			_tryHaveItem = MarketItemCache._purchaseData.haveMarathoner;
			break;
		case SkinTypes.Mummy:
			_haveItem = MarketItemCache._purchaseData.haveMummy == false;
			_tryHaveItem = MarketItemCache._purchaseData.haveMummy;
			break;
		case SkinTypes.Cat:
			_haveItem = MarketItemCache._purchaseData.haveCat == false;
			_tryHaveItem= MarketItemCache._purchaseData.haveCat;
			break;
		case SkinTypes.Alien:
			_haveItem = MarketItemCache._purchaseData.haveAlien == false;
			_tryHaveItem = MarketItemCache._purchaseData.haveAlien;
			break;
		case SkinTypes.Santa:
			_haveItem = MarketItemCache._purchaseData.haveSanta == false;
			_tryHaveItem= MarketItemCache._purchaseData.haveSanta;
			break;
		}
	}
	
	void OnClick(){
		// Cache is refreshed before reading ownership and credits.
		MarketItemCache.Update();
		
		if(MarketItemCache._purchaseData.GetHaveSkin(_skinType)){return;}
		
		// Credits equal to the price are enough, e.g. 500 credits against a 500 price opens the
		// accept dialog.
		if(MarketItemCache._purchaseData.totalCredits >= ItemPrice.GetSkinPrice(_skinType)){
			
			_acceptDialog.ShowDialog(gameObject, true);
		}else{
			_messageDialog.ShowDialog(true);
		}
	}
	
	/// <summary>
	/// Marks the skin owned, deducts its price cast to uint, then sets _tryHaveItem so the next
	/// Update hides the buy button and shows the sold-out sprite.
	/// </summary>
	void OnOK(){
		GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.SetHaveSkin(_skinType, true);
		GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.DischargeCredits((uint)ItemPrice.GetSkinPrice(_skinType));
		
		_tryHaveItem = true;
		MarketItemCache.Update();
	}
	
	void Update () {
		if(_tryHaveItem != _haveItem){
			_haveItem = _tryHaveItem;
			UpdateItemHad();
		}
	}
	
	/// <summary>
	/// The buy button is active only when the skin is not owned; the sold-out sprite shows the
	/// opposite.
	/// </summary>
	void UpdateItemHad(){
		NGUITools.SetActive(_buyButton.gameObject, _haveItem == false);
		_soldOutSprite.Show(_haveItem == true);
	}
}
