/*
 * Tests enemy movement and collisions on a built stage. Enemy<T> assembles each extra enemy with a
 * sprite child, trigger collider, EnemyTrigger and iMoveEx, and Path gives it waypoints. After one
 * frame and the map tip closed, Engine time is run. Positions, the current clip name and the state
 * name read through StageScene.StateOf are then checked. The covered movers are the scene's own
 * walker, a wanderer, a parent with a following child, a chaser, and a dasher. A final part checks
 * the push and crash count when the player is hit.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
    // An enemy as the stage scene holds one: its sprite child "<name>" with the walk and idle clips,
    // a trigger collider and EnemyTrigger, then the enemy script (with iMoveEx, required or added).
    static T Enemy<T>(string name, float x, float y) where T : Component
    {
        // The root and its sprite child share the name, and the clips are named after it, such as
        // "dog@walk_front".
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0f);
        var sprite = new GameObject(name).AddComponent<PackedSprite>();
        sprite.transform.parent = go.transform;
        sprite.animations = System.Array.ConvertAll(new[] { "walk_front", "walk_back", "idle_front", "idle_back" }, c => new UVAnimation(name + "@" + c, 4, 8f, true));
        SphereCollider collider = go.AddComponent<SphereCollider>();
        collider.radius = 0.4f;
        collider.isTrigger = true;
        go.AddComponent<EnemyTrigger>();
        // iMoveEx is added before T only when it is missing, so the object ends up with a single
        // one.
        if (go.GetComponent<iMoveEx>() == null)
            go.AddComponent<iMoveEx>();
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Takes coordinates as flat x, y pairs: (-4, -4, -2, -4) gives Waypoint 0 at (-4, -4) and
    /// Waypoint 1 at (-2, -4).
    /// </summary>
    static PathManager Path(Transform parent, params float[] xy)
    {
        PathManager path = new GameObject("Path").AddComponent<PathManager>();
        // A null parent leaves the path at the scene root.
        path.transform.parent = parent;
        var points = new List<Transform>();
        for (int i = 0; i < xy.Length; i += 2)
        {
            Transform point = new GameObject("Waypoint " + i / 2).transform;
            point.parent = path.transform;
            point.position = new Vector3(xy[i], xy[i + 1], 0f);
            points.Add(point);
        }
        path.waypoints = points.ToArray();
        return path;
    }

    /// <summary>
    /// True within 0.01 units, since a squared distance under 1e-4 means a distance under 0.01.
    /// </summary>
    static bool At(Component enemy, float x, float y) => (enemy.transform.position - new Vector3(x, y, 0f)).sqrMagnitude < 1e-4f;

    /// <summary>
    /// The clip playing on the enemy's sprite child.
    /// </summary>
    static string Clip(Component enemy) => enemy.GetComponentInChildren<PackedSprite>().GetCurAnim().name;

    /// <summary>
    /// Like StartStage but without building, because the enemies are added between the build and
    /// the first frame.
    /// </summary>
    static void Start()
    {
        Engine.Frame();
        StageScene.MapTip.SendMessage("Close");
    }

    [Fact]
    public void Job8_Enemies_walk_wander_follow_and_push_the_player()
    {
        StageScene.Build();
        // A fixed seed makes the wanderer's random choices repeat from run to run.
        Random.seed = 7;
        EnemyWander wander = Enemy<EnemyWander>("dog", -4f, -4f);
        // The wanderer gets two paths under one holder: one east to (-2, -4) and one north to (-4,
        // -2).
        wander._waypoinManager = new GameObject("Waypoints").gameObject;
        Path(wander._waypoinManager.transform, -4f, -4f, -2f, -4f);
        Path(wander._waypoinManager.transform, -4f, -4f, -4f, -2f);
        EnemyParent parent = Enemy<EnemyParent>("mom", 4f, -4f);
        parent._path = Path(null, 4f, -4f, 12f, -4f);
        // The child starts one unit below the parent and follows within the near and far distances
        // of 0.5 and 2.
        EnemyChild child = Enemy<EnemyChild>("kid", 4f, -5f);
        child._parentBoid = parent;
        child._nearDistance = 0.5f;
        child._farDistance = 2f;
        child._speed = 2f;
        Start();

        // EnemyWalk walks down its path and back up, facing the way it goes.
        Transform walker = StageScene.Enemy.transform;
        Engine.Run(1f);
        Assert.Equal(0.5f, walker.position.y, 0.05f);
        Assert.Equal("oldman@walk_front", Clip(walker));
        Engine.Run(3f);
        Assert.Equal(-0.5f, walker.position.y, 0.05f);
        Assert.Equal("oldman@walk_back", Clip(walker));

        // The wanderer has both walked its paths and rested; the parent has rested 2 s at its path's
        // end and walked on; the child has followed it.
        var seen = new HashSet<string>();
        bool endA = false, endB = false, walkedOn = false;
        int rest = 0;
        // 480 frames; about 60 frames for the 2 s rest means 30 frames a second, so this is about
        // 16 seconds.
        for (int i = 0; i < 30 * 16; i++)
        {
            Engine.Frame();
            // Records the state with the clip name cut at '_', such as "EnemyWanderIdleState
            // dog@idle".
            seen.Add(StageScene.StateOf(wander) + " " + Clip(wander).Split('_')[0]);
            endA |= At(wander, -2f, -4f);
            endB |= At(wander, -4f, -2f);
            seen.Add(StageScene.StateOf(child));
            bool idle = StageScene.StateOf(parent) == "EnemyParentIdleState";
            // Only idle frames at the path's end at (12, -4) count as rest.
            rest += idle && At(parent, 12f, -4f) ? 1 : 0;
            // Set once the parent leaves idle after having rested.
            walkedOn |= rest > 0 && !idle;
        }
        Assert.Contains("EnemyWanderTaskingState dog@walk", seen);
        Assert.Contains("EnemyWanderIdleState dog@idle", seen);
        Assert.True(endA && endB);
        Assert.InRange(rest, 59, 61);
        Assert.True(walkedOn);
        Assert.Contains("EnemyChildFollowState", seen);
        // The child has moved past x 5 and stays within 3 units of the parent.
        Assert.True(child.transform.position.x > 5f);
        Assert.True((child.transform.position - parent.transform.position).magnitude < 3f);

        // A hit pushes the player away, counts a crash, knocks it down (the first crash opens its
        // tip and pauses); no second hit counts until it is up again.
        Transform player = StageScene.Player.transform;
        // The player 0.3 to the walker's right is pushed further right, so velocity x becomes
        // positive.
        player.position = walker.position + new Vector3(0.3f, 0f, 0f);
        Engine.Frame();
        Assert.True(player.GetComponent<Rigidbody>().velocity.x > 0f);
        Assert.Equal(1u, PlayerEntity.Instance.CrashCount);
        Assert.Equal("StateImpactA", StageScene.StateOf(StageScene.PlayerMove));
        GameObject tip = GameObject.Find("PopUp_Fisrst_Crash_tip");
        Assert.True(tip.transform.GetChild(0).gameObject.activeSelf);
        // The first-crash tip pauses the game with a time scale of 0.
        Assert.Equal(0f, Time.timeScale);
        // Pressing the tip's child closes it.
        tip.transform.GetChild(0).SendMessage("OnPress");
        player.position = Vector3.zero;
        Engine.Frame();
        // Touching again while still knocked down leaves the count at 1.
        player.position = walker.position;
        Engine.Frame();
        Assert.Equal(1u, PlayerEntity.Instance.CrashCount);
        player.position = Vector3.zero;
        // One second for the player to be back in IdleA and able to be hit again.
        Engine.Run(1f);
        Assert.Equal("StateIdleA", StageScene.StateOf(StageScene.PlayerMove));
        player.position = walker.position;
        Engine.Frame();
        Assert.Equal(2u, PlayerEntity.Instance.CrashCount);
    }

    [Fact]
    public void EnemyTrace_chases_the_player_in_range_and_returns_to_its_path()
    {
        StageScene.Build();
        // The chaser's path runs north from (-4, 2) to (-4, 4), with a watch range of 2 and a
        // speed of 0.5.
        EnemyTrace trace = Enemy<EnemyTrace>("cop", -4f, 2f);
        trace._path = Path(null, -4f, 2f, -4f, 4f);
        trace._watchRange = 2f;
        trace._speed = 0.5f;
        // The particle child that must show while it is chasing.
        var particles = new GameObject("Found").AddComponent<ParticleSystem>();
        particles.transform.parent = trace.transform;
        Start();

        Engine.Run(1.5f);
        Assert.Equal("EnemyTraceWalkState", StageScene.StateOf(trace));
        // 1.5 s at 0.5 units a second moves it 0.75 north, from y 2 to 2.75.
        Assert.Equal(2.75f, trace.transform.position.y, 0.05f);

        // In range: detected at the next look (once a second), the particles shown, then chasing.
        Transform player = StageScene.Player.transform;
        // 1.8 units away is inside the watch range of 2.
        player.position = trace.transform.position + new Vector3(1.8f, 0f, 0f);
        // One second is enough for the next look to happen.
        Engine.Run(1f);
        Assert.Equal("EnemyTraceState", StageScene.StateOf(trace));
        Assert.True(trace.IsTracing);
        Assert.True(particles.gameObject.activeSelf);
        float x = trace.transform.position.x;
        Engine.Run(0.5f);
        // The player is to the east, so chasing raises x.
        Assert.True(trace.transform.position.x > x);

        // Out of range: it gives up, hides the particles and walks its path again.
        player.position = Vector3.zero;
        // Three frames suffice to give up, faster than the once-a-second look that finds the
        // player.
        Engine.Frames(3);
        Assert.Equal("EnemyTraceWalkState", StageScene.StateOf(trace));
        Assert.False(trace.IsTracing);
        Assert.False(particles.gameObject.activeSelf);
        x = trace.transform.position.x;
        Engine.Run(3f);
        // Back on its path at x -4 within 3 s, having moved east while chasing.
        Assert.Equal(-4f, trace.transform.position.x, 0.01f);
        Assert.True(x > -4f);
    }

    [Fact]
    public void EnemyQuicklyMove_dashes_along_its_path_when_the_player_is_near_and_returns()
    {
        StageScene.Build();
        // The dasher waits at (0, -3) with a path east to (3, -3), a watch range of 2 and a speed
        // of 3.
        EnemyQuicklyMove dasher = Enemy<EnemyQuicklyMove>("car", 0f, -3f);
        dasher._path = Path(null, 0f, -3f, 3f, -3f);
        dasher._watchRange = 2f;
        dasher._speed = 3f;
        Start();

        Engine.Run(1f);
        Assert.Equal("EnemyQMStartState", StageScene.StateOf(dasher));
        Assert.True(At(dasher, 0f, -3f));

        Transform player = StageScene.Player.transform;
        // The player at 1.5 units from the dasher is inside its range of 2.
        player.position = new Vector3(0f, -1.5f, 0f);
        Engine.Run(0.6f);
        Assert.Equal("EnemyQMWalkState", StageScene.StateOf(dasher));
        Assert.True(dasher.IsTracing);
        Assert.True(dasher.transform.position.x > 0f);

        // At the end of its path it rests a second, then drives back and waits again.
        player.position = Vector3.zero;
        // Three units at speed 3 take one second, so by 1.2 s it has reached (3, -3) and is idle.
        Engine.Run(1.2f);
        Assert.Equal("EnemyQMIdleState", StageScene.StateOf(dasher));
        Assert.True(At(dasher, 3f, -3f));
        // After its one-second rest it turns back.
        Engine.Run(1f);
        Assert.Equal("EnemyQMReturnState", StageScene.StateOf(dasher));
        // 1.5 s brings it back to the start, where it waits again and no longer traces.
        Engine.Run(1.5f);
        Assert.Equal("EnemyQMStartState", StageScene.StateOf(dasher));
        Assert.True(At(dasher, 0f, -3f));
        Assert.False(dasher.IsTracing);
    }
}
