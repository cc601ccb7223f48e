/*
 * Keeps per-stage progress for 5 groups of 6 stages in PlayerPrefs, one key per field, named by
 * the stage number groupNo*100+stageNo followed by the field name. ResetData writes a default
 * record for every stage, Insert and the Update methods overwrite fields, and GetDataByNo reads
 * them back into a GameStageData. Group and stage numbers start at 1. A separate completed flag
 * sits beside each record and is touched only by ResetData and the completed methods.
 */
using UnityEngine;
using SQLiteKit;

public static class GameStageDataHelper{

	/// <summary>
	/// ResetData, GetData and the group counters loop groups 1 to GroupCount and stages 1 to
	/// StageCount, so changing these changes which keys are touched.
	/// </summary>
	private const int GroupCount = 5;
	private const int StageCount = 6;
	/// <summary>
	/// The column list names the same fields that Insert writes as PlayerPrefs keys.
	/// </summary>
	private static string _cmdCreateTable = "CREATE TABLE t_GameStageData (no INTEGER PRIMARY KEY, groupNo INTEGER, stageNo INTEGER,  bestTime REAL,  clearTime REAL,  baseLimitTime REAL, sceneName TEXT,  star1 BOOLEAN, star2 BOOLEAN, star3 BOOLEAN, cleared BOOLEAN, objectiveTime REAL, minImpactCount INTEGER, earnCreditsRatio REAL, bonus INTEGER);";

	private static  string _cmdInsert = "INSERT INTO t_GameStageData (no, groupNo, stageNo,  bestTime,  clearTime,  baseLimitTime, sceneName,  star1, star2, star3, cleared, objectiveTime, minImpactCount, earnCreditsRatio, bonus) VALUES(?, ?, ?, ?, ?, ?, '?', ?, ?, ?, ?, ?, ?, ?, ?);";

	private static  string _cmdUpdate = "UPDATE t_GameStageData SET bestTime = ?, clearTime = ?,  baseLimitTime = ?, sceneName = '?',  star1 = ?, star2 = ?, star3 = ?, cleared = ?, objectiveTime = ?, minImpactCount = ?, earnCreditsRatio = ?, bonus = ? WHERE groupNo = ? AND stageNo = ?;";

	private static string _cmdClear = "UPDATE t_GameStageData SET bestTime = 0, clearTime = 0,  baseLimitTime = 0, sceneName = '',  star1 = 0, star2 = 0, star3 = 0, cleared = 0, objectiveTime = 0, minImpactCount = 0, earnCreditsRatio = 0, bonus = 0;";

	private static  string _cmdUpdateBestTime = "UPDATE t_GameStageData SET bestTime = ? WHERE groupNo = ? AND stageNo = ?;";

	private static  string _cmdUpdateStar1 = "UPDATE t_GameStageData SET star1 = ? WHERE star1 = 0 AND groupNo = ? AND stageNo = ?;";

	private static  string _cmdUpdateStar2 = "UPDATE t_GameStageData SET star2 = ? WHERE star2 = 0 AND groupNo = ? AND stageNo = ?;";

	private static  string _cmdUpdateStar3 = "UPDATE t_GameStageData SET star3 = ? WHERE star3 = 0 AND groupNo = ? AND stageNo = ?;";

	private static  string _cmdUpdateCleared = "UPDATE t_GameStageData SET cleared = ? WHERE groupNo = ? AND stageNo = ?;";

	private static  string _cmdSelect = "SELECT * FROM t_GameStageData ORDER BY no ASC;";	

	private static  string _cmdSelectByNo = "SELECT * FROM t_GameStageData WHERE groupNo = ? AND stageNo = ?;";	

	private static  string _cmdSelectByGroupNo = "SELECT * FROM t_GameStageData WHERE groupNo = ?;";	


	private static  string _cmdDeleteByNo = "DELETE FROM t_GameStageData WHERE groupNo = ? AND stageNo = ?;";

	private static string _cmdStageCountInGroup = "SELECT COUNT(*) FROM t_GameStageData WHERE groupNo = ?;";	

	private static string _cmdTotalStageCount = "SELECT COUNT(*) FROM t_GameStageData;";	

	private static  string _cmdDropTable = "DROP TABLE t_GameStageData;";

	/// <summary>
	/// Same formula as GenNo but as int; group 2, stage 3 gives 203.
	/// </summary>
	public static int GetNo(int groupNo, int stageNo){
		return groupNo * 100 + stageNo;
	}

	/// <summary>
	/// Only writes default records, so calling it on existing progress wipes that progress.
	/// </summary>
	public static void CreateTable(){
		ResetData();
	}

	/// <summary>
	/// Writes defaults for all 30 stages: zero times and counts, no stars, and a scene name such as
	/// scene_1_01 or scene_5_06, with the stage padded to two digits by {1:00}.
	/// </summary>
	public static void ResetData(){
		for(uint i = 0; i < GroupCount; i++){
			for(uint j = 0; j < StageCount; j++){
				// Only group 1, stage 1 starts with cleared set; every other stage starts false.
				if(i == 0 && j == 0){
					Insert((i+1),(j+1), 
					       0, 0, 0, 
					       string.Format("scene_{0}_{1:00}", (i+1), (j+1)), 
					       false, false, false,true, 0, 0, 0, 0);
				}else{
					Insert((i+1),(j+1), 
					       0, 0, 0, 
					       string.Format("scene_{0}_{1:00}", (i+1), (j+1)), 
					       false, false, false,false, 0, 0, 0, 0);
				}
				// The completed flag is not part of Insert, so it is reset separately here.
				SetCompleted((i+1),(j+1), false);
			}
		}
	}

	/// <summary>
	/// Writes every field of one stage and overwrites earlier values; booleans are stored as 1 or 0
	/// and unsigned values as int. A null sceneName throws at Trim, after the keys before it are
	/// already written.
	/// </summary>
	public static  void Insert(uint groupNo, uint stageNo, float bestTime, float clearTime, float baseLimitTime, string sceneName, 
	                           bool star1, bool star2, bool star3, bool cleared, float objectiveTime, uint minImpactCount, float earnCreditsRatio, uint bonus){
		// Example: group 3, stage 4 gives 304, so keys read 304bestTime, 304star1 and so on; stage
		// numbers of 100 or more would overlap the next group's keys.
		uint no = GenNo(groupNo, stageNo);
		PlayerPrefs.SetInt(string.Format("{0}groupNo", no), (int)groupNo);
		PlayerPrefs.SetInt(string.Format("{0}stageNo", no), (int)stageNo);
		PlayerPrefs.SetFloat(string.Format("{0}bestTime", no), bestTime);
		PlayerPrefs.SetFloat(string.Format("{0}clearTime", no), clearTime);
		PlayerPrefs.SetFloat(string.Format("{0}baseLimitTime", no), baseLimitTime);
		PlayerPrefs.SetString(string.Format("{0}sceneName", no), sceneName.Trim());
		PlayerPrefs.SetInt(string.Format("{0}star1", no), (star1 == true ? 1 : 0));
		PlayerPrefs.SetInt(string.Format("{0}star2", no), (star2 == true ? 1 : 0));
		PlayerPrefs.SetInt(string.Format("{0}star3", no), (star3 == true ? 1 : 0));
		PlayerPrefs.SetInt(string.Format("{0}cleared", no), (cleared == true ? 1 : 0));
		PlayerPrefs.SetFloat(string.Format("{0}objectiveTime", no), objectiveTime);
		PlayerPrefs.SetInt(string.Format("{0}minImpactCount", no), (int)minImpactCount);
		PlayerPrefs.SetFloat(string.Format("{0}earnCreditsRatio", no), earnCreditsRatio);
		PlayerPrefs.SetInt(string.Format("{0}bonus", no), (int)bonus);
	}
	/// <summary>
	/// Prefix used by every key this class reads or writes.
	/// </summary>
	private static uint GenNo(uint groupNo, uint stageNo){
		uint val = groupNo * 100 + stageNo;
		return val;
	}
	/// <summary>
	/// Same as Insert: all fields are replaced, so a caller changing one value must pass the others
	/// unchanged.
	/// </summary>
	public static  void Update(uint groupNo, uint stageNo, float bestTime, float clearTime, float baseLimitTime, string sceneName, bool star1, bool star2, bool star3, bool cleared, 
		float objectiveTime, uint minImpactCount, float earnCreditsRatio, uint bonus){

		Insert(groupNo, stageNo, bestTime, clearTime, baseLimitTime, sceneName, star1, star2, star3, cleared, 
		       objectiveTime, minImpactCount, earnCreditsRatio, bonus);
	}

	/// <summary>
	/// Writes this one field; the stage's other fields keep their values.
	/// </summary>
	public static void UpdateBestTime(uint groupNo, uint stageNo, float bestTime){
		uint no = GenNo(groupNo, stageNo);
		PlayerPrefs.SetFloat(string.Format("{0}bestTime", no), bestTime);

	}
	/// <summary>
	/// Overwrites the star every time, so passing false clears a set star.
	/// </summary>
	public static void UpdateStar1(uint groupNo, uint stageNo, bool star1){
		uint no = GenNo(groupNo, stageNo);
		PlayerPrefs.SetInt(string.Format("{0}star1", no), (star1 == true ? 1 : 0));

	}
	public static void UpdateStar2(uint groupNo, uint stageNo, bool star2){
		uint no = GenNo(groupNo, stageNo);
		PlayerPrefs.SetInt(string.Format("{0}star2", no), (star2 == true ? 1 : 0));
	}
	public static void UpdateStar3(uint groupNo, uint stageNo, bool star3){
		uint no = GenNo(groupNo, stageNo);
		PlayerPrefs.SetInt(string.Format("{0}star3", no), (star3 == true ? 1 : 0));
	}

	/// <summary>
	/// Writes cleared only; the separate completed flag keeps its value.
	/// </summary>
	public static void UpdateCleared(uint groupNo, uint stageNo, bool cleared){
		uint no = GenNo(groupNo, stageNo);
		PlayerPrefs.SetInt(string.Format("{0}cleared", no), (cleared == true ? 1 : 0));
	}



	public static int GetClearedCountInGroup(uint groupNo){
		return GetCountTrue(groupNo, "cleared");
	}

	public static int GetStar1CountInGroup(uint groupNo){
		return GetCountTrue(groupNo, "star1");
	}

	/// <summary>
	/// Counts stages 1 to 6 of the group whose postfix key reads exactly 1; keys never written read
	/// as 0 and count as false. Example: star1 set on stages 1 and 4 gives 2.
	/// </summary>
	private static int GetCountTrue(uint groupNo, string postfix){
		int count = 0;
		for(int i = 0; i < StageCount; i++){
			uint no = GenNo(groupNo, (uint)(i+1));
			int cleared = PlayerPrefs.GetInt(string.Format("{0}{1}", no, postfix));
			if(cleared == 1){
				count++;
			}
		}
		return count;
	}

	public static int GetStar2CountInGroup(uint groupNo){
		return GetCountTrue(groupNo, "star2");
	}

	public static int GetStar3CountInGroup(uint groupNo){
		return GetCountTrue(groupNo, "star3");
	}
	/// <summary>
	/// Returns 30 records: group 1 stages 1 to 6 first, then group 2, and so on.
	/// </summary>
	public static GameStageData[] GetData(){
		System.Collections.Generic.List<GameStageData> list = new System.Collections.Generic.List<GameStageData>();
		for(uint i = 0; i < GroupCount; i++){
			list.AddRange(GetDataByGroupNo(i+1));
		}
		return list.ToArray();
	}

	public static GameStageData[] GetDataByGroupNo(uint groupNo){
		System.Collections.Generic.List<GameStageData> dataList = new System.Collections.Generic.List<GameStageData>();
		for(int i = 0; i < StageCount; i++){
			GameStageData data = GetDataByNo(groupNo, (uint)(i+1));
			dataList.Add (data);
		}
		return dataList.ToArray();
	}
	/// <summary>
	/// Missing keys come back as 0, 0.0 or an empty string, so an unknown stage yields a blank
	/// record, not null. The completed flag is not loaded.
	/// </summary>
	public static GameStageData GetDataByNo(uint groupNo, uint stageNo){
		GameStageData instance = new GameStageData();
		uint no = GenNo(groupNo, stageNo);
		instance.groupNo = groupNo;
		instance.stageNo = stageNo;
		instance.bestTime = PlayerPrefs.GetFloat(string.Format("{0}bestTime", no));
		instance.clearTime = PlayerPrefs.GetFloat(string.Format("{0}clearTime", no));
		instance.baseLimitTime = PlayerPrefs.GetFloat(string.Format("{0}baseLimitTime", no));
		instance.sceneName = PlayerPrefs.GetString(string.Format("{0}sceneName", no));
		instance.star1 = PlayerPrefs.GetInt(string.Format("{0}star1", no)) == 1 ? true : false;
		instance.star2 = PlayerPrefs.GetInt(string.Format("{0}star2", no)) == 1 ? true : false;
		instance.star3 = PlayerPrefs.GetInt(string.Format("{0}star3", no)) == 1 ? true : false;
		instance.cleared = PlayerPrefs.GetInt(string.Format("{0}cleared", no)) == 1 ? true : false;
		instance.objectiveTime = PlayerPrefs.GetFloat(string.Format("{0}objectiveTime", no));
		instance.minImpactCount = (uint)PlayerPrefs.GetInt(string.Format("{0}minImpactCount", no));
		instance.earnCreditsRatio = PlayerPrefs.GetFloat(string.Format("{0}earnCreditsRatio", no));
		instance.bonus = (uint)PlayerPrefs.GetInt(string.Format("{0}bonus", no));
		return instance;
	}

	/// <summary>
	/// Resets the stage to defaults with cleared false instead of removing its keys; the completed
	/// flag keeps its value.
	/// </summary>
	public  static void DeleteStage(uint groupNo, uint stageNo){
		Insert(groupNo, stageNo, 0, 0,0, string.Format("scene_{0}_{1:00}", groupNo, stageNo), false, false, false, false, 0, 0, 0, 0);
	}

	/// <summary>
	/// Every group has StageCount stages, so groupNo is ignored.
	/// </summary>
	public  static int GetStageCount(uint groupNo){
		return StageCount;
	}
	
	public  static int GetAllStageCount(){
		return StageCount * GroupCount;
	}

	/// <summary>
	/// Like CreateTable, this rewrites defaults instead of deleting anything.
	/// </summary>
	public  static void DropTable(){
		ResetData();
	}
	/// <summary>
	/// Stored under its own completed key, separate from cleared.
	/// </summary>
	public static void SetCompleted(uint groupNo, uint stageNo, bool completed){
		uint no = GenNo(groupNo, stageNo);
		PlayerPrefs.SetInt(string.Format("{0}completed", no), (completed == true ? 1 : 0));
	}

	public static bool GetCompleted(uint groupNo, uint stageNo){
		uint no = GenNo(groupNo, stageNo);
		return PlayerPrefs.GetInt(string.Format("{0}completed", no)) == 1 ? true : false;
	}
	/// <summary>
	/// Same count as GetCountTrue with the completed postfix, over stages 1 to 6.
	/// </summary>
	public static int GetCompletedCount(uint groupNo){
		int count = 0;
		for(int i = 0; i < StageCount; i++){
			uint no = GenNo(groupNo, (uint)(i+1));
			int cleared = PlayerPrefs.GetInt(string.Format("{0}completed", no));
			if(cleared == 1){
				count++;
			}
		}
		return count;
	}
	}
