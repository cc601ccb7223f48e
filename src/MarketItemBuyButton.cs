/*
 * Routes a shop buy click to a dialog. A zero price or too few credits sends the OK dialog;
 * otherwise the accept dialog is sent. Both are reached by SendMessage with this GameObject as
 * argument. OnOK completes the purchase through MarketItemCache, refreshes it, then raises
 * OnAccepted so the owning MarketItem reloads itself.
 */
using System;
using UnityEngine;

public class MarketItemBuyButton : MonoBehaviour
{
	public Action OnAccepted;
	public TradingItemTypes tradingItem;
	public AcceptDialog targetAcceptDialog;
	public MessageDialog targetOKDialog;
	private string functionNameOnAcceptDialog = "OnShow";
	private string functionNameOKDialog = "OnShow";
	
	private void Start ()
	{
	}
	
	private void OnClick()
	{		
		// 돈 체크
		var totalCash = GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.GetTotalCredits ();
		
		if (MarketItemCache.GetPrice (tradingItem) == 0) {
			SendToOKDialog ();			
		}		
		else {
			if (totalCash >= MarketItemCache.GetPrice (tradingItem)) {
				SendToAcceptDialog ();
				
			} else {
				SendToOKDialog ();				
			}
		}
	}
	
	private void SendToAcceptDialog ()
	{
		// An empty method name skips the message silently, while a missing dialog throws.
		if (string.IsNullOrEmpty (functionNameOnAcceptDialog)) {
			return;
		}
		
		if (targetAcceptDialog == null) {
			throw new System.NullReferenceException ();
		}
		
		targetAcceptDialog.SendMessage (functionNameOnAcceptDialog, gameObject, SendMessageOptions.DontRequireReceiver);
	}
	
	private void SendToOKDialog ()
	{
		if (string.IsNullOrEmpty (functionNameOKDialog)) {
			return;
		}
		
		if (targetOKDialog == null) {
			throw new System.NullReferenceException ();
		}
		
		targetOKDialog.SendMessage (functionNameOKDialog, gameObject, SendMessageOptions.DontRequireReceiver);
	}
	
	private void OnOK ()
	{
		MarketItemCache.Buy (tradingItem);
		MarketItemCache.Update();		
		
		// MarketItems를 통해 다시 불려지기 전에
		// 자신을 업데이트 한다.
	    if(OnAccepted != null) 
		{					
	        OnAccepted();  
	    }
	}
	
	private void OnCancel ()
	{
	}
}
