/*
 * Fills the mission-bonus label. It reads the stage data for the group and stage on the
 * "@[player]" updater, counts the star flags that are set, and multiplies the bonus by that count.
 */
using UnityEngine;

public class PlayerSucessStarBonusScore : MonoBehaviour {
    public UILabel _score;

    GameStageData _data_stage;

    int star_count;

    PlayerEntityUpdater _player_entity_updater;
	void Start () {

        _player_entity_updater = GameObject.Find("@[player]").GetComponent<PlayerEntityUpdater>();

        star_count = 0;

        _data_stage = GameDataInstance<GameStageDataTask, GameStageData>
            .Instance.GetStage(_player_entity_updater._groupNo, _player_entity_updater._stageNo);

        if (_data_stage.star1)
        {
            star_count++;
        }

        if (_data_stage.star2)
        {
            star_count++;
        }
        if (_data_stage.star3)
        {
            star_count++;
        }

        // For example, a bonus of 1000 with two stars displays "Mission Bonus+2000".
        _score.text = string.Format("Mission Bonus+{0}", _data_stage.bonus * star_count);

	}

}
