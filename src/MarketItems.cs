using UnityEngine;

/// <summary>
/// Only holds the storage reference. It does no per-frame work.
/// </summary>
public class MarketItems : MonoBehaviour
{
	private GamePurchaseDataTask _storagePurchase;
	
	// Use this for initialization
	private void Start ()
	{
		_storagePurchase = GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance;	
	}
	
	// Update is called once per frame
	private void Update ()
	{
	}
}
