/// <summary>
/// One value per entry of TargetSceneHelper._names, in the same order.
/// </summary>
public enum TargetScene
{
	Main,
	Option,
	Status,
	About,
	Facebook,
	StageSelect,
	MarketItem,
	MarketChar,
	MarketCash,
	Loading,
	/// <summary>
	/// Each group value is followed by its six stages, so Stage_n_k sits k places after Groupn.
	/// Group01 is 10 and Stage_1_01 is 11.
	/// </summary>
	Group01, Stage_1_01, Stage_1_02, Stage_1_03, Stage_1_04, Stage_1_05, Stage_1_06,
	Group02, Stage_2_01, Stage_2_02, Stage_2_03, Stage_2_04, Stage_2_05, Stage_2_06,
	Group03, Stage_3_01, Stage_3_02, Stage_3_03, Stage_3_04, Stage_3_05, Stage_3_06,
	Group04, Stage_4_01, Stage_4_02, Stage_4_03, Stage_4_04, Stage_4_05, Stage_4_06,
	Group05, Stage_5_01, Stage_5_02, Stage_5_03, Stage_5_04, Stage_5_05, Stage_5_06,
	/// <summary>
	/// Follows the 5 × 7 group block as 45, so adding a stage shifts this value and every later
	/// one.
	/// </summary>
	Loading4Replay,
	MarketGold,
	None,
	EndOfStage
}
