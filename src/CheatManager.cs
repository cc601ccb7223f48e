/*
 * Overwrites saved progress and purchase data directly. One method marks all seven skins owned,
 * two others set the tissue count or add credits, and the last marks every stage in groups 1 to 5
 * cleared. Each purchase-related method ends by refreshing MarketItemCache so shop listings pick
 * up the new values, while the stage method leaves that cache alone.
 */
using UnityEngine;

public class CheatManager : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

    void Skin_AllGet()
    {
        GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.SetHaveAlien(true);
        GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.SetHaveCat(true);
        GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.SetHaveDiaper(true);
        GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.SetHaveMarathoner(true);
        GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.SetHaveMummy(true);
        GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.SetHaveSanta(true);
        GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.SetHaveYoga(true);

        // Runs after every flag is set, so the cache is rebuilt once from the final state.
        MarketItemCache.Update();
    }

    void Gold_1000Get()
    {
        // Sets rather than adds, so any existing tissue count is replaced.
        GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.SetTissues(90000);

        MarketItemCache.Update();
    }

    void Coin_1000Get()
    {
        // Adds on top of the current credits instead of replacing them.
        GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.AddCredits(90000);

        MarketItemCache.Update();
    }

    void UnlockAllstage()
    {
        // Group numbers start at 1, and each of groups 1 to 5 gets a cleared count of 6.
        GameDataInstance<GameGroupDataTask, GameGroupData>.Instance.SetClearedStageCount(1, 6);
        GameDataInstance<GameGroupDataTask, GameGroupData>.Instance.SetClearedStageCount(2, 6);
        GameDataInstance<GameGroupDataTask, GameGroupData>.Instance.SetClearedStageCount(3, 6);
        GameDataInstance<GameGroupDataTask, GameGroupData>.Instance.SetClearedStageCount(4, 6);
        GameDataInstance<GameGroupDataTask, GameGroupData>.Instance.SetClearedStageCount(5, 6);

        int groupIndex = 1;
        int stageIndex = 1;

        // Bounds match the counts above: groupIndex runs 1 to 5 and stageIndex 1 to 6, giving 30
        // SetCleared calls.
        for (groupIndex = 1; groupIndex < 6; groupIndex++)
        {
            for (stageIndex = 1; stageIndex < 7; stageIndex++)
            {
                GameDataInstance<GameStageDataTask, GameStageData>.Instance.SetCleared((uint) groupIndex, (uint) stageIndex, true);
            }
        }
    }
}
