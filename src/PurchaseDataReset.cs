/*
 * On click, resets only the purchase data store, leaving stage and group progress as they are.
 */
using UnityEngine;

public class PurchaseDataReset : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
	}

    void OnClick()
    {
        GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.ResetData();
    }
}
