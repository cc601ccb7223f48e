/// <summary>
/// The states of StageUIManager.
/// </summary>
public enum SUIMStateConstants
{
	Start,
	FindToiletPaper,
	FindToilet,
	Default,
	Success,
	Failed,
	Pause
}
