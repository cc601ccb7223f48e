/*
 * Saves each stage group's cleared-stage count in PlayerPrefs, under a key built from the group
 * number. Each read builds a fresh GameGroupData, and ResetData writes zero for groups 1 to 5.
 */
using UnityEngine;

/// <summary>
/// Group progress, one PlayerPrefs key per group as GameStageDataHelper keeps stages.
/// </summary>
public class GameGroupDataTask : GameDataInstance<GameGroupDataTask, GameGroupData> {
    private const int GroupCount = 5;

    public GameGroupData GetGroup(int groupNo) {
        // A key that was never set reads as 0, so an unplayed group reports no cleared stages.
        return new GameGroupData{clearedStageCount = (uint)PlayerPrefs.GetInt(string.Format("group{0}clearedStageCount", groupNo))};
    }

    public void SetClearedStageCount(int groupNo, uint clearedStageCount) {
        PlayerPrefs.SetInt(string.Format("group{0}clearedStageCount", groupNo), (int)clearedStageCount);
    }

    public void ResetData() {
        for (int i = 1; i <= GroupCount; i++) {
            SetClearedStageCount(i, 0);
        }
    }
}
