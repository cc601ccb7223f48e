/// <summary>
/// One stage group's saved progress.
/// </summary>
public class GameGroupData {
    public uint clearedStageCount;
}
