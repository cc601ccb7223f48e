/*
 * Drives one stage frame by frame through the super drink's god mode, from pickup to the end of
 * its timer. The drink is built as a trigger item with a child sprite, away from the player, and
 * is then moved onto the player so that the next frame's contact starts god mode. The same player,
 * entity and music source are checked through walking, touching an enemy and the timer running
 * out. Each block relies on the state the one before left, including the time already spent.
 */
using UnityEngine;
using Xunit;

public class GodModeTests : GameTest
{
    [Fact]
    public void Job7_GodMode_super_drink_walks_through_enemies_until_the_timer_ends()
    {
        StageScene.Build();
        ItemModule drink = new GameObject("Item DrinkSuper").AddComponent<ItemModule>();
        drink._itemType = ItemTypes.DrinkSuper;
        drink.transform.position = new Vector3(0f, -3f, 0f);
        // A small trigger sphere, so the drink is only picked up once it is moved onto the player.
        SphereCollider trigger = drink.gameObject.AddComponent<SphereCollider>();
        trigger.radius = 0.3f;
        trigger.isTrigger = true;
        // The drink gets a child PackedSprite with one animation, as an item in a stage has.
        var sprite = new GameObject("drink").AddComponent<PackedSprite>();
        sprite.transform.parent = drink.transform;
        sprite.animations = new[] { new UVAnimation("drink@super", 4, 12f, true) };
        // The first frame starts every component; the map tip is then closed by message before any
        // play step.
        Engine.Frame();
        StageScene.MapTip.SendMessage("Close");
        Transform player = StageScene.Player.transform;
        PlayerEntity entity = PlayerEntity.Instance;
        AudioSource music = StageScene.BGM.GetComponent<AudioSource>();

        // The player walks onto the drink: GodStart, the god music and effect, then GodIdle.
        drink.transform.position = player.position;
        // One frame is enough for the contact to pass through GodStart and settle in GodIdle.
        Engine.Frame();
        Assert.Equal("StateGodIdle", StageScene.StateOf(StageScene.PlayerMove));
        Assert.Equal(PlayerStatus.GodMode, entity.Status);
        Assert.Equal("bgm_god", music.clip.name);
        Assert.True(StageScene.Effects._effects[(int)EffectControlTable.EffectTypes.GodMode].isPlaying);
        // Unity's overloaded == makes a destroyed object compare equal to null, so this checks
        // that the drink was destroyed.
        Assert.True(drink == null);
        Assert.Equal("player@god_idle", StageScene.PlayerMove.PlayerAnim._frontSprites.GetCurAnim().name);

        // The stick walks it in god mode.
        Input.SetTouches(new Touch { fingerId = 0, position = StageScene.ScreenPoint(StageScene.Joystick, 60f, 0f), phase = TouchPhase.Began });
        // The touch is held 60 units right of the joystick for ten frames, which must carry the
        // player past x = 0.3.
        Engine.Frames(10);
        Assert.Equal("StateGodWalk", StageScene.StateOf(StageScene.PlayerMove));
        Assert.True(player.position.x > 0.3f);
        Assert.Equal("player@god_walk", StageScene.PlayerMove.PlayerAnim._backSprites.GetCurAnim().name);
        // No touches releases the stick, so the enemy step below starts from a stopped player.
        Input.SetTouches();

        // An enemy does not push it, count a crash or knock it down.
        player.position = StageScene.Enemy.transform.position;
        // With the player put on the enemy, god mode must leave no crash count, no velocity, the
        // idle state and normal time scale.
        Engine.Frame();
        Assert.Equal(0u, entity.CrashCount);
        Assert.Equal(Vector3.zero, player.GetComponent<Rigidbody>().velocity);
        Assert.Equal("StateGodIdle", StageScene.StateOf(StageScene.PlayerMove));
        Assert.Equal(1f, Time.timeScale);
        player.position = Vector3.zero;

        // Ten seconds after the drink (0.4 s went by above) it is back to normal, with the normal music.
        Engine.Run(9.5f);
        Assert.Equal(PlayerStatus.GodMode, entity.Status);
        Engine.Run(0.2f);
        Assert.Equal(PlayerStatus.Normal, entity.Status);
        Assert.Equal("StateIdleA", StageScene.StateOf(StageScene.PlayerMove));
        Assert.Equal("bgm_normal", music.clip.name);
        Assert.True(entity.IsCollidable);
    }
}
