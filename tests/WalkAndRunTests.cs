/*
 * Plays touch input into a built stage scene and checks the player's movement state, facing,
 * sprite sheet, animation name, speed and stamina bar, along with the joystick's own position
 * maths. Finger builds a Touch, and Stick puts finger 0 at a fixed offset below the joystick's
 * centre. Each test sets the touches, steps the engine by frames or by seconds, then reads state.
 * The MoveJoystick, move and SidewayCollision components are each checked on their own objects.
 */
using UnityEngine;
using Xunit;

public class WalkAndRunTests : GameTest
{
    static Touch Finger(int id, Vector2 at, TouchPhase phase) => new Touch { fingerId = id, position = at, phase = phase };

    /// <summary>
    /// The 60-pixel drop is the 15/16 push the first test names, that is 60 out of 64.
    /// </summary>
    static Touch Stick(TouchPhase phase) => Finger(0, StageScene.ScreenPoint(StageScene.Joystick, 0f, -60f), phase);

    [Fact]
    public void Job3_WalkAndRun_the_stick_walks_the_run_button_runs_and_the_stamina_follows()
    {
        StageScene.Build();
        Engine.Frame();
        StageScene.MapTip.SendMessage("Close");
        Engine.Frames(2);
        PlayerEntity entity = PlayerEntity.Instance;
        Transform player = StageScene.Player.transform;
        PlayerAnimation anim = StageScene.PlayerMove.PlayerAnim;
        Assert.Equal("StateIdleA", StageScene.StateOf(StageScene.PlayerMove));

        // The stick dragged down 15/16 of a full push: walking south at one unit a second.
        Input.SetTouches(Stick(TouchPhase.Began));
        // One frame with Began registers the finger; Moved is then held for a second of play.
        Engine.Frame();
        Input.SetTouches(Stick(TouchPhase.Moved));
        Engine.Run(1f);
        Assert.Equal("StateWalkA", StageScene.StateOf(StageScene.PlayerMove));
        Assert.Equal(CharDirection.South, entity.Direction);
        Assert.True(anim._frontSprites.gameObject.activeSelf);
        Assert.False(anim._backSprites.gameObject.activeSelf);
        Assert.Equal("player@walk_A", anim._frontSprites.GetCurAnim().name);
        // One unit a second for one second ends near y = -1, and the range allows a little short
        // of that.
        Assert.InRange(player.position.y, -1f, -0.85f);

        // The run button held as well: twice as fast, the stamina (3) draining a unit a second.
        float y = player.position.y;
        Input.SetTouches(Stick(TouchPhase.Moved), Finger(1, StageScene.ScreenPoint(StageScene.RunButton), TouchPhase.Began));
        Engine.Frame();
        Input.SetTouches(Stick(TouchPhase.Moved), Finger(1, StageScene.ScreenPoint(StageScene.RunButton), TouchPhase.Stationary));
        Engine.Run(1f);
        Assert.Equal("StateRunning", StageScene.StateOf(StageScene.PlayerMove));
        Assert.Equal(PlayerStatus.Running, entity.Status);
        Assert.Equal("player@run", anim._frontSprites.GetCurAnim().name);
        // Running at two units a second for one second gives close to 2, and the lower bound
        // allows for the frame the run starts on.
        Assert.InRange(y - player.position.y, 1.8f, 2f);
        // A stamina of 3 minus one second of drain at a unit a second leaves about 2.
        Assert.InRange(entity.CurrentStamina, 1.9f, 2.05f);
        // The bar shows stamina over its maximum of 3, checked to one decimal place.
        Assert.Equal(entity.CurrentStamina / 3f, StageScene.StaminaBar.sliderValue, 1);

        // Let go of the button: walking, the stamina refilling at half that rate up to its maximum.
        Input.SetTouches(Stick(TouchPhase.Moved));
        Engine.Run(1f);
        Assert.Equal("StateWalkA", StageScene.StateOf(StageScene.PlayerMove));
        Assert.False(entity.IsRunning);
        // From about 2, half a unit a second for one second gives about 2.5.
        Assert.InRange(entity.CurrentStamina, 2.4f, 2.6f);
        Engine.Run(1.5f);
        // Another 1.5 s at that rate would reach 3.25, so an exact 3 shows the cap.
        Assert.Equal(3f, entity.CurrentStamina);
        Assert.Equal(1f, StageScene.StaminaBar.sliderValue);

        // The finger lifted: idle.
        Input.SetTouches();
        Engine.Frames(2);
        Assert.Equal("StateIdleA", StageScene.StateOf(StageScene.PlayerMove));
        Assert.Equal(Vector2.zero, StageScene.Joystick.position);
        Assert.Equal("player@idle_A", anim._frontSprites.GetCurAnim().name);

        // MoveJoystick drags a transform by a touch on its own pad; move by the axes.
        var pad = new GameObject("MoveJoystick").AddComponent<MoveJoystick>();
        // Viewport (0.5, 0.5) with a 128-pixel square inset; the touch at (400, 240) falls on this
        // pad, and the drag to (360, 280) goes up and to the left.
        pad.transform.position = new Vector3(0.5f, 0.5f, 0f);
        pad.GetComponent<GUITexture>().pixelInset = new Rect(-64f, -64f, 128f, 128f);
        pad._player = new GameObject("dragged").transform;
        var axes = new GameObject("axes").AddComponent<move>();
        Input.SetTouches(Finger(0, new Vector2(400f, 240f), TouchPhase.Began));
        Engine.Frame();
        Input.SetTouches(Finger(0, new Vector2(360f, 280f), TouchPhase.Moved));
        // Vertical at 1 moves the axes object up with x left at 0, and the player entity ends up
        // facing north.
        Input.SetAxis("Vertical", 1f);
        Engine.Frames(30);
        Assert.Equal(CharDirection.North, entity.Direction);
        Assert.True(pad._player.position.x < 0f && pad._player.position.y > 0f);
        Assert.True(axes.transform.position.y > 0f && axes.transform.position.x == 0f);
    }

    // JoyStick_Option 0 (fixed) counts the drag from the pad's centre, 1 (free) from where the touch
    // began; either way a push is at most 1 long.
    [Theory]
    [InlineData(0, 0.3125f, 0.7071f, 0.7071f)]
    [InlineData(1, 0f, 0.5547f, 0.8321f)]
    public void The_stick_counts_from_the_centre_or_the_first_touch_and_is_at_most_one_long(int option, float firstX, float x, float y)
    {
        // With option 0, the first touch 20 pixels right of centre reads 20/64 = 0.3125. With
        // option 1 it reads 0, because the start point is that touch itself.
        PlayerPrefs.SetInt("JoyStick_Option", option);
        var stick = new GameObject("Joystick").AddComponent<PlayerLeftJoystick>();
        stick.transform.position = new Vector3(0.15f, 0.2f, 0f);
        stick.GetComponent<GUITexture>().pixelInset = new Rect(-64f, -64f, 128f, 128f);
        Input.SetTouches(Finger(0, StageScene.ScreenPoint(stick, 20f, 0f), TouchPhase.Began));
        Engine.Frame();
        Assert.Equal(firstX, stick.position.x, 3);

        // Fixed: (60, 60)/64 is about 1.33 long, so it is scaled to 0.7071 each way. Free: (40,
        // 60) from the start point is scaled to (0.5547, 0.8321).
        Input.SetTouches(Finger(0, StageScene.ScreenPoint(stick, 60f, 60f), TouchPhase.Moved));
        Engine.Frame();
        Assert.Equal(x, stick.position.x, 3);
        Assert.Equal(y, stick.position.y, 3);

        // At 200 pixels the touch is well past the pad's 64-pixel half-width, and the stick reads
        // zero instead of a clamped push.
        Input.SetTouches(Finger(0, StageScene.ScreenPoint(stick, 200f, 0f), TouchPhase.Moved));
        Engine.Frame();
        Assert.Equal(Vector2.zero, stick.position);
    }

    // The stick's quadrant picks the facing: north and east on the back sheet, west and south on the
    // front one, east and west mirrored.
    [Theory]
    [InlineData(60f, 10f, CharDirection.East, true, -1f)]
    [InlineData(-60f, 10f, CharDirection.North, true, 1f)]
    [InlineData(-60f, -10f, CharDirection.West, false, -1f)]
    [InlineData(10f, -60f, CharDirection.South, false, 1f)]
    public void The_stick_turns_the_player_to_a_sheet_and_mirror(float dx, float dy, CharDirection facing, bool back, float scaleX)
    {
        StageScene.Build();
        Engine.Frame();
        StageScene.MapTip.SendMessage("Close");
        // The signs of dx and dy pick the facing: (+,+) east, (-,+) north, (-,-) west and (+,-)
        // south.
        Input.SetTouches(Finger(0, StageScene.ScreenPoint(StageScene.Joystick, dx, dy), TouchPhase.Began));
        Engine.Frames(3);
        PlayerAnimation anim = StageScene.PlayerMove.PlayerAnim;
        PackedSprite sheet = back ? anim._backSprites : anim._frontSprites;
        Assert.Equal(facing, PlayerEntity.Instance.Direction);
        Assert.True(sheet.gameObject.activeSelf);
        Assert.False((back ? anim._frontSprites : anim._backSprites).gameObject.activeSelf);
        // The east and west rows expect an x-scale of -1, the mirrored sheet, while north and
        // south keep 1.
        Assert.Equal(scaleX, sheet.transform.localScale.x);
        Assert.Equal("player@walk_A", sheet.GetCurAnim().name);
    }

    // SidewayCollision stops its rigidbody when it runs into a solid collider.
    [Fact]
    public void A_sideway_collision_stops_the_rigidbody()
    {
        GameObject mover = new GameObject("Mover");
        mover.AddComponent<SphereCollider>();
        mover.AddComponent<SidewayCollision>();
        mover.rigidbody.velocity = new Vector3(2f, 0f, 0f);
        // Two default spheres of radius 0.5 touch at 1 unit apart. The 0.2 gap therefore closes
        // after 0.1 s at 2 units a second, well within the half-second run.
        new GameObject("Wall").AddComponent<SphereCollider>().transform.position = new Vector3(1.2f, 0f, 0f);
        Engine.Run(0.5f);
        Assert.Equal(Vector3.zero, mover.rigidbody.velocity);
    }
}
