/*
 * Each time the object is enabled, fills the result labels and stars for PlayerEntity's current
 * group and stage. The stored best time and the player's current limit time are both formatted by
 * GameUtil.MillisecondsToMinSeconds, and each star sprite reflects one star flag.
 */
using UnityEngine;

public class UpdateStageEntity : MonoBehaviour
{
    public UILabel _bestTimeLabel;
    public UILabel _clearTimeLabel;
    public UILabel _totalCredits;
    public UISlicedSprite[] _starSprites;

    void Start()
    {
    }

    void OnEnable()
    {
        GameStageData stageData = GameDataInstance<GameStageDataTask, GameStageData>.Instance.GetStage(PlayerEntity.Instance.CurrentGroupNo, PlayerEntity.Instance.CurrentStageNo);
        PlayerEntity playerEntity = PlayerEntity.Instance;
        _bestTimeLabel.text = GameUtil.MillisecondsToMinSeconds(stageData.bestTime);
        _clearTimeLabel.text = GameUtil.MillisecondsToMinSeconds(playerEntity.CurrentLimitTime);

        // _starSprites needs at least three entries; each shows the filled sprite when its flag is
        // set and the background sprite otherwise.
        _starSprites[0].spriteName = (stageData.star1) ? "reward_star" : "reward_star_bg";
        _starSprites[1].spriteName = (stageData.star2) ? "reward_star" : "reward_star_bg";
        _starSprites[2].spriteName = (stageData.star3) ? "reward_star" : "reward_star_bg";
    }

    void Update()
    {
    }
}
