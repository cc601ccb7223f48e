/*
 * Handles a reset click by deleting the first-start PlayerPrefs key, resetting the stage, purchase
 * and group stores, hiding the parent popup and unpausing time.
 */
using UnityEngine;

public class DataReset : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	}

    public GameObject Popup_DataReset;

    void OnClick()
    {
        PlayerPrefs.DeleteKey("FirstStart_Check");
        GameDataInstance<GameStageDataTask, GameStageData>.Instance.ResetData();
        GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.ResetData();
        GameDataInstance<GameGroupDataTask, GameGroupData>.Instance.ResetData();
        
        QuadelinUtil.SetActive(gameObject.transform.parent, false);
        // Restores normal speed in case the popup was opened with time paused.
        Time.timeScale = 1;
    }
}
