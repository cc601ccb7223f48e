using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Stage_1_01 as the scene holds it, built into an empty engine scene with no frame played: the
/// objects wake at the next Engine.Frame, as after a scene load. The handles a host drives or reads
/// are kept below.
/// </summary>
public static class StageScene
{
    public static GameObject Player;
    public static PlayerMove PlayerMove;
    public static PlayerEntityUpdater PlayerUpdater;
    public static PlayerLeftJoystick Joystick;
    public static RunButton RunButton;
    public static TouchSwipe StomachWheel;
    public static RightPivotChanger PivotChanger;
    public static StageUIManager UIManager;
    public static UISlider StaminaBar, LimitTimeBar;
    public static UILabel TimeLabel, StageNoLabel;
    public static PauseGame PauseButton, ResumeButton;
    public static First_Map_Tip MapTip;
    public static UIPanel PausePanel, FailedPanel, SuccessPanel;
    public static ResultSuccess ResultSuccess;
    public static ResultFailed ResultFailed;
    public static GoNextStage NextButton;
    public static BGMManager BGM;
    public static EffectControlModule Effects;
    public static GameObject Coin, ToiletPaper, Enemy, Goal;

    // impact_A first and impact_B seventh: PlayerAnimation's completion handlers send index 0 back
    // to IdleA and 6 to IdleB. The impacts, deaths and cure play once (their states wait for the end).
    static readonly string[] PlayerClips = { "player@impact_A!", "player@idle_A", "player@walk_A", "player@run", "player@idle_B", "player@walk_B",
        "player@impact_B!", "player@god_idle", "player@god_walk", "player@Death_A!", "player@Death_B!", "player@cure!" };
    static readonly string[] Skins = { "yoga", "marathoner", "mummy", "cat", "alien", "santa" };

    public static void Build()
    {
        Engine.Reset();
        Application.LoadLevel("Stage_1_01");

        GameObject camera = new GameObject("Main Camera", typeof(Camera), typeof(CameraShake)) { tag = "MainCamera" };
        camera.transform.position = new Vector3(0f, 0f, -10f);

        BGM = Add<BGMManager>("[BGM Manager]", null);
        BGM._normalBGM = new AudioClip("bgm_normal");
        BGM._godModeBGM = new AudioClip("bgm_god");
        BGM._criticalBGM = new AudioClip("bgm_critical");
        BGM._successBGM = new AudioClip("bgm_success");
        BGM._failedBGM = new AudioClip("bgm_failed");
        BGM._hiddenStageBGM = new AudioClip("bgm_hidden");
        EffectSoundControl sounds = Add<EffectSoundControl>("[Effect Sound Control]", null);
        sounds._coinSound = new AudioClip("coin");
        sounds._toiletPaperGetSound = new AudioClip("toiletpaper_get");
        // By index: ActiveLightHit, GodMode, StomechAche, -, -, the sports drink's, the relax drink's.
        Effects = Add<EffectControlModule>("[Effect Control]", null);
        Effects._effects = new ParticleSystem[7];
        for (int i = 0; i < Effects._effects.Length; i++)
            Effects._effects[i] = Add<ParticleSystem>("Effect " + i, Effects.transform);

        BuildUI();

        // The player: "@[player]" with its body, the default character and a character prefab per skin.
        Player = new GameObject("@[player]") { tag = "Player" };
        Rigidbody body = Player.AddComponent<Rigidbody>();
        body.drag = 5f;
        body.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ;
        Player.AddComponent<SphereCollider>().radius = 0.4f;
        Character("normal", Player.transform);
        PlayerMove = Player.AddComponent<PlayerMove>();
        PlayerMove._skinPrefabs = Array.ConvertAll(Skins, skin => Engine.Prefab(Character(skin, null)));
        PlayerUpdater = Player.AddComponent<PlayerEntityUpdater>();
        PlayerUpdater._groupNo = 1;
        PlayerUpdater._stageNo = 1;
        // After the player, so that its updater has set the stage numbers when the label starts.
        StageNoLabel = Add<StageNoUpdate>("Label StageNo", UIManager.transform).gameObject.AddComponent<UILabel>();

        // On the way: a coin, the toilet paper, an enemy walking up and down, then the toilet.
        Coin = Trigger<Coin>("Coin", 1.5f, 0f, 0.3f).gameObject;
        Coin.tag = "Coin";
        ItemModule paper = Trigger<ItemModule>("Item ToiletPaper", 3f, 0f, 0.3f);
        paper._itemType = ItemTypes.ToiletPaper;
        ToiletPaper = paper.gameObject;
        Sprite("item", paper.transform, "item@toiletpaper");
        EnemyWalk enemy = Trigger<EnemyWalk>("Enemy", 4.5f, 1.5f, 0.4f);
        enemy.gameObject.AddComponent<EnemyTrigger>();
        enemy._speed = 1f;
        Sprite("oldman", enemy.transform, "oldman@walk_front", "oldman@walk_back", "oldman@idle_front", "oldman@idle_back");
        enemy._path = Add<PathManager>("Path Enemy", null);
        enemy._path.waypoints = new[] { Add<Transform>("Waypoint 0", enemy._path.transform, 4.5f, 1.5f), Add<Transform>("Waypoint 1", enemy._path.transform, 4.5f, -1.5f) };
        Enemy = enemy.gameObject;
        Goal = Trigger<OnGoal>("Goal", 7f, 0f, 0.5f).gameObject;
    }

    // "Anchor Player UI": its first child holds the controls (GUITextures placed in viewport units on
    // an 800 x 480 screen), then the gauges, the pause button and the panels; the popups that scripts
    // find by name sit beside them, active with their content hidden.
    static void BuildUI()
    {
        UIManager = Add<StageUIManager>("Anchor Player UI", null);
        Transform ui = UIManager.transform;
        PivotChanger = Add<RightPivotChanger>("Controls", ui);
        Transform controls = PivotChanger.transform;
        Joystick = Pad<PlayerLeftJoystick>("Joystick", controls, 0.15f, 0.2f, 128f);
        RunButton = Pad<RunButton>("RightBtn", controls, 0.85f, 0.2f, 96f);
        StomachWheel = Pad<TouchSwipe>("StomachWheel", controls, 1.25f, 0.3f, 192f);
        StomachWheel._handSprite = Sprite("hand", StomachWheel.transform, "hand@rub");
        PivotChanger._runButton = RunButton.gameObject;
        PivotChanger._stomachWheel = StomachWheel.gameObject;
        PivotChanger._runbtn_bg = Add<Transform>("RunBtn BG", controls).gameObject;
        PivotChanger._bg = Add<Transform>("BG", controls).gameObject;
        PivotChanger._bg_red = Add<Transform>("BG Red", controls).gameObject;
        // The tweened parts answer the tweens' oncomplete for the changer.
        foreach (GameObject part in new[] { PivotChanger._stomachWheel, PivotChanger._bg, PivotChanger._bg_red })
            part.AddComponent<OnCompleted>();
        PivotChanger._bae_alret = Add<Transform>("Alert Stomach", controls).gameObject;
        PivotChanger._run_alret = Add<Transform>("Alert Run", controls).gameObject;
        PivotChanger._showPosition = Add<Transform>("Show Point", controls, 0.85f, 0.2f);
        PivotChanger._hidePosition = Add<Transform>("Hide Point", controls, 1.25f, 0.2f);

        PlayerStamainaBar stamina = Add<PlayerStamainaBar>("Stamina Progress Bar", ui);
        StaminaBar = stamina.PlayerStaminabar = stamina.gameObject.AddComponent<UISlider>();
        stamina.PlayerStaminabar_Scale = stamina.transform;
        LimitTimeBar = Add<LimitTimeUpdate>("Limit Time Bar", ui).gameObject.AddComponent<UISlider>();
        TimeLabel = Add<LabelTimeUpdate>("Label Time", ui).gameObject.AddComponent<UILabel>();
        PauseButton = Add<PauseGame>("Pause Button", ui);
        PauseButton._isActivated = true;

        PausePanel = Panel("Pause Panel", ui);
        ResumeButton = Add<PauseGame>("Resume", PausePanel.transform);
        ResumeButton._shouldPause = false;
        UIManager._pausePanel = PausePanel;
        UIManager._exitPanel = Panel("Exit Panel", ui);
        UIManager._withoutToiletPaperPanel = Panel("WithoutToiletPaper Panel", ui);

        UIManager._failedPanel = FailedPanel = Panel("Failed Panel", ui);
        ResultFailed = Result<ResultFailed>(FailedPanel);
        ResultFailed.PlayerJoyStick = Joystick.gameObject;
        ResultFailed.PlayerRightBtn = RunButton.gameObject;

        UIManager._successPanel = SuccessPanel = Panel("Success Panel", ui);
        ResultSuccess = Result<ResultSuccess>(SuccessPanel);
        ResultSuccess.PlayerJoyStick = Joystick.gameObject;
        ResultSuccess.PlayerRightBtn = RunButton.gameObject;
        Add<UILabel>("Label StarBonus", SuccessPanel.transform);
        for (int i = 0; i < 3; i++)
        {
            Add<UISlicedSprite>("star_0" + (i + 1), SuccessPanel.transform);
            ResultSuccess._starParticle[i] = Add<ParticleSystem>("Star Particle " + i, SuccessPanel.transform).gameObject;
        }
        NextButton = Add<GoNextStage>("Next", SuccessPanel.transform);

        // The first-play tip of the map, open (and the game paused) until its button sends Close.
        MapTip = Add<First_Map_Tip>("First_Map_Tip", ui);
        MapTip.groupNo = MapTip.stageNo = 1;
        MapTip.first = Add<Transform>("first", MapTip.transform).gameObject;
        MapTip.first_MapTip_icon = Add<Transform>("first_MapTip_icon", MapTip.transform).gameObject;
        MapTip.LimitTime = Add<UILabel>("LimitTime", MapTip.first.transform);

        foreach (string popup in new[] { "PopUp_Fisrst_Crash_tip", "PopUp_NotHaveTissue_for_Goal", "PopUp_First5Death", "PopUp_FirstGoldFifty_Get", "PopUp_FirstCoin15000_Get" })
            Add<popup_disabler>("Close", Add<Transform>(popup, ui)).gameObject.SetActive(false);
    }

    /// <summary>
    /// The class name of the current state of the owner's "_stateMachine" (the screen's, the
    /// player's, a result panel's), e.g. "GUIStartState".
    /// </summary>
    public static string StateOf(object owner)
    {
        const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        FieldInfo field = null;
        for (Type t = owner.GetType(); field == null; t = t.BaseType)
            field = t.GetField("_stateMachine", all | BindingFlags.DeclaredOnly);
        object machine = field.GetValue(owner);
        return machine.GetType().GetField("_currentState", all).GetValue(machine)?.GetType().Name;
    }

    /// <summary>
    /// The screen point at the centre of a GUITexture control, shifted by (dx, dy) pixels.
    /// </summary>
    public static Vector2 ScreenPoint(Component control, float dx = 0f, float dy = 0f) =>
        control.GetComponent<GUITexture>().GetScreenRect().center + new Vector2(dx, dy);

    static T Add<T>(string name, Transform parent, float x = 0f, float y = 0f) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0f);
        return typeof(T) == typeof(Transform) ? (T)(Component)go.transform : go.AddComponent<T>();
    }

    static T Trigger<T>(string name, float x, float y, float radius) where T : Component
    {
        T script = Add<T>(name, null, x, y);
        SphereCollider collider = script.gameObject.AddComponent<SphereCollider>();
        collider.radius = radius;
        collider.isTrigger = true;
        return script;
    }

    static T Pad<T>(string name, Transform parent, float x, float y, float size) where T : Component
    {
        T script = Add<T>(name, parent, x, y);
        GUITexture texture = script.GetComponent<GUITexture>() ?? script.gameObject.AddComponent<GUITexture>();
        texture.pixelInset = new Rect(-size / 2f, -size / 2f, size, size);
        return script;
    }

    static UIPanel Panel(string name, Transform parent)
    {
        UIPanel panel = Add<UIPanel>(name, parent);
        panel.gameObject.SetActive(false);
        return panel;
    }

    // A result panel: its script, a label or sprite child for each such field, and the scale tween
    // whose end sends OnCompleted.
    static T Result<T>(UIPanel panel) where T : MonoBehaviour
    {
        T result = panel.gameObject.AddComponent<T>();
        foreach (FieldInfo f in typeof(T).GetFields())
            if (typeof(UIWidget).IsAssignableFrom(f.FieldType))
                f.SetValue(result, Add<Transform>(f.Name, panel.transform).gameObject.AddComponent(f.FieldType));
        TweenScale tween = panel.gameObject.AddComponent<TweenScale>();
        tween.from = new Vector3(0.5f, 0.5f, 1f);
        tween.duration = 0.5f;
        tween.eventReceiver = panel.gameObject;
        tween.callWhenFinished = "OnCompleted";
        return result;
    }

    // A clip name ending in '!' plays once.
    static PackedSprite Sprite(string name, Transform parent, params string[] clips)
    {
        PackedSprite sprite = Add<PackedSprite>(name, parent);
        sprite.animations = Array.ConvertAll(clips, c => new UVAnimation(c.TrimEnd('!'), 6, 12f, !c.EndsWith("!")));
        return sprite;
    }

    // A character: PlayerAnimation over its front and back sheets, and the two hint balloons.
    static GameObject Character(string name, Transform parent)
    {
        PlayerAnimation anim = Add<PlayerAnimation>(name, parent);
        anim._frontSprites = Sprite("front", anim.transform, PlayerClips);
        anim._backSprites = Sprite("back", anim.transform, PlayerClips);
        foreach (string balloon in new[] { "MalPung_toilet", "MalPung_toiletPaper" })
            Add<UISprite>("balloon", Add<UIPanel>(balloon, anim.transform).transform).gameObject.SetActive(false);
        return anim.gameObject;
    }
}
