/*
 * Tests stage selection. BuildAnchor builds the six-slot anchor and runs a frame, so
 * StageAnchorOffset fills the slots from the saved records of StageSelectCache.CurrentGroupNo. The
 * tests set those records through Stages, then check labels, lock sprites, thumbnail colour, star
 * sprites, which LoadNextScene components are active, and what a click loads. The group buttons
 * and the single StageItem tile are checked the same way.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StageSelectTests : GameTest
{

    // The stage select anchor with its six slots "Item 01".."Item 06", each with its label, stars,
    // thumbnail and lock sprite, as the scene holds them.
    private static StageAnchorOffsetItem[] BuildAnchor()
    {
        var anchor = new GameObject("Anchor");
        var items = new StageAnchorOffsetItem[6];
        for (int i = 0; i < 6; i++)
        {
            // The {0:00} format pads the number, so index 0 becomes "Item 01" and index 5 "Item
            // 06".
            GameObject item = Child(anchor, string.Format("Item {0:00}", i + 1));
            item.AddComponent<LoadNextScene>();
            items[i] = item.AddComponent<StageAnchorOffsetItem>();
            Child(item, "Label").AddComponent<UILabel>();
            Child(item, "stage_thumbnail").AddComponent<UISlicedSprite>();
            for (int s = 1; s <= 3; s++)
                Child(item, "stage_star_0" + s).AddComponent<UISlicedSprite>();
            items[i]._stagelockSprites = Child(item, "stage_lock").AddComponent<UISprite>();
        }
        // The anchor component is added only after all six slots and their children exist. The
        // frame that follows lets it fill them.
        anchor.AddComponent<StageAnchorOffset>();
        Engine.Frame();
        return items;
    }

    /// <summary>
    /// A slot counts as open when its lock sprite is inactive.
    /// </summary>
    private static bool[] Open(StageAnchorOffsetItem[] items) =>
        items.Select(i => !i._stagelockSprites.gameObject.activeSelf).ToArray();

    [Fact]
    public void Job12_StageSelect_fills_the_slots_and_loads_an_open_stage()
    {
        StageSelectCache.CurrentGroupNo = 2;
        // Two stages of group 2 won: each success completed its stage and opened the next.
        for (uint s = 1; s <= 3; s++)
            Stages.OpenOrCloseStage(2, s, true);
        Stages.SetCompleted(2, 1, true);
        Stages.SetCompleted(2, 2, true);
        Stages.SetStar1(2, 1, true);
        Stages.SetStar3(2, 1, true);

        StageAnchorOffsetItem[] items = BuildAnchor();

        Assert.Equal(new[] { "2-1", "2-2", "2-3", "2-4", "2-5", "2-6" }, items.Select(i => i._stageNameLabel.text));
        Assert.Equal(new[] { true, true, true, false, false, false }, Open(items));
        // The open third slot keeps a white thumbnail, while the locked fourth slot's is some
        // other colour.
        Assert.Equal((Color.white, false), (items[2]._thumbnail.color, items[3]._thumbnail.color == Color.white));
        Assert.Equal(new[] { "select_start_enabled", "select_start_disabled", "select_start_enabled" },
            items[0]._starSprites.Select(s => s.spriteName));

        // A locked slot ignores the click; an open one goes through the loading scene to its stage.
        items[3].gameObject.SendMessage("OnClick");
        Engine.Frame();
        // A click on a locked slot loads nothing, so loadedLevelName stays empty.
        Assert.Equal("", Application.loadedLevelName);
        items[2].gameObject.SendMessage("OnClick");
        Engine.Frame();
        // An open slot stores its stage scene as NextStageName and loads Stage_Loading instead.
        Assert.Equal("Stage_2_03", PlayerEntity.Instance.NextStageName);
        Assert.Equal("Stage_Loading", Application.loadedLevelName);

        // The group buttons wrap from 5 to 1 and from 1 to 5, reloading the select scene.
        Application.LoadLevel("01_stage_select_Group_01");
        StageSelectCache.CurrentGroupNo = 5;
        var next = new GameObject("Button_Next").AddComponent<MoveGroupButton>();
        next._isNextButton = true;
        var prev = new GameObject("Button_Prev").AddComponent<MoveGroupButton>();
        Engine.Frame();
        next.SendMessage("OnClick");
        // Next from group 5 wraps to 1, then Prev from group 1 wraps back to 5.
        Assert.Equal(1u, StageSelectCache.CurrentGroupNo);
        prev.SendMessage("OnClick");
        Assert.Equal(5u, StageSelectCache.CurrentGroupNo);
        Assert.Equal("01_stage_select_Group_01", Application.loadedLevelName);
    }

    // Only the completed counts are set here, so what opens is CalNowGroupStageOpen's rule alone.
    [Theory]
    [InlineData(1, 0, 2, new[] { true, true, true, false, false, false })]
    [InlineData(2, 6, 0, new[] { true, false, false, false, false, false })]
    [InlineData(2, 5, 0, new[] { false, false, false, false, false, false })]
    [InlineData(3, 0, 3, new[] { true, true, true, true, false, false })]
    [InlineData(3, 0, 6, new[] { true, true, true, true, true, true })]
    public void StageAnchorOffset_opens_the_completed_stages_and_the_next(int group, int prevCompleted, int completed, bool[] open)
    {
        StageSelectCache.CurrentGroupNo = (uint)group;
        for (uint s = 1; s <= 6; s++)
        {
            // Stages 1 to prevCompleted of the previous group and 1 to completed of this group are
            // marked complete, and the rest are cleared. For group 2, prevCompleted 6 opens only
            // slot 1, while prevCompleted 5 opens nothing.
            Stages.SetCompleted((uint)group - 1, s, s <= prevCompleted);
            Stages.SetCompleted((uint)group, s, s <= completed);
        }

        StageAnchorOffsetItem[] items = BuildAnchor();

        Assert.Equal(open, Open(items));
        // Each slot's LoadNextScene is active exactly when its lock is hidden.
        Assert.Equal(open, items.Select(i => i.GetComponent<LoadNextScene>()._active));
        // The sixth slot's target scene is set whether or not the slot is open.
        Assert.Equal(string.Format("Stage_{0}_06", group), items[5].GetComponent<LoadNextScene>()._targetSceneName);
    }

    [Fact]
    public void StageItem_shows_its_stage_and_loads_it_only_when_open()
    {
        // Stage 1-2 gets a record with a best time and star 2, yet it is never opened.
        Stages.SetBestTime(1, 2, 83.456f);
        Stages.SetStar2(1, 2, true);
        StageItem Build(int stageNo)
        {
            var tile = new GameObject("Stage").AddComponent<StageItem>();
            tile._stageNo = stageNo;
            tile._thumbnailSprite = Child(tile.gameObject, "thumb").AddComponent<UISlicedSprite>();
            tile._starsSpirte = Enumerable.Range(1, 3).Select(s => Child(tile.gameObject, "star" + s).AddComponent<UISlicedSprite>()).ToArray();
            tile._bestTimeLabel = Child(tile.gameObject, "best").AddComponent<UILabel>();
            return tile;
        }
        StageItem closed = Build(2);
        StageItem open = Build(1);
        Engine.Frame();

        // The closed tile shows its disabled thumbnail but still shows its star and best time.
        Assert.Equal("stage_02_disable", closed._thumbnailSprite.spriteName);
        Assert.Equal("select_start_enabled", closed._starsSpirte[1].spriteName);
        // 83.456 s shows as one minute and 23.45 s, so the hundredths are cut off, not rounded up
        // to 46.
        Assert.Equal("01:23.45", closed._bestTimeLabel.text);
        // Stage 1 shows as enabled although no record for it was set here.
        Assert.Equal("stage_01_enable", open._thumbnailSprite.spriteName);

        closed.SendMessage("OnClick");
        // OnClick acts at once with no frame run. The open stage loads directly, without the
        // loading scene used by the anchor slots.
        Assert.Equal("", Application.loadedLevelName);
        open.SendMessage("OnClick");
        Assert.Equal("Stage_1_01", Application.loadedLevelName);
    }
}
