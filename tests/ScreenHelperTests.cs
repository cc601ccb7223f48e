/*
 * Exercises the screen helper components together in one scene. Each helper is put on its own
 * object, and the engine is then advanced by single frames and by timed runs, with positions,
 * scales, active flags, tween state and label text checked at each step. The fact depends on its
 * order: the asserts after the first frame read the starting state, the later runs check what
 * changed over time, and toggling the popup and badge checks that their tweens restart. A theory
 * checks the depth ZOrdering gives each layer at a height of 2.
 */
using UnityEngine;
using Xunit;

public class ScreenHelperTests : GameTest
{
    /// <summary>
    /// Places the new object at x = 1, the given height and z = 0, and returns the added component.
    /// The depth asserts are worked out from that height.
    /// </summary>
    static T Make<T>(string name, float y = 0f) where T : Component
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(1f, y, 0f);
        return go.AddComponent<T>();
    }

    [Fact]
    public void Job22_ScreenHelpers()
    {
        // Depth from height: moving sprites follow their height, static ones keep their first depth.
        Transform walker = Make<ZOrdering>("Enemy", 2f).transform;
        // The Background layer puts this house at z 13 from its height of 3. The theory below
        // gives 12 for a height of 2.
        var house = Make<ZOrderingForStatic>("House", 3f);
        house._zLayer = ZLayer.Background;
        // At a height of 300 the tower is expected to end at depth 3 after the first frame.
        Transform tower = Make<ZOrderingForStatic_building>("Tower", 300f).transform;

        // The fade-in starts the stage clock.
        var clock = Make<Clock>("Clock");
        UILabel time = clock.gameObject.AddComponent<UILabel>();
        Make<FadeIn>("FadeIn")._clock = clock;

        // Tweens: the fade out and the light loops on iTween, the star scaling in.
        var fadeOut = Make<FadeOut>("FadeOut");
        fadeOut.B_screen = new GameObject("B_screen");
        var light = Make<light_loop>("light");
        var building = Make<building_Shader_color>("building");
        building._light = new GameObject("window_light");
        Transform star = Make<Star>("Star").transform;

        // Panels whose tweens restart each time they show.
        var popup = new GameObject("Popup");
        var move = popup.AddComponent<TweenPosition>();
        move.to = Vector3.right;
        var turn = popup.AddComponent<TweenRotation>();
        turn.to = new Vector3(0f, 0f, 90f);
        var grow = popup.AddComponent<TweenScale>();
        grow.from = Vector3.zero;
        popup.AddComponent<TweenPositionEnabler>()._tp = move;
        popup.AddComponent<TweenRotationEnabler>()._tr = turn;
        popup.AddComponent<TweenScaleEnabler>()._ts = grow;
        var badge = new GameObject("Badge");
        var badgeMove = badge.AddComponent<TweenPosition>();
        badgeMove.to = Vector3.up;
        badge.AddComponent<TweenScale>().from = Vector3.zero;
        badge.AddComponent<TweenActivator>();

        GameObject timed = Make<GameObjectActivator>("Timed").gameObject;
        GameObject list = Make<SetDeactiveChildren>("List").gameObject;
        var row = new GameObject("Row");
        row.transform.parent = list.transform;
        var sprite = Make<PackedSprite>("Sprite");
        sprite.animations = new[] { new UVAnimation("walk", 4, 10f, true) };
        sprite.gameObject.AddComponent<InvisibleTask>();
        Transform hand = Make<GUITexture>("Hand").transform;
        HandRotate rotate = hand.gameObject.AddComponent<HandRotate>();
        Transform handMark = Make<HandPosition>("HandMark").transform;
        var shake = Make<CameraShake>("Main Camera");

        Engine.Frame();
        // The walker's depth tracks its height. Height 2 gives 1.9 here, and height 3 gives 2.9
        // after the later runs.
        Assert.Equal(1.9f, walker.position.z, 3);
        Assert.Equal(13f, house.transform.position.z, 3);
        Assert.Equal(3f, tower.position.z, 3);
        // After one frame the star has only begun scaling in. It reaches a scale of one by the
        // second check.
        Assert.True(star.localScale.x < 0.1f);
        Assert.True(timed.activeSelf);
        // SetDeactiveChildren has switched off the list's child by the end of the first frame.
        Assert.False(row.activeSelf);
        Assert.Equal(new Vector3(3.765798f, 2.836764f, 0f), handMark.position);
        Assert.Equal(new Vector3(1.85f, 0.2f, 1f), hand.position);
        sprite.PlayAnim("walk");
        // After the sprite starts its walk animation, OnBecameInvisible must leave it not
        // animating.
        sprite.SendMessage("OnBecameInvisible");
        Assert.False(sprite.IsAnimating());
        Assert.Same(shake, CameraShake.Instance);
        // The punch moves the camera off its height during the next 0.3 s. By the later check it
        // is back at y = 0.
        CameraShake.Instance.Punch();
        walker.position = new Vector3(1f, 3f, walker.position.z);
        // The house moves up while its z is kept at 13. The later assert that z is still 13 shows
        // that static sprites do not recompute depth from the new height.
        house.transform.position = new Vector3(1f, 4f, 13f);

        Engine.Run(0.3f);
        Assert.NotEqual(0f, shake.transform.position.y);

        Engine.Run(0.9f);
        Assert.Equal(2.9f, walker.position.z, 3);
        Assert.Equal(13f, house.transform.position.z, 3);
        Assert.Equal(0f, shake.transform.position.y, 3);
        // The fade out's iTween is gone by now. The two loops still carry theirs.
        Assert.Null(fadeOut.B_screen.GetComponent<iTween>());
        Assert.NotNull(light.GetComponent<iTween>());
        Assert.NotNull(building._light.GetComponent<iTween>());
        Assert.Equal(Vector3.one, star.localScale);
        // The timed object starts active after the first frame and is inactive about 1.2 s later.
        Assert.False(timed.activeSelf);
        // One step (0.01, 3.6 degrees) on: y = 0.2 + sin² * 4.
        Assert.Equal(0.216f, hand.position.y, 3);
        // The clock label is still empty after about 1.2 s of runs. It reads 00:01 only after a
        // further 1.1 s, and 00:02 after one more second.
        Assert.Equal("", time.text);
        // The popup has reached its target position, and its position tween has switched itself
        // off.
        Assert.Equal(Vector3.right, popup.transform.localPosition);
        Assert.False(move.enabled);

        // Deactivating and reactivating each object must re-enable its tweens and put them back at
        // their start values. The asserts check that the popup's scale and the badge's position
        // are both zero again.
        popup.SetActive(false);
        popup.SetActive(true);
        badge.SetActive(false);
        badge.SetActive(true);
        Assert.True(move.enabled && turn.enabled && grow.enabled && badgeMove.enabled);
        Assert.Equal(Vector3.zero, popup.transform.localScale);
        Assert.Equal(Vector3.zero, badge.transform.localPosition);

        Engine.Run(1.1f);
        Assert.Equal("00:01", time.text);
        Assert.Equal(Vector3.one, popup.transform.localScale);
        Engine.Run(1f);
        Assert.Equal("00:02", time.text);
        // _progress advances by 0.01 a step, so 0.03 means three steps have been taken by now, two
        // of them since the height check at 0.216.
        Assert.Equal(0.03f, rotate._progress, 3);
    }

    [Theory]
    [InlineData(ZLayer.None, 1.9f)]
    [InlineData(ZLayer.Background, 12f)]
    [InlineData(ZLayer.Vehicle, 1.5f)]
    public void ZOrdering_puts_each_layer_at_its_depth(ZLayer layer, float z)
    {
        var sprite = Make<ZOrdering>("Sprite", 2f);
        sprite._zLayer = layer;
        Engine.Frame();
        Assert.Equal(z, sprite.transform.position.z, 3);
    }
}
