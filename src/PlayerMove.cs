/*
 * Drives the player character as a Unity component. Awake loads the purchase data, swaps in the
 * skin model, applies the music on/off setting, finds the joystick and the hint panels, and
 * registers one state object per PlayerStateKind in a state machine. Start finds the stage UI
 * manager and enters the Start state. Every frame, Update steps the state machine, and the state
 * objects call back into the transition, animation, movement and BGM methods here through
 * IPlayerMove. PlayerEntity.Update also calls ToNormal, ToImpactB, ToDeathA and ShowBalloonPanel
 * on this component, and movement speed comes from the PlayerEntity singleton.
 */
using UnityEngine;
using System;

/*
 * 플레이어 캐릭터를 이동시킨다<br>
 */

[AddComponentMenu("Quadelin/Player Move")]
[RequireComponent(typeof(Rigidbody))]
public class PlayerMove : MonoBehaviour, IPlayerMove {
    EffectSoundControl _soundControl;

	/// <summary>
	/// Created in Awake, so calling any To... or ChangeState method before Awake has run hits a
	/// null reference.
	/// </summary>
	public StateMachine<PlayerStateKind> _stateMachine;
	
	/// <summary>
	/// Replaced in Awake by the PlayerLeftJoystick on the scene object named "Joystick", so a value
	/// set in the inspector is overwritten.
	/// </summary>
	public PlayerLeftJoystick _joystick;

	/// <summary>
	/// Awake sets this either to the default child animation or to the PlayerAnimation of the
	/// instantiated skin prefab.
	/// </summary>
	public PlayerAnimation _playerAnim;

	/// <summary>
	/// The player anim.
	/// </summary>
	public  PlayerAnimation PlayerAnim {
	     get { return _playerAnim; }
	}

	/// <summary>
	/// Awake replaces this with the first Rigidbody found on this object or its children.
	/// </summary>
	public Rigidbody _pivot;

    /// <summary>
    /// Taken in Start from the "Anchor Player UI" object.
    /// </summary>
    public StageUIManager _uiManager;

    public UIPanel _seekToilet;
    public UIPanel _seekToiletPaper;
    public BGMManager _bgmManager;
    public AudioSource _bgm_onoff;

    /// <summary>
    /// Plays the use an effect sound.
    /// </summary>
    /// <param name="col">Col.</param>
    void OnTriggerEnter(Collider col) {
        // Only the sound is played here; this method changes no PlayerEntity counters.
        if (col.tag == "Coin")
        {
            _soundControl.PlayOneShot(SoundType.Coin);
        }
    }

	public void UIManagerChangeState (SUIMStateConstants sUIMStateConstants)
	{
		_uiManager.ChangeState (sUIMStateConstants);
	}

    /// <summary>
    /// 매니저를 거치지 않고 JoyStick을 얻어올려고 할 때 사용합니다. 메서드를 통해서 얻어오세요.
    /// </summary>
    /// <value>The joystick.</value>
    public PlayerLeftJoystick Joystick
    {
        get
        {
            return _joystick;
        }
    }
    /// <summary>
    /// 조이스틱을 통해 입력된 정보를 기반으로 플레이어 캐릭터를 이동시킵니다
    /// </summary>
    public void MoveByJoystick() {
        // 입력값을 받는 곳
        transform.Translate( _joystick.position * PlayerEntity.Instance.MoveSpeed, Space.World );
    }


    /// <summary>
    /// 조이스틱을 통해 입력된 정보를 기반으로 방향을 4방향 카테고리 방식으로 결정합니다
    /// </summary>
    public void GetMoveToDirectionByJoystick() {
        // Picks a quadrant from the signs of x and y. For example, (0.3, -0.5) gives South and
        // (-0.1, 0.2) gives North; a zero component counts as non-negative.
        PlayerEntity.Instance.GetMoveToDirection(_joystick.position);
    }

    /// <summary>
    /// 지정된 상태로 플레이어 캐릭터의 스프라이트를 변경합니다
    /// </summary>
    public void SetAnimation( PlayerState playerState, CharDirection charDirection ) {
        _playerAnim.SetAnimation( playerState, charDirection );
    }

    /// <summary>
    /// 지정된 상태로 플레이어 캐릭터의 스프라이트를 변경하고 애니메이션이 완료되면 한번만 동작하도록 합니다
    /// </summary>
    public void SetAnimationOnce( PlayerState playerState, CharDirection charDirection, SpriteBase.AnimCompleteDelegate onComplete ) {
        // The callback runs when the one-shot animation ends. The state classes use it to set a
        // flag that their Update then checks.
        _playerAnim.SetAnimationOnce( playerState, charDirection, onComplete );
    }

    /// <summary>
    /// 현재 캐릭터의 상태를 시작 상태로 변경합니다
    /// </summary>
    public void ToStart() {
        _stateMachine.ChangeState( PlayerStateKind.Start );
    }

    public void ToNormal() {
		// Clearing the constraints and then freezing only rotation undoes the FreezeAll applied by
		// ToDeathA and ToDeathB, so the body can move again but still cannot tip over.
		rigidbody.constraints = RigidbodyConstraints.None;
		rigidbody.constraints = RigidbodyConstraints.FreezeRotation;

        _stateMachine.ChangeState( PlayerStateKind.Normal );
    }
    /// <summary>
    /// 현재 캐릭터의 상태를 대기 상태로 변경합니다
    /// </summary>
    public void ToIdleA() {
        _stateMachine.ChangeState( PlayerStateKind.IdleA );
    }

    /// <summary>
    /// 현재 캐릭터의 상태를 대기 상태로 변경합니다
    /// </summary>
    public void ToIdleB() {
        _stateMachine.ChangeState( PlayerStateKind.IdleB );
    }

    /// <summary>
    /// 현재 캐릭터의 상태를 이동 상태로 변경합니다
    /// </summary>
    public void ToWalkA() {
        _stateMachine.ChangeState( PlayerStateKind.WalkA );
    }

    /// <summary>
    /// 현재 캐릭터의 상태를 이동 상태로 변경합니다
    /// </summary>
    public void ToWalkB() {
        _stateMachine.ChangeState( PlayerStateKind.WalkB );
    }

    /// <summary>
    /// 현재 캐릭터의 상태를 달리기 상태로 변경합니다
    /// </summary>
    public void ToRunning() {
        _stateMachine.ChangeState( PlayerStateKind.Running );
    }

    /// <summary>
    /// 현재 캐릭터의 상태를 물리 충돌시 상태로 변경합니다
    /// </summary>
    public void ToImpactA() {

        // GetInt returns 0 when the key is missing, so the tip appears only on the first crash
        // ever; after that the stored value is 1.
        if (PlayerPrefs.GetInt("FirstCrash") == 0)
        {
            int count = 0;
            count++;

            PlayerPrefs.SetInt("FirstCrash", count);

            GameObject PopUp_Fisrst_Crash_tip = GameObject.Find("PopUp_Fisrst_Crash_tip");
            QuadelinUtil.SetActive(PopUp_Fisrst_Crash_tip, true);

            // Setting the time scale to zero freezes time-based play while the tip is open. The
            // state change below still happens right away.
            Time.timeScale = 0.0f;
        }


        _stateMachine.ChangeState( PlayerStateKind.ImpactA);

    }
    /// <summary>
    /// 현재 캐릭터의 상태를 물리 충돌시 상태로 변경합니다
    /// </summary>
    public void ToImpactB() {
        _stateMachine.ChangeState( PlayerStateKind.ImpactB );
    }

    /// <summary>
    /// 현재 캐릭터의 상태를 치료 상태로 변경합니다
    /// </summary>
    public void ToCure() {
        _stateMachine.ChangeState( PlayerStateKind.Cure );
    }

    public void ToDeathA() {
		// Without a diaper, the on-screen controls are hidden, since this death leads to
		// GoalFailed. With a diaper they stay visible, because StateDeathA uses up the diaper and
		// moves on to Cure.
		GamePurchaseData itemData = GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.GetData();
		if (!itemData.haveDiaper)
		{
			GameObject RightBtn = GameObject.Find("RightBtn");
			GameObject Joystick = GameObject.Find("Joystick");
			QuadelinUtil.SetActive(RightBtn,false);
			QuadelinUtil.SetActive(Joystick,false);

		}


		// FreezeAll together with VelocityZero holds the body in place during death; ToNormal
		// releases it.
		rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		VelocityZero ();
        _stateMachine.ChangeState( PlayerStateKind.DeathA );
    }

    /// <summary>
    /// Does the same as ToDeathA but enters the DeathB state.
    /// </summary>
    public void ToDeathB() {

        GamePurchaseData itemData = GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.GetData();
        if (!itemData.haveDiaper)
        {
            GameObject RightBtn = GameObject.Find("RightBtn");
            GameObject Joystick = GameObject.Find("Joystick");
            QuadelinUtil.SetActive(RightBtn, false);
            QuadelinUtil.SetActive(Joystick, false);
             
        }

		rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		VelocityZero ();
        _stateMachine.ChangeState( PlayerStateKind.DeathB );
    }
	public void ToGodStart() {
        _stateMachine.ChangeState( PlayerStateKind.GodStart );
    }
    public void ToGodIdle() {
        _stateMachine.ChangeState( PlayerStateKind.GodIdle );
    }

     public void ToGodWalk() {
         _stateMachine.ChangeState( PlayerStateKind.GodWalk );
     }

    public void ToGoalFailed() {
        _stateMachine.ChangeState( PlayerStateKind.GoalFailed );
    }

    public void ToGoalSuccess() {
        // The collider is turned off so the player gets no further triggers or collisions after
        // reaching the goal.
        collider.enabled = false;

        _stateMachine.ChangeState( PlayerStateKind.GoalSuccess );
    }

    /// <summary>
    /// Generic entry point. StateDeathA uses it to switch to whichever next state it has chosen.
    /// </summary>
    public void ChangeState( PlayerStateKind stateName ) {
        _stateMachine.ChangeState( stateName );
    }

    /// <summary>
    /// Static, so it is shared across instances. Awake sets it to this GameObject's name, and the
    /// last Awake to run decides its value.
    /// </summary>
    public static string PlayerName = string.Empty;

    /// <summary>
    /// The BGM methods forward to the manager that Awake gets from BGMManager.GetInstance.
    /// </summary>
    public void PlaySuccessBGM() {
        _bgmManager.PlaySuccessBGM();
    }
    public void PlayFailedBGM() {
        _bgmManager.PlayFailedBGM();
    }
    public void PlayGodModeBGM() {
        _bgmManager.PlayGodModeBGM();
    }
    public void PlayCriticalBGM() {

        
        _bgmManager.PlayCriticalBGM();
    }
    public void PlayNormalBGM() {

        _bgmManager.PlayNormalBGM();


    }

    /// <summary>
    /// For every skin other than Normal, _skinPrefabs must hold that skin's prefab at index
    /// (int)skin - 1; for example, a skin whose enum value is 3 uses element 2.
    /// </summary>
    public SkinTypes _skinType;
    public GameObject[] _skinPrefabs; //한번에 넣어줍시다.
    public PlayerAnimation normal;

    void Awake () {
        // This must run before ReplaceToSKinCharacter so the default child animation can be found
        // and later destroyed.
        normal = this.GetComponentInChildren<PlayerAnimation> ();
         
		_soundControl = EffectSoundControl.GetInstance ();


        GamePurchaseData itemData = GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.GetData();
        // Copies the purchased skin into the singleton early; OnStageInitialize sets it again from
        // the same data.
        PlayerEntity.Instance.SelectedSkin = itemData.selectedSkin;

        _skinType = PlayerEntity.Instance.SelectedSkin; //Load From GameDB

        if (_skinType != SkinTypes.Normal)
        {
            ReplaceToSKinCharacter ();
        }
        else
        {
            _playerAnim = normal;
        }


		// The Marathoner's stamina bar is hidden, because the CurrentStamina setter ignores every
		// write for that skin, so its stamina never changes.
		if (GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.GetSkin() == SkinTypes.Marathoner) {
			GameObject StaminaBar = GameObject.Find ("Stamina Progress Bar");
			QuadelinUtil.SetActive(StaminaBar,false);	

		}

        _bgmManager = BGMManager.GetInstance();
        GameObject.Find("[BGM Manager]").GetComponent<BGMManager>();
        _bgm_onoff = GameObject.Find("[BGM Manager]").GetComponent<AudioSource>();

        // A value of 0, which is also what GetInt returns when the key is missing, means music on;
        // any other value mutes the BGM source.
        if (PlayerPrefs.GetInt("BGM_ONOFF") == 0)
        {
            _bgm_onoff.volume = 1.0f;
            BGMClick.BGM = true;
        }
        else
        {
            _bgm_onoff.volume = 0.0f;
            BGMClick.BGM = false;
        }

        _stateMachine = new StateMachine<PlayerStateKind>( "PlayerMove", true);

        PlayerName = name;

		_joystick = GameObject.Find("Joystick").GetComponent<PlayerLeftJoystick>();
        _pivot = GetComponentInChildren<Rigidbody>();

		GetToiletAndToiletPaperSeekPanel ();

        // Each state gets this component so it can call back through IPlayerMove. Every kind used
        // by the To... methods is registered here.
        _stateMachine.RegisterState(PlayerStateKind.Start, new StateStart(this), "Start");
        _stateMachine.RegisterState(PlayerStateKind.Normal, new StateNormal(this), "Normal");

        _stateMachine.RegisterState(PlayerStateKind.IdleA, new StateIdleA(this), "IdleA");
        _stateMachine.RegisterState(PlayerStateKind.WalkA, new StateWalkA(this), "WalkA");

        _stateMachine.RegisterState(PlayerStateKind.Running, new StateRunning(this), "Running");

        _stateMachine.RegisterState(PlayerStateKind.ImpactA, new StateImpactA(this), "ImpactA");
        _stateMachine.RegisterState(PlayerStateKind.ImpactB, new StateImpactB(this), "ImpactB");

        _stateMachine.RegisterState(PlayerStateKind.IdleB, new StateIdleB(this), "IdleB");
        _stateMachine.RegisterState(PlayerStateKind.WalkB, new StateWalkB(this), "WalkB");

        _stateMachine.RegisterState(PlayerStateKind.Cure, new StateCure(this), "Cure");

        _stateMachine.RegisterState(PlayerStateKind.DeathA, new StateDeathA(this), "DeathA");
        _stateMachine.RegisterState(PlayerStateKind.DeathB, new StateDeathB(this), "DeathB");

        _stateMachine.RegisterState(PlayerStateKind.GodStart, new StateGodStart(this), "GodStart");

        _stateMachine.RegisterState( PlayerStateKind.GodIdle, new StateGodIdle(this), "GodIdle" );

        _stateMachine.RegisterState(PlayerStateKind.GodWalk, new StateGodWalk(this), "GodWalk");

        _stateMachine.RegisterState(PlayerStateKind.GoalFailed, new StateGoalFailed(this), "GoalFailed");

        _stateMachine.RegisterState(PlayerStateKind.GoalSuccess, new StateGoalSuccess(this), "GoalSuccess");
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame. _playerAnim is pointed at the new skin, so the
    /// old animation is not used after this.
    /// </summary>
    void ReplaceToSKinCharacter ( )
    {

        Destroy(normal.gameObject);
        
        GameObject toiletKing = GameObject.Instantiate(_skinPrefabs[(int)_skinType - 1], 
                                                       Vector3.zero, 
                                                       Quaternion.identity) as GameObject;
        // The prefab is parented and then given a zero local position and rotation, so the skin
        // sits exactly on the player's origin.
        toiletKing.transform.parent = transform;
        toiletKing.transform.localPosition = Vector3.zero;
        toiletKing.transform.localRotation = Quaternion.identity;

        _playerAnim = toiletKing.GetComponent<PlayerAnimation> ();

    }
    /// <summary>
    /// 플레이어 캐릭터의 자식 UIPanel 컴포넌트들을 가져옵니다
    /// </summary>
    void GetToiletAndToiletPaperSeekPanel() {
        // Without includeInactive, GetComponentsInChildren skips inactive objects, so both hint
        // panels must be active when Awake runs.
        UIPanel[] uiPanels = GetComponentsInChildren<UIPanel>();

        foreach (UIPanel panel in uiPanels) {
            // Panels are matched by GameObject name and any other panels are ignored. If a name
            // appears more than once, the last match wins.
            switch (panel.name) {
                case "MalPung_toilet":
                    _seekToilet = panel;
                    break;

                case "MalPung_toiletPaper":
                    _seekToiletPaper = panel;
                    break;
            }

        }
    }



    /// <summary>
    /// 전체 캐릭터 스프라이트의 70%의 시간이 지나면 손그림 팝업창을 보여줘야 하는데 이 기능을 실행한다.
    /// </summary>
    /// <param name="show">If set to <c>true</c> show.</param>
    public void ShowBalloonPanel( bool show) {
        // Passing false hides both hints. Passing true shows the toilet hint when the player
        // already has toilet paper, and the toilet-paper hint otherwise. PlayerEntity.Update calls
        // this with true once, when 70% of the limit time has passed.
        if (!show) {
            NGUITools.SetActiveChildren(_seekToilet.gameObject, false);
            NGUITools.SetActiveChildren(_seekToiletPaper.gameObject, false);
        } else {
            if (PlayerEntity.Instance.HaveToiletPaper) {
                NGUITools.SetActiveChildren(_seekToilet.gameObject, true);
                NGUITools.SetActiveChildren(_seekToiletPaper.gameObject, false);
            } else {
                NGUITools.SetActiveChildren(_seekToilet.gameObject, false);
                NGUITools.SetActiveChildren(_seekToiletPaper.gameObject, true);
            }
        }
    }

	/// <summary>
	/// 화장지를 먹었을 경우 흰색 효과 가나게 만드는 곳.
	/// </summary>
	public void ToiletPaperGet() {
        _soundControl.PlayOneShot(SoundType.ToiletPaperGet);
        EffectControlModule.Instance.StartEffect((uint)EffectControlTable.EffectTypes.ActiveLightHit );
	}

    /// <summary>
    /// 플레이어 캐릭터의 자식 UIPanel 컴포넌트들을 가져옵니다
    /// </summary>
    void GetUIPanels() {
        // Uses the same name matching as GetToiletAndToiletPaperSeekPanel; Awake calls that
        // method.
        UIPanel[] uiPanels = GetComponentsInChildren<UIPanel>();

        foreach (UIPanel panel in uiPanels) {
            switch (panel.name) {
                case "MalPung_toilet":
                    _seekToilet = panel;
                    break;

                case "MalPung_toiletPaper":
                    _seekToiletPaper = panel;
                    break;
            }

        }
    }

    // Use this for initialization
    void Start () {
		GameObject anchorPlayerUI = GameObject.Find( "Anchor Player UI" );
		_uiManager = anchorPlayerUI.GetComponent<StageUIManager>();

		// If the manager is missing, this logs an error and pauses the editor through Debug.Break.
		if (_uiManager == null) {
			Debug.LogError("StageUIManager의 레퍼런스를 가져올 수 없습니다.");
			Debug.Break();
		}

        // Entered in Start rather than Awake, so all states are already registered.
        ChangeState( PlayerStateKind.Start );
        
	}

    public void VelocityZero()
    {
        rigidbody.velocity = Vector3.zero;
        // Sleep stops the body from being simulated until something wakes it, after its velocity
        // has been zeroed.
        rigidbody.Sleep();

    }
	
	// Update is called once per frame
	void Update () {
		_stateMachine.Update();
    }
}
