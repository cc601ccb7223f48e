/*
 * On start, records the configured group and stage as the player's current ones and copies that
 * stage's base limit time into PlayerEntity. It then shows the limit extended by the belt level
 * and opens the tip with the game paused. Close reverses Open by showing the icon and resuming
 * time.
 */
using UnityEngine;

public class First_Map_Tip : MonoBehaviour
{
    public GameObject first;
    public GameObject first_MapTip_icon;
    public UILabel LimitTime;

    public int groupNo;
    public int stageNo;

    void Start()
    {
        PlayerEntity.Instance.CurrentGroupNo = (uint)groupNo;
        PlayerEntity.Instance.CurrentStageNo = (uint)stageNo;

        GameStageData stageData = GameDataInstance<GameStageDataTask, GameStageData>.Instance.GetStage(groupNo, stageNo);

        PlayerEntity.Instance.BaseLimitTime = stageData.baseLimitTime;

        GamePurchaseData purchaseData = GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.GetData();

        // Each belt level adds 5 to the base, e.g. base 60 with beltLevel 2 gives 70.
        float limittime = PlayerEntity.Instance.BaseLimitTime + (purchaseData.beltLevel * 5f);

        LimitTime.text = string.Format("{0}", limittime);

        Open();
    }

    void Open()
    {
        QuadelinUtil.SetActive(first, true);
        QuadelinUtil.SetActive(first_MapTip_icon, false);
        // timeScale 0 pauses scaled time until Close sets it back to 1.
        Time.timeScale = 0;
    }

    void Close()
    {
        QuadelinUtil.SetActive(first_MapTip_icon, true);

        QuadelinUtil.SetActive(first, false);
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
