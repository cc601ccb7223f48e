/*
 * Provides the stage-record operations the game calls, each forwarding to GameStageDataHelper, and
 * seeds the stage list on first run. The constructor sets DBFileName and then runs Init. Init asks
 * CreateTable whether the PlayerPrefs flag GameStageDataInit was unset, and only then parses rows
 * from the initGameData CSV resource and inserts them one by one. ResetData clears that flag
 * before calling Init, so the seed rows load again. Stages are addressed by a group number and a
 * stage number.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class GameStageDataTask : GameDataInstance<GameStageDataTask, GameStageData> {
    public GameStageDataTask() {
        DBFileName = "gamedata.sqlite";
        Init();
    }

    /// <summary>
    /// Loads the named resource as a TextAsset, splits it into lines and turns each row into a
    /// GameStageData. If the resource is missing, the as-cast yields null and reading text throws.
    /// Any row after the first without exactly 14 fields is skipped. A malformed number, or a bool
    /// other than true or false in any letter case, makes Parse throw and aborts the whole load.
    /// </summary>
    public static GameStageData[] LoadFromString(string filename) {
        TextAsset csvFile = Resources.Load(filename) as TextAsset;
        // Lines end in CRLF, CR or LF; an empty last line parses to fewer than 14 fields and is
        // skipped below.
        string[] lines = CsvUtil.ParseLine(csvFile.text);
        List<GameStageData> list = new List<GameStageData>();
        int count = 0;
        foreach (string current in lines) {
            string[] fields = CsvUtil.ParseCsvRow(current);
            // The first line is parsed and then discarded as a header: count++ == 0 is true only
            // on the first pass, because the increment happens after the comparison.
            if (count++ == 0) continue;

            if (fields.Length == 14) {
                // Numbers are read in the invariant culture, so the table reads the same on every
                // device locale.
                GameStageData data = new GameStageData(uint.Parse(fields[0]), uint.Parse(fields[1]),
                    float.Parse(fields[2], CultureInfo.InvariantCulture), float.Parse(fields[3], CultureInfo.InvariantCulture), float.Parse(fields[4], CultureInfo.InvariantCulture),
                    fields[5],
                    bool.Parse(fields[6]), bool.Parse(fields[7]), bool.Parse(fields[8]), bool.Parse(fields[9]),
                    float.Parse(fields[10], CultureInfo.InvariantCulture), uint.Parse(fields[11]), float.Parse(fields[12], CultureInfo.InvariantCulture), uint.Parse(fields[13])
                    );
                list.Add(data);
            }
        }
        return list.ToArray();
    }

    /// <summary>
    /// Inserts the seed stages only on the call where CreateTable reports first initialization;
    /// later constructions leave stored stage data alone.
    /// </summary>
    public void Init() {
        bool isInitailized = CreateTable();
        if (isInitailized) {
            GameStageData[] data = GameStageDataTask.LoadFromString("initGameData");
            foreach (GameStageData current in data) {
                InsertStage(current);
            }
        }
    }

    /// <summary>
    /// Forwards open to GameStageDataHelper.UpdateCleared; the SetCleared alias below passes its
    /// cleared argument through here.
    /// </summary>
    public void OpenOrCloseStage(uint groupNo, uint stageNo, bool open) {
        GameStageDataHelper.UpdateCleared(groupNo, stageNo, open);
    }

    /// <summary>
    /// The false argument makes any use of SetCleared a compiler warning, not an error.
    /// </summary>
    [Obsolete("이름이 잘못된 메쏘드입니다. 제대로된 이름으로 OpenOrCloseStage으로 사용하세요.", false)]
    public void SetCleared(uint groupNo, uint stageNo, bool cleared) {
        OpenOrCloseStage(groupNo, stageNo, cleared);
    }

    /// <summary>
    /// DropTable must run first: it resets the init flag, which is what lets the CreateTable call
    /// inside Init return true and reload the seed rows.
    /// </summary>
    public void ResetData() {
        DropTable();
        Init();
    }

    /// <summary>
    /// Returns true only when the flag was not 1 beforehand. The flag is written before the helper
    /// call, so every later call returns false until DropTable resets it.
    /// </summary>
    public bool CreateTable() {
        bool isInitialized = PlayerPrefs.GetInt("GameStageDataInit") == 1 ? true : false;
        if (!isInitialized) {
            PlayerPrefs.SetInt("GameStageDataInit", 1);
            GameStageDataHelper.CreateTable();
        }
        return !isInitialized;
    }

    /// <summary>
    /// Setting the flag to 0 makes the next CreateTable call treat the store as uninitialized.
    /// </summary>
    public void DropTable() {
        PlayerPrefs.SetInt("GameStageDataInit", 0);
        GameStageDataHelper.DropTable();
    }

    public void SetStar1(uint groupNo, uint stageNo, bool star1) {
        GameStageDataHelper.UpdateStar1(groupNo, stageNo, star1);
    }

    public void SetStar2(uint groupNo, uint stageNo, bool star2) {
        GameStageDataHelper.UpdateStar2(groupNo, stageNo, star2);
    }

    public void SetStar3(uint groupNo, uint stageNo, bool star3) {
        GameStageDataHelper.UpdateStar3(groupNo, stageNo, star3);
    }

    public void InsertStage(uint groupNo, uint stageNo, float bestTime, float clearTime, float baseLimitTime, string sceneName, 
        bool star1, bool star2, bool star3, bool cleared, float objectiveTime, uint minImpactCount, float earnCreditsRatio, uint bonus) {
        GameStageDataHelper.Insert(groupNo, stageNo, bestTime, clearTime, baseLimitTime, sceneName, star1, star2, star3, cleared, objectiveTime, minImpactCount, earnCreditsRatio, bonus);
    }

    /// <summary>
    /// Unpacks the record's fields in the same order the explicit overload takes them.
    /// </summary>
    public void InsertStage(GameStageData data) {
        InsertStage(data.groupNo, data.stageNo, data.bestTime, data.clearTime, data.baseLimitTime, data.sceneName, 
            data.star1, data.star2, data.star3, data.cleared, data.objectiveTime, data.minImpactCount, data.earnCreditsRatio, data.bonus);
    }

    public void SetBestTime(uint groupNo, uint stageNo, float bestTime) {
        GameStageDataHelper.UpdateBestTime(groupNo, stageNo, bestTime);
    }
    
    public void SetClearTime(uint groupNo, uint stageNo, float clearTime) {
    }

    public void DeleteStage(uint groupNo, uint stageNo) {
        GameStageDataHelper.DeleteStage(groupNo, stageNo);
    }

    /// <summary>
    /// Casting a negative int to uint wraps it, so -1 becomes 4294967295 and looks up that stage
    /// number.
    /// </summary>
    public GameStageData GetStage(int groupNo, int stageNo) {
        return GetStage((uint)groupNo, (uint)stageNo);
    }

    public GameStageData GetStage(uint groupNo, uint stageNo) {
        GameStageData data = GameStageDataHelper.GetDataByNo(groupNo, stageNo);
        return data;
    }

    public int GetStageCount(uint groupNo) {
        return GameStageDataHelper.GetStageCount(groupNo);
    }

    public int GetTotalStageCount() {
        return GameStageDataHelper.GetAllStageCount();
    }

    public GameStageData[] GetStagesByGroupNo(uint groupNo) {

        return GameStageDataHelper.GetDataByGroupNo(groupNo);
    }

    public GameStageData[] GetTotalStages() {
        return GameStageDataHelper.GetData();
    }

    public void UpdateStage(GameStageData data) {
        UpdateStage(data.groupNo, data.stageNo, data.bestTime, data.clearTime, data.baseLimitTime, data.sceneName, data.star1, data.star2, data.star3, data.cleared, data.objectiveTime, data.minImpactCount, data.earnCreditsRatio, data.bonus);
    }

    public void UpdateStage(uint groupNo, uint stageNo, float bestTime, float clearTime, float baseLimitTime, string sceneName, bool star1, bool star2, bool star3, bool cleared, float objectiveTime, uint minImpactCount, float earnCreditsRatio, uint bonus) {
        GameStageDataHelper.Update(groupNo, stageNo, bestTime, clearTime, baseLimitTime, sceneName, star1, star2, star3, cleared, objectiveTime, minImpactCount, earnCreditsRatio, bonus);
    }

    public int GetClearedCountInGroup(uint groupNo) {
        return GameStageDataHelper.GetClearedCountInGroup(groupNo);
    }

    /// <summary>
    /// Adds the three per-star counts from GameStageDataHelper: a group with two star1, one star2
    /// and no star3 gives 3.
    /// </summary>
    public int GetStarCountInGroup(uint groupNo) {
        int count = 0;
        count += GameStageDataHelper.GetStar1CountInGroup(groupNo);
        count += GameStageDataHelper.GetStar2CountInGroup(groupNo);
        count += GameStageDataHelper.GetStar3CountInGroup(groupNo);
        return count;
    }

    public void SetCompleted(uint groupNo, uint stageNo, bool completed) {
        GameStageDataHelper.SetCompleted(groupNo, stageNo, completed);
    }
    public bool GetCompleted(uint groupNo, uint stageNo) {
        return GameStageDataHelper.GetCompleted(groupNo, stageNo);
    }

    public int GetCompletedCount(uint groupNo) {
        return GameStageDataHelper.GetCompletedCount(groupNo);
    }
}
