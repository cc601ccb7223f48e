/*
 * Tests the stage table: seeding on a fresh install and reading stages back by group, star and
 * cleared counts after updates, progress kept across a repeated Init and reset by DropTable, and a
 * CSV loader that matches the table row for row. A theory checks how a single CSV row splits
 * around quoted fields.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class StageTableTests : GameTest
{

    [Fact]
    public void Job1_StageTable_is_seeded_on_first_use_and_read_back()
    {
        // A fresh install: no saved data and no task made yet.
        PlayerPrefs.DeleteAll();
        // Setting the static _instance to null by reflection, after clearing PlayerPrefs, means
        // the next Stages call starts with neither saved data nor an existing task.
        typeof(GameDataInstance<GameStageDataTask, GameStageData>)
            .GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);

        GameStageData first = Stages.GetStage(1, 1);
        Assert.Equal("Stage_1_01", first.sceneName);
        // The first stage starts cleared, while group 3 below has no stage cleared or starred.
        Assert.True(first.cleared);
        Assert.True(first.baseLimitTime > first.objectiveTime && first.objectiveTime > 0f);
        Assert.Equal(0f, first.bestTime);

        GameStageData[] group3 = Stages.GetStagesByGroupNo(3);
        Assert.Equal(new[] { "Stage_3_01", "Stage_3_02", "Stage_3_03", "Stage_3_04", "Stage_3_05", "Stage_3_06" },
            group3.Select(s => s.sceneName));
        Assert.All(group3, s => Assert.False(s.cleared || s.star1 || s.star2 || s.star3));
        Assert.All(group3, s => Assert.True(s.baseLimitTime > s.objectiveTime && s.earnCreditsRatio > 0f && s.bonus > 0));

        Stages.SetStar1(2, 1, true);
        Stages.SetStar2(2, 1, true);
        Stages.SetStar3(2, 4, true);
        Stages.OpenOrCloseStage(1, 2, true);
        // Stars on 2-1 (two) and 2-4 (one) give 3 for group 2. Opening 1-2 raises group 1's
        // cleared count to 2 (1-1 plus 1-2) but adds no stars.
        Assert.Equal(3, Stages.GetStarCountInGroup(2));
        Assert.Equal(0, Stages.GetStarCountInGroup(1));
        Assert.Equal(2, Stages.GetClearedCountInGroup(1));
        Assert.Equal(0, Stages.GetClearedCountInGroup(2));

        // CSVTest reads the same table row for row.
        GameStageData[] csv = CSVTest.LoadFromString("initGameData");
        Assert.Equal(30, csv.Length);
        // Only the seeded fields are compared, leaving out progress such as stars, cleared flags
        // and best time.
        Assert.Equal(Stages.GetTotalStages().Select(s => (s.groupNo, s.stageNo, s.sceneName, s.baseLimitTime, s.objectiveTime, s.bonus)),
            csv.Select(s => (s.groupNo, s.stageNo, s.sceneName, s.baseLimitTime, s.objectiveTime, s.bonus)));
        // ParseLine splits on line breaks, and the trailing break yields a final empty entry.
        Assert.Equal(new[] { "groupNo", "1", "" }, CsvUtil.ParseLine("groupNo\r\n1\r\n"));
    }

    [Fact]
    public void Init_seeds_only_once_so_progress_survives_a_relaunch()
    {
        // Progress is written before Init runs again, as a relaunch would do.
        Stages.SetStar2(1, 1, true);
        Stages.OpenOrCloseStage(1, 3, true);
        Stages.SetBestTime(1, 1, 41.5f);

        Stages.Init();

        GameStageData stage = Stages.GetStage(1, 1);
        Assert.True(stage.star2);
        Assert.Equal(41.5f, stage.bestTime);
        Assert.True(Stages.GetStage(1, 3).cleared);

        // Dropping the table leaves only the first stage open.
        Stages.DropTable();
        Assert.True(Stages.GetStage(1, 1).cleared);
        Assert.False(Stages.GetStage(1, 3).cleared);
    }

    [Theory]
    [InlineData("1,Stage_1_01,60", new[] { "1", "Stage_1_01", "60" })]
    [InlineData("\"a\",b", new[] { "a", "b" })]
    [InlineData("x,\"Tip, with, commas\",y", new[] { "x", "Tip, with, commas", "y" })]
    [InlineData("\"\",z", new[] { "", "z" })]
    [InlineData("\",a\",b", new[] { ",a", "b" })]
    public void CsvUtil_keeps_quoted_fields_with_commas_whole(string row, string[] expected)
    {
        // Commas inside quotes stay in the field and the quotes are removed, so an empty quoted
        // field gives an empty string.
        Assert.Equal(expected, CsvUtil.ParseCsvRow(row));
    }
}
