/*
 * Maps a TargetScene value to its scene name by using the enum's integer value as an index into
 * _names.
 */
using UnityEngine;

public static class TargetSceneHelper
{
    /// <summary>
    /// Entries must stay in the same order as the TargetScene values; each world block starts with
    /// the shared stage-select scene followed by its six stages. There are 49 entries.
    /// </summary>
    static string[] _names =
        {
			 "00_main"
			,"02_option"
			,"03_status"
            ,"00_about"
            ,"00_facebook"
			,"01_stage_select"
			,"04_market_01_item"
			,"04_market_02_ch_camera_Test"
			,"04_market_03_cash for GooglePlay"
			,"Stage_Loading"
			,"01_stage_select_Group_01"		, "Stage_1_01"	, "Stage_1_02"	, "Stage_1_03"	, "Stage_1_04"	, "Stage_1_05", "Stage_1_06"
			,"01_stage_select_Group_01"		, "Stage_2_01"	, "Stage_2_02"	, "Stage_2_03"	, "Stage_2_04"	, "Stage_2_05", "Stage_2_06"
			,"01_stage_select_Group_01"		, "Stage_3_01"	, "Stage_3_02"	, "Stage_3_03"	, "Stage_3_04"	, "Stage_3_05", "Stage_3_06"
			,"01_stage_select_Group_01"		, "Stage_4_01"	, "Stage_4_02"	, "Stage_4_03"	, "Stage_4_04"	, "Stage_4_05", "Stage_4_06"
			,"01_stage_select_Group_01"		, "Stage_5_01"	, "Stage_5_02"	, "Stage_5_03"	, "Stage_5_04"	, "Stage_5_05", "Stage_5_06"
			, "Stage_Loading_For_Replay"
            , "04_market_04_gold"
			, string.Empty
			, "01_stage_select"
        };
	
	public static string ToString( TargetScene value )
	{
		// A value outside 0 to 48 throws IndexOutOfRangeException.
		return _names[(int)value];
	}
}
