/*
 * Loads the market cache when the scene starts by calling MarketItemCache.Init.
 */
using UnityEngine;

public class MarketItemCacheInit : MonoBehaviour {
	
    void Start()
    {
        MarketItemCache.Init();
    }
}
