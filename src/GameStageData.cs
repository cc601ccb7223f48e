/// <summary>
/// One stage row, in the column order of the stage table.
/// </summary>
public class GameStageData {
    public uint groupNo;
    public uint stageNo;
    public float bestTime;
    public float clearTime;
    public float baseLimitTime;
    public string sceneName;
    public bool star1;
    public bool star2;
    public bool star3;
    public bool cleared;
    public float objectiveTime;
    public uint minImpactCount;
    public float earnCreditsRatio;
    public uint bonus;

    /// <summary>
    /// Leaves numbers at 0, flags false and sceneName null until each field is set.
    /// </summary>
    public GameStageData() {
    }

    /// <summary>
    /// Takes every field in declaration order, so arguments must follow that column order. There
    /// are several adjacent floats and bools, so a swapped pair still compiles and is stored in the
    /// wrong field.
    /// </summary>
    public GameStageData(uint groupNo, uint stageNo, float bestTime, float clearTime, float baseLimitTime, string sceneName,
        bool star1, bool star2, bool star3, bool cleared, float objectiveTime, uint minImpactCount, float earnCreditsRatio, uint bonus) {
        this.groupNo = groupNo;
        this.stageNo = stageNo;
        this.bestTime = bestTime;
        this.clearTime = clearTime;
        this.baseLimitTime = baseLimitTime;
        this.sceneName = sceneName;
        this.star1 = star1;
        this.star2 = star2;
        this.star3 = star3;
        this.cleared = cleared;
        this.objectiveTime = objectiveTime;
        this.minImpactCount = minImpactCount;
        this.earnCreditsRatio = earnCreditsRatio;
        this.bonus = bonus;
    }
}
