/*
 * Checks that the owned skin decides which character a stage spawns and which perks the player
 * gets. A combined fact runs a stage as the alien and then as the cat. It drives the cat with
 * simulated touches to measure its speed, and reads the result panels after a success and after a
 * timeout. A theory lists, for each skin, the speed for each status, the starting toilet paper,
 * the double flag and the stamina behaviour.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SkinWornTests : GameTest
{

    // The skin sprites of a result panel that are shown.
    static string[] Shown(Component result) =>
        new[] { "_normal", "_yoga", "_marathoner", "_mummy", "_cat", "_alien", "_santa" }
            .Where(f => ((Component)result.GetType().GetField(f).GetValue(result)).gameObject.activeSelf).ToArray();

    [Fact]
    public void Job15_Skins_the_bought_skin_is_worn_and_shown_on_both_results()
    {
        // A run as the alien first: its double perk does not carry over to the cat.
        Purchase.SetHaveSkin(SkinTypes.Alien, true);
        // The first stage runs before the cat is owned, so it uses the alien. Owning the cat and
        // starting again must clear Have2x.
        StartStage();
        Purchase.SetHaveSkin(SkinTypes.Cat, true);
        StartStage();
        Assert.False(PlayerEntity.Instance.Have2x);

        // The cat character replaces the default one, balloons included.
        PlayerAnimation[] characters = StageScene.Player.GetComponentsInChildren<PlayerAnimation>();
        // Only one PlayerAnimation remains under the player, the cat's clone, so the default
        // character is gone.
        Assert.Equal(new[] { "cat(Clone)" }, characters.Select(c => c.name));
        Assert.Same(characters[0], StageScene.PlayerMove.PlayerAnim);
        Assert.Equal("player@idle_A", characters[0]._frontSprites.GetCurAnim().name);
        // The toilet paper seeker is moved under the cat's transform.
        Assert.Same(characters[0].transform, StageScene.PlayerMove._seekToiletPaper.transform.parent);

        // The cat runs at twice the speed: 4 units a second at full stick.
        Transform player = StageScene.Player.transform;
        // Finger 0 holds the joystick pushed 60 to the right while finger 1 holds the run button.
        Input.SetTouches(
            new Touch { fingerId = 0, position = StageScene.ScreenPoint(StageScene.Joystick, 60f, 0f), phase = TouchPhase.Moved },
            new Touch { fingerId = 1, position = StageScene.ScreenPoint(StageScene.RunButton), phase = TouchPhase.Stationary });
        // This first half second lets the player enter StateRunning before the distance is
        // measured.
        Engine.Run(0.5f);
        Assert.Equal("StateRunning", StageScene.StateOf(StageScene.PlayerMove));
        float x = player.position.x;
        Engine.Run(0.5f);
        // Over the next 0.5 s the expected move is 4 × 0.5 scaled by the joystick's x position,
        // within 0.01.
        Assert.Equal(4f * 0.5f * StageScene.Joystick.position.x, player.position.x - x, 0.01f);
        Input.SetTouches();

        PlayerEntity.Instance.HaveToiletPaper = true;
        // Standing on the goal while holding the paper brings up the success panel within two
        // frames.
        player.position = StageScene.Goal.transform.position;
        Engine.Frames(2);
        Assert.Equal(new[] { "_cat" }, Shown(StageScene.ResultSuccess));

        StartStage();
        // After 62 s without reaching the goal the failed panel shows, again with only the cat
        // sprite.
        Engine.Run(62f);
        Assert.True(StageScene.FailedPanel.gameObject.activeSelf);
        Assert.Equal(new[] { "_cat" }, Shown(StageScene.ResultFailed));
    }

    [Theory]
    [InlineData(SkinTypes.Normal, 1f, 0.5f, 2f, false, false)]
    [InlineData(SkinTypes.Yoga, 1f, 1f, 2f, false, false)]
    [InlineData(SkinTypes.Marathoner, 1f, 0.5f, 2f, false, false)]
    [InlineData(SkinTypes.Mummy, 1f, 0.5f, 2f, true, false)]
    [InlineData(SkinTypes.Cat, 1f, 0.5f, 4f, false, false)]
    [InlineData(SkinTypes.Alien, 1f, 0.5f, 2f, false, true)]
    [InlineData(SkinTypes.Santa, 2f, 0.5f, 2f, false, false)]
    public void Each_skin_wears_its_character_and_perk(SkinTypes skin, float normal, float critical, float running, bool paper, bool twice)
    {
        if (skin != SkinTypes.Normal)
            Purchase.SetHaveSkin(skin, true);
        StartStage();
        Engine.Frame();
        PlayerEntity player = PlayerEntity.Instance;

        // Normal keeps the character named "normal". Every other skin spawns a clone named after
        // the lowercased skin.
        Assert.Equal(skin == SkinTypes.Normal ? "normal" : skin.ToString().ToLower() + "(Clone)", StageScene.PlayerMove.PlayerAnim.name);
        float[] speeds = new[] { PlayerStatus.Normal, PlayerStatus.Critical, PlayerStatus.Running }
            .Select(s => { player.Status = s; return player.MoveSpeed / Time.deltaTime; }).ToArray();
        Assert.Equal(normal, speeds[0], 0.001f);
        Assert.Equal(critical, speeds[1], 0.001f);
        Assert.Equal(running, speeds[2], 0.001f);
        Assert.Equal(paper, player.HaveToiletPaper);
        Assert.Equal(twice, player.Have2x);

        // The marathoner's stamina never changes, so its bar is hidden.
        bool marathoner = skin == SkinTypes.Marathoner;
        Assert.Equal(marathoner, !StageScene.StaminaBar.gameObject.activeSelf);
        // After stamina is set to 0, the marathoner reads back MaxStamina, and every other skin
        // reads back 0.
        player.CurrentStamina = 0f;
        Assert.Equal(marathoner ? player.MaxStamina : 0f, player.CurrentStamina);
    }
}
