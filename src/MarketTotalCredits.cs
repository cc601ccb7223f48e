/*
 * Shows the shared credit balance in this object's label, redrawing about once a second. Start
 * refreshes MarketItemCache first so the first draw has data.
 */
using UnityEngine;

public class MarketTotalCredits : MonoBehaviour
{	
	/// <summary>
	/// N0 adds group separators and no decimals, e.g. 1234567 becomes 1,234,567 in an English
	/// culture.
	/// </summary>
	private const string TotalCredits = "{0:N0}";
	private const float LimitTime = 1.0f;

	#region ReadOnly
	public UILabel _labelCredits;
	#endregion

	private GamePurchaseDataTask _storagePurchase;
	private float _elapsedTime;
	
	private void Start ()
	{
		MarketItemCache.Update ();		
		_labelCredits = GetComponent<UILabel> ();
	}

	private void Update ()
	{
		_elapsedTime -= Time.deltaTime;

		if (_elapsedTime <= 0f) {
			UpdateCredits();
			_elapsedTime++;
		}
	}
	
	public void UpdateCredits ()
	{		
		try {			
			_labelCredits.text = string.Format (TotalCredits, MarketItemCache._purchaseData.totalCredits);
			
		} catch (System.Exception e) {
			Debug.LogError(e.StackTrace);
		}		
	}
}
