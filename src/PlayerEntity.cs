using UnityEngine;

/// <summary>
/// Process-wide singleton holding one run's player state; Clear resets per-run flags and
/// OnStageInitialize then loads stage and purchase data.
/// </summary>
public class PlayerEntity {
    // groupNo 6 * 6의 스테이지 그룹의 MAX를 표시합니다.
    public const uint MaxGroupCount = 6;
    // 스테이지 그룹 6개의 스테이지 MAX를 표시합니다.
    public const uint MaxStageCount = 6;

    // 기본 회당 획득할 수 있는 크레딧의 량입니다.
    public const uint CreditUnit = 10;

    // Player 유닛의 기본 최대 스태미너.
    public const float BaseMaxStaminaConst = 3.0f;

    /// <summary>
    /// Stamina drained or regained per second; Update drains at this rate while running and regains
    /// at half of it otherwise.
    /// </summary>
    public const float StaminaStep = 1.0f;

    /// <summary>
    /// Seconds of god mode; Update counts it down only in GodMode and resets it in every other
    /// status but Dead.
    /// </summary>
    public const float MaxGodModeTime = 10.0f;

    /// <summary>
    /// Seconds added to the stage limit time when a diaper is owned.
    /// </summary>
    const float DiaperEffect = 50.0f;

    float _gameTime;
    bool _alreadyDeath;

    TargetScene _currentStageName;
    public float GameTime {
        get { return _gameTime; }
        set { _gameTime = value; }
    }

    public TargetScene CurrentStageName {
        get { return _currentStageName; }
        set { _currentStageName = value; }
    }

	public TargetScene NextStage { get; set; }

	public string NextStageName { get; set; }

	
	uint _currentStageNo = 1;
	/// <summary>
	/// 화면에 표현될 현재 스테이지 값을 설정합니다.
	/// </summary>
	/// <value>The current index of the stage.</value>
	public uint CurrentStageNo {
        get { return _currentStageNo; }
		set { _currentStageNo = value; }
	}

	uint _currentGroupNo = 1;
	/// <summary>
	/// 화면에 표현될 현재 스테이지 그룹 값을 설정합니다.
	/// </summary>
	/// <value>The current index of the stage group.</value>
	public uint CurrentGroupNo {
        get { return _currentGroupNo; }
		set { _currentGroupNo = value; }
	}

    /// <summary>
    /// Gets or sets the stamina maximum.
    /// 레벨에 따라 Stamina 최대치는 업데이트된다.
    /// </summary>
    /// <value>The stamina maximum.</value>
    public float MaxStamina { get; set; }

    /// <summary>
    /// 스테이지 그룹과 스테이지 정보를 설정하기 위해 호출합니다. 설정된 정보를 통해 클리어시 필요한 팩터(속도, 점수 배율 등)를 결정합니다.
    /// </summary>
    /// <param name="groupNo">Group no.</param>
    /// <param name="stageNo">Stage no.</param>
    public static void OnStageInitialize( uint groupNo, uint stageNo )
    {
        // Group and stage are stored before the lookup so the shown numbers match the data even if
        // later steps throw.
        Instance.CurrentGroupNo = groupNo;
        Instance.CurrentStageNo = stageNo;

		GameStageData data = GameDataInstance<GameStageDataTask, GameStageData>.Instance.GetStage( groupNo, stageNo );

        /// 기본 제한 시간값 업데이트
        Instance.BaseLimitTime = data.baseLimitTime;

        /// 목표달성
        Instance.ObjectiveTime = data.objectiveTime;

        /// 점수
        Instance.EarnCreditsRatio = data.earnCreditsRatio;

        /// 최소 충돌 횟수
        Instance.MinCrashCount = data.minImpactCount;
        
        /// 스타 보너스 점수(별 하나당)
        StageEntity.MissionBonus = 1000;
        
        /// 클리어 보너스 점수
        StageEntity.ClearBonus = 1000;


		// Purchase data decides skin, speed bonuses, stamina and limit time; it is read fresh on
		// every stage start.
		GamePurchaseData itemData = GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.GetData();

        /// 플레이어 캐릭터 상태
        Instance.SelectedSkin = itemData.selectedSkin;

         /// 플레이어 캐릭터 상태 파워업 / 각각에 따른 특수 상태
         switch (Instance.SelectedSkin)
        {
            // Skin perks only ever set flags true here; Clear resets HaveToiletPaper and Have2x.
            case SkinTypes.Mummy:
                Instance.HaveToiletPaper = true;
                break;

            case SkinTypes.Alien:
                Instance.Have2x = true;
                break;
        }
        
        //shoeLevel
        float[,] speed_addtionTableShoe = {	// 최대 속도 에 대한 보정 
				{0.0f, 0.0f, 0.0f},							// 0 레벨일 경우 0 
				{0.0f, 0.0f, 0.4f},							// 1 레벨일 경우 -
				{0.0f, 0.2f, 0.6f},							// 2 레벨일 경우 -
				{0.3f, 0.5f, 0.6f},							// 3 레벨일 경우 -
                {1.0f, 1.0f, 0.8f},                          // 4 레벨일 경우 -
                {1.0f, 1.5f, 1.0f},                          // 5 레벨일 경우 -
			}; 

        // shoesLevel indexes the table rows directly, so it must be 0 to 5 or the array access
        // throws.
        Instance.SpeedAdditiveCritical = speed_addtionTableShoe[ itemData.shoesLevel, 0 ];
        Instance.SpeedAdditiveRunning = speed_addtionTableShoe[ itemData.shoesLevel, 1 ];
        Instance.SpeedAdditiveNormal = speed_addtionTableShoe[ itemData.shoesLevel, 2 ];

        /// 인내력
        Instance.MaxStamina = itemData.neckTieLevel * 1.0f + 3f; //넥타이 레벨에 비례
        // Example: neckTieLevel 2 gives MaxStamina 5, and the run starts full; for the Marathoner
        // skin this write is ignored.
        Instance.CurrentStamina = Instance.MaxStamina;

        /// 오줌量
        Instance.MaxLimitTime = Instance.BaseLimitTime + ( itemData.haveDiaper ? DiaperEffect : 0.0f );
        
        // 벨트 레벨에 비례하여 제한 시간 추가.
        Instance.MaxLimitTime += itemData.beltLevel * 5.0f;
    }

    /// <summary>
    /// 플레이어의 상태를 설정하거나 가져옵니다
    /// </summary>
    public SkinTypes SelectedSkin { get; set; }

    /// <summary>
    /// 플레이어 캐릭터가 달릴때 추가 버프 상수
    /// </summary>
    public float SpeedAdditiveRunning { get; set; }

    /// <summary>
    /// 플레이어 캐릭터가 정상일때 추가 버프 상수
    /// </summary>
    public float SpeedAdditiveNormal { get; set; }

    /// <summary>
    /// 플레이어 캐릭터가 츄라이또일때 추가 버프 상수
    /// </summary>
    public float SpeedAdditiveCritical { get; set; }

    /// <summary>
    /// 목표 시간을 설정하거나 가져옵니다
    /// </summary>
    public float ObjectiveTime { get; set; }

    /// <summary>
    /// 최소 충돌 횟수를 설정하거나 가져옵니다
    /// </summary>
    public uint MinCrashCount { get; set; }

    /// <summary>
    /// Starts at 3, matching a zero-level necktie, until OnStageInitialize sets it.
    /// </summary>
    float _currentStamina = BaseMaxStaminaConst; //not Sharing Data.
    /// <summary>
    /// 현재 스태미너 값을 설정하거나 가져옵니다
    /// </summary>
    public float CurrentStamina {
        get {
            return _currentStamina;
        }
        set {
            // With the Marathoner skin every write is dropped, so stamina never drains or refills
            // and the bar stays where it was.
            if (SelectedSkin != SkinTypes.Marathoner) {
                _currentStamina = value;
            }
        }
    }

    /// <summary>
    /// 현재 스태미너 값을 퍼센테이지로 지정하거나 얻어냅니다
    /// not Sharing Data.
    /// </summary>
    public float CurrentStaminaPercentage {
        get {
            // No guard against MaxStamina being 0, which would give NaN or infinity before the
            // first stage start.
            return CurrentStamina / MaxStamina;
        }
    }

    float _godModeLimitTime = MaxGodModeTime;
    /// <summary>
    /// 갓모드의 최대 가능 시간을 설정합니다
    /// </summary>
    public float GodModeLimitTime {
        get {
            return _godModeLimitTime;
        }
        set {
            _godModeLimitTime = value;
        }
    }


    bool[] _earnStars = new bool[3];
    /// <summary>
    /// 현재 레벨에서 몇개의 별을 획득했는지 설정을 하거나 가짐니다
    /// </summary>
    public bool[] EarnStars {
        get {
            return _earnStars;
        }
        set {
            _earnStars = value;
        }
    }

    // 0 ~ 1
    public float CurrentLimitPercentage {
        get {
            // Clamped to 0..1 so a limit time past the maximum still reads as full.
            return Mathf.Clamp(
                CurrentLimitTime / MaxLimitTime,
                0, 1
                );
        }
    }

    /// <summary>
    /// 캐릭터의 기본 제한시간을 포함한 모든 최대 한정된 시간 자원값을 설정하거나 가져옵니다
    /// </summary>
    public float BaseLimitTime { get; set; }

    public float MaxLimitTime { get; set; }

    float _currentlimitTime;
    /// <summary>
    /// 현재 제한 요소중 시간 요소의 값을 설정하거나 가져옵니다
    /// </summary>
    public float CurrentLimitTime {
        get {
            return _currentlimitTime;
        }
        set {
            _currentlimitTime = value;
            // Negative values are floored to zero; there is no upper bound here, the death check
            // in Update handles that.
            if (_currentlimitTime < 0.0f) {
                _currentlimitTime = 0.0f;
            }
        }
    }

    float _finalClearTime;
    /// <summary>
    /// 스테이지 클리어에 걸린 시간을 설정하거나 가져옵니다
    /// </summary>
    public float FinalClearTime {
        get {
            return _finalClearTime;
        }
        set {
            _finalClearTime = value;
        }
    }

    uint _credits;
    /// <summary>
    /// 스테이지 클리어 점수를 설정하거나 가져옵니다
    /// </summary>
    public uint Credits {
        get {
            return _credits;
        }
        set {
            _credits = value;
        }
    }

    PlayerStatus _status = PlayerStatus.Normal;
    /// <summary>
    /// 플레이어 캐릭터의 상태를 가져오거나 설정합니다
    /// </summary>
    public PlayerStatus Status {
        get {
            return _status;
        }
        set {
            _status = value;
        }
    }

    float _moveSpeed = 1.0f;
    /// <summary>
    /// 플레이어 캐릭터의 이동 속도를 가져옵니다
    /// </summary>
    public float MoveSpeed {
        get {
            // Any other status, such as Cure or Dead, leaves the last computed base speed in
            // place.
            switch (_status) {
                case PlayerStatus.Normal:
                    if (Instance.SelectedSkin != SkinTypes.Santa)
                    {
                        _moveSpeed =  1.0f + SpeedAdditiveNormal;
                    }
                    else
                    {
                        // Example: Santa with normal bonus 0.4 moves at (1 + 0.4) * 2 = 2.8 units
                        // before time scaling.
                        _moveSpeed = (1.0f + SpeedAdditiveNormal) * 2.0f;
                    }
                    break;
                case PlayerStatus.Critical:
                    if (Instance.SelectedSkin != SkinTypes.Yoga)
                    {
                        _moveSpeed = 0.5f + SpeedAdditiveCritical;
                    }
                    else
                    {
                        // Yoga ignores the critical slowdown and uses the normal speed instead.
                        _moveSpeed = 1.0f + SpeedAdditiveNormal;
                    }
                    break;
                case PlayerStatus.Running:
                    if (Instance.SelectedSkin != SkinTypes.Cat)
                    {
                        _moveSpeed = 2.0f + SpeedAdditiveRunning;
                    }
                    else
                    {
                        _moveSpeed = (2.0f + SpeedAdditiveRunning) * 2.0f;
                    }
                    break;
                case PlayerStatus.GodMode:
                    _moveSpeed = 2.0f + SpeedAdditiveRunning;
                    break;
            }
            // Returns distance for this frame, so callers multiply it by a direction and must not
            // scale by deltaTime again.
            return _moveSpeed * GameSystem.TimeScale * Time.deltaTime;
        }
    }

    CharDirection _direction = CharDirection.South;
    public CharDirection Direction { 
        get {
            return _direction;
        }
        set{
            _direction = value;
        }
    }

    bool _isCollidable = true;
    public bool IsCollidable { 
        get {
            return _isCollidable;
        }
        set{
            _isCollidable = value;
        } 
    }

    bool _isPause;
    public bool IsPause {
        get {
            return _isPause;
        }
        set {
            _isPause = value;
        }
    }

    bool _isSuccess;
    public bool IsSuccess {
        get {
            return _isSuccess;
        }
        set {
            _isSuccess = value;
        }
    }

    bool _isDead;
    public bool IsDead {
        get {
            return _isDead;
        }
        set {
            _isDead = value;
        }
    }

    bool _haveToiletPaper;
    public bool HaveToiletPaper {
        get {
            return _haveToiletPaper;
        }
        set {
            _haveToiletPaper = value;
        }
    }

	bool _haveMagnetic;
	public bool HaveMagnetic {
		get {
			return _haveMagnetic;
		}
		set {
			_haveMagnetic = value;
		}
	}
	
	
	bool _have2x;
    public bool Have2x {
        get {
            return _have2x;
        }
        set {
            _have2x = value;
        }
    }

    bool _isRunning;
    public bool IsRunning {
        get {
            return _isRunning;
        }
        set {
            _isRunning = value;
        }
    }

    bool _isCritical;
    public bool IsCritical {
        get {
            return _isCritical;
        }
        set {
            _isCritical = value;
        }
    }

    bool _isMoving;
    public bool IsMoving {
        get {
            return _isMoving;
        }
        set {
            _isMoving = value;
        }
    }

    bool _isTimeOver;
    public bool IsTimeOver {
        get {
            return _isTimeOver;
        }
        set {
            _isTimeOver = value;
        }
    }

    bool _isGameOver;
    public bool IsGameOver {
        get {
            return _isGameOver;
        }
        set {
            _isGameOver = value;
        }
    }
    
    uint _crashCount;
    public uint CrashCount {
        get {
            return _crashCount;
        }
        set {
            _crashCount = value;
        }
    }
    
    uint _earnCoinCount;
    public uint EarnCoinCount {
        get {
            return _earnCoinCount;
        }
        set {
            _earnCoinCount = value;
        }
    }

    uint _totalCoinCount;
    public uint TotalCoinCount {
        get {
            return _totalCoinCount;
        }
        set {
            _totalCoinCount = value;
        }
    }

    public uint CalcEarnCoinRatio() {
        // Percentage rounded to the nearest whole number: 2 of 3 coins gives (0.6667 + 0.005) *
        // 100 = 67. With zero total coins the division yields NaN or infinity before the cast.
        return (uint)((((float)Instance.EarnCoinCount) / ((float)Instance.TotalCoinCount) + 0.005f) * 100);
    }

    /// <summary>
    /// Group and stage go back to 1; skin, speed bonuses, limit times and EarnStars are kept until
    /// the next OnStageInitialize.
    /// </summary>
    public void Clear()
    {
        Direction = CharDirection.South;

        CrashCount = 0;
        EarnCoinCount = 0;
        TotalCoinCount = 0;

        IsCritical = false;
        IsDead = false;
        IsGameOver = false;
        IsMoving = false;
        IsRunning = false;
        IsTimeOver = false;
        IsSuccess = false;
        IsPause = false;

        HaveToiletPaper = false;
        HaveMagnetic = false;
        Have2x = false;

        CurrentGroupNo = 1;
        CurrentStageNo = 1;

        GameTime = 0.0f;

        CurrentLimitTime = 0.0f;
        // Must run after MaxStamina holds the wanted value; the caller runs OnStageInitialize
        // afterwards, which sets it again.
        CurrentStamina = MaxStamina;

        Credits = 0;

        Status = PlayerStatus.Normal;
    }

    public uint CalcTotalCredits() {
        return 0;
    }

    private PlayerEntity() {
    }

    static PlayerEntity sInstance = new PlayerEntity();
    public static PlayerEntity Instance {
        get { return sInstance; }
    }

	/// <summary>
	/// 메눈에서 설정된 xxxStage으로 입장했을 시 Next Stage 를 설정해 주기 다라 그 후 클리어 씬으로 즉시 넘어가지 도록 한다.
	/// </summary>
	public static void PrepareNextStage() {
		uint currentGI = PlayerEntity.Instance.CurrentGroupNo;
		uint currentSI = PlayerEntity.Instance.CurrentStageNo;
		
		// Group past the last one sends play back to the stage select scene.
		if (currentGI > MaxGroupCount) {
			PlayerEntity.Instance.NextStageName = "01_stage_select";
		} else {
			// 마지막 스테이지 그룹이면 스테이지 선택으로 넘어가라.
			if (currentGI == MaxGroupCount ) {
				PlayerEntity.Instance.NextStageName = string.Format( "01_stage_select_Group_01", currentGI );
			} else {
				// 현재 스테이지 그룹의 스테이지가 마지막 스테이지가 아니면
				if (currentSI >= 1 && currentSI < MaxStageCount) {
					// Example: group 2, stage 3 gives "Stage_2_04"; {1:00} pads the stage to two
					// digits.
					currentSI++;

					PlayerEntity.Instance.NextStageName = 
						string.Format( "Stage_{0}_{1:00}", currentGI, currentSI );
				}
				else if (currentSI == MaxStageCount) {
					// This scene name is checked explicitly and skips building the next group's
					// stage name.
					if (Application.loadedLevelName == "Stage_5_06") {
						PlayerEntity.Instance.NextStageName = "01_stage_select_Group_01";
						return;
					}
					// Last stage of a group moves to stage 01 of the next group. A stage number of
					// 0 or above 6 leaves NextStageName unchanged.
					PlayerEntity.Instance.NextStageName = string.Format( "Stage_{0}_{1:00}", currentGI + 1, 1 );
				}	
			}
		}
    }
    
    public float EarnCreditsRatio { get; set; }

    public void GetMoveToDirection(Vector3 deltaPostion) {
        // 입력값을 받는 곳
        // 4방향으로 플레이어의 스프라이트의 상태가 변경되고 그 상태가 지속되도록 한다.
        Direction = CharDirection.South;

        // Input is mapped by quadrant, not angle: zero input on both axes counts as East.
        if (deltaPostion.x >= 0.0f && deltaPostion.y >= 0.0f) {
            Direction = CharDirection.East;
        }
        else if (deltaPostion.x < 0.0f && deltaPostion.y >= 0.0f) {
            Direction = CharDirection.North;
        }
        else if (deltaPostion.x < 0.0f && deltaPostion.y < 0.0f) {
            Direction = CharDirection.West;
        }
        else if (deltaPostion.x >= 0.0f && deltaPostion.y < 0.0f) {
            Direction = CharDirection.South;
        }
    }

    public void Update(IPlayerMove playerMove, float deltaTime) {
        switch (Status) {
            case PlayerStatus.GodMode:
                // God mode counts down while active; on expiry the state changes and the timer and
                // limit time are not advanced this frame.
                GodModeLimitTime -= deltaTime;
                if (GodModeLimitTime <= 0.0f) {
                    playerMove.ToNormal();
                    return;
                }
                break;

            case PlayerStatus.Running:
                CurrentStamina -= deltaTime * StaminaStep;
                // The IsDead guard keeps an already dead player from being sent to ImpactB;
                // stamina is then pinned to zero.
                if (CurrentStamina <= 0.0f && !IsDead) {
                    playerMove.ToImpactB();
                    CurrentStamina = 0.0f;
                    return;
                }
                break;

            case PlayerStatus.Dead:
                break;

            default:
                // Any status other than GodMode, Running or Dead refills the god mode timer to its
                // full length.
                GodModeLimitTime = MaxGodModeTime;

                if (!Instance.IsDead) {
					CurrentStamina += deltaTime * StaminaStep * 0.5f;
					if (CurrentStamina > MaxStamina)
					{
						CurrentStamina = MaxStamina;
					}
                }
                break;
        }

        // Game time and the limit timer stop while dead, so death is not triggered again during
        // the death states.
        if ( !IsDead ) {
            GameTime += deltaTime;

            // The hint balloon shows once 70% of the limit time has passed.
            if (!IsSuccess && CurrentLimitTime < MaxLimitTime * 0.7f && CurrentLimitTime + deltaTime >= MaxLimitTime * 0.7f) {
                playerMove.ShowBalloonPanel(true);
            }
            CurrentLimitTime += deltaTime;
            // ToDeathA can be called every frame until IsDead is set by the DeathA state on enter.
            if (!IsSuccess && CurrentLimitTime >= MaxLimitTime) {
                playerMove.ToDeathA();
            }
        }
    }
}

/// <summary>
/// 스테이지 정보 전체
/// </summary>
public static class StageEntity {
    public static uint MissionBonus {
        get;
        set;
    }

    public static uint ClearBonus {
        get;
        set;
    }
}
