using UnityEngine;

/// <summary>
/// Runs the success result panel. Each time the panel is enabled it scores the run: it saves a
/// better clear time, checks and saves the three stars, grants a tissue and shows the gold sprite
/// on a perfect clear when the stage record lacks a star, deposits the stage score as credits and
/// may open one-time reward popups. A three-state machine ticked from Update then marks the stage
/// completed and unlocks the next one (Begin), paints the star sprites (Rewarding) and idles
/// (Completed). Start shows the saved skin and hides the in-stage controls and star particles.
/// </summary>
public class ResultSuccess : MonoBehaviourWithFSM<ResultSuccessStateConstants>
{		
		/// <summary>
		/// Indexed 0 to 2 for stars one to three; refilled by child name in
		/// GetStarSpriteComponents.
		/// </summary>
		public UISlicedSprite[] _starSprites = new UISlicedSprite[3];
		
		public UISprite MissionClear_Sprite;
		
		public UISprite PerfectClear_Sprite;
		
		public UISprite PerfectClear_Sprite_For_Gold;

		public GameObject PlayerJoyStick;
		public GameObject PlayerRightBtn;

		public UISprite _normal;
		public UISprite _alien;
		public UISprite _cat;
		public UISprite _yoga;
		public UISprite _santa;
		public UISprite _mummy;
		public UISprite _marathoner;
		
		public UILabel _bestTimeLabel;
		
		public UILabel _clearTimeLabel;
		
		public UILabel _earnCreditsLabel;
		
		public UILabel _totalCreditsLabel;
		
		public UILabel _earnCoinCountLabel;
		
		public UILabel _crashCountLabel;
		
		/// <summary>
		/// Found in Awake, which Unity runs before OnEnable, so the bonus label is ready when
		/// scoring starts.
		/// </summary>
		GameObject _missionBonus;
		UILabel _missionBonusLabel;
		
		public GameObject[] _starParticle = new GameObject[3];
		
		public bool _beCompletedRewarding;
		
		/// <summary>
		/// Per-run star results, written by the ValidateStar methods and read by the perfect-clear
		/// check and UpdateStarSprite.
		/// </summary>
		bool[] _earnStars = new bool[3];
		
		/// <summary>
		/// Stars earned this run, reset in OnEnable and multiplied by the stage bonus in the final
		/// score.
		/// </summary>
		uint _earnStarCountInStage;

		public ResultSuccess () : base ("ResultSuccess", false)
		{
				RegisterState (ResultSuccessStateConstants.Begin, 
						new ResultSuccessBeginState (this), "Begin");
				RegisterState (ResultSuccessStateConstants.Rewarding, 
						new ResultSuccessRewardingState (this), "Rewarding");
				RegisterState (ResultSuccessStateConstants.Completed, 
						new ResultSuccessCompletedState (this), "Completed");
		}

		// Use this for initialization
		void Start ()
		{	
				_alien.gameObject.active = false;
				_cat.gameObject.active = false;
				_marathoner.gameObject.active = false;
				_mummy.gameObject.active = false;
				_santa.gameObject.active = false;
				_yoga.gameObject.active = false;
				_normal.gameObject.active = false;
			
				switch (GameDataInstance<GamePurchaseDataTask,GamePurchaseData>.Instance.GetSkin ()) {
				
					case SkinTypes.Alien:
						_alien.gameObject.active = true;
						break;
					
					case SkinTypes.Cat:
						_cat.gameObject.active = true;
						break;
					
					case SkinTypes.Marathoner:
						_marathoner.gameObject.active = true;
						break;
					
					case SkinTypes.Mummy:
						_mummy.gameObject.active = true;
						break;
					
					case SkinTypes.Santa:
						_santa.gameObject.active = true;
						break;
					
					case SkinTypes.Yoga:
						_yoga.gameObject.active = true;
						break;
						
					case SkinTypes.Normal:
						_normal.gameObject.active = true;
						break;
				}
				

			
				
				
				PlayerJoyStick.gameObject.SetActiveRecursively (false);
				PlayerRightBtn.gameObject.SetActiveRecursively (false);
			
				// Particles start hidden; UpdateStarSprite turns on only those for earned stars.
				for (int i = 0 ; i < 3 ; i ++) {
						_starParticle [i].gameObject.SetActiveRecursively (false);
				}

		}
		
		void Awake ()
		{
				_missionBonus = transform.FindChild ("Label StarBonus").gameObject;
				_missionBonusLabel = _missionBonus.GetComponent<UILabel> ();
		}

		void GetStarSpriteComponents ()
		{
				// Matches children named star_01 to star_03 to slots 0 to 2; a slot with no
				// matching child keeps its previous sprite.
				UISlicedSprite[] sprites = GetComponentsInChildren<UISlicedSprite> ();
		
				foreach (UISlicedSprite sprite in sprites) {
						switch (sprite.name) {
								case "star_01":
										_starSprites [0] = sprite;
										break;
								case "star_02":
										_starSprites [1] = sprite;
										break;
								case "star_03":
										_starSprites [2] = sprite;
										break;
						}
				}
		}

		public void UpdateEarnCoinCount ()
		{
				_earnCoinCountLabel.text = 
						string.Format ("{0}/{1}", 
						PlayerEntity.Instance.EarnCoinCount, 
						PlayerEntity.Instance.TotalCoinCount);
		}

		public void UpdateCrashCount ()
		{
				_crashCountLabel.text = 
						string.Format ("{0}/{1}", 
						PlayerEntity.Instance.CrashCount, 
			PlayerEntity.Instance.MinCrashCount);
		}

		void UpdateFinalClearTime ()
		{
				_clearTimeLabel.text = GameUtil.MillisecondsToMinSeconds (
						PlayerEntity.Instance.FinalClearTime);	
		}

		public bool[] EarnStars {
				get {
						return _earnStars;
				}
				set {
						_earnStars = value;
				}
		}

		void OnEnable ()
		{

				// Reset before validation, because each earned star increments it.
				_earnStarCountInStage = 0;
		
				GetStarSpriteComponents ();

				GameStageData currentStage =
						GameDataInstance<GameStageDataTask,GameStageData>.Instance.GetStage (
								PlayerEntity.Instance.CurrentGroupNo,
								PlayerEntity.Instance.CurrentStageNo);

				_missionBonusLabel.text = "Mission Bonus+" + currentStage.bonus;

				UpdateFinalClearTime ();
				UpdateEarnCoinCount ();
				UpdateCrashCount ();
				
				// A lower time is better, so only a strictly faster clear is saved; 0 means none yet.
				if (currentStage.bestTime == 0 || PlayerEntity.Instance.FinalClearTime < currentStage.bestTime) {
						GameDataInstance<GameStageDataTask,GameStageData>.Instance.SetBestTime (
								PlayerEntity.Instance.CurrentGroupNo,
								PlayerEntity.Instance.CurrentStageNo,
								PlayerEntity.Instance.FinalClearTime);
				}

				// Order matches _earnStars slots 0, 1 and 2; each call saves an earned star to the
				// stage record and never clears a saved one.
				ValidateStar1 ();
				ValidateStar2 ();
				ValidateStar3 ();
				
				//perfect일 때
				if (_earnStars [0] == true && _earnStars [1] == true && _earnStars [2] == true) {
						
						//골드만 추가(첫 PerfectClear시에만)
						if (currentStage.star1 == false || currentStage.star2 == false || currentStage.star3 == false) {
				
								// Reached only when all three stars were earned in this run and
								// the fetched stage record shows at least one star still unset.
								GameDataInstance<GamePurchaseDataTask,GamePurchaseData>.Instance.AddTissues (1);
				
								PerfectClear_Sprite_For_Gold.gameObject.SetActiveRecursively (true);

								// The tissue popup opens once, only when the FirstGold flag is 0
								// and the total is exactly 15 after this grant; the flag is then
								// set to 1.
								if (PlayerPrefs.GetInt ("FirstGold") == 00 && 
										GameDataInstance<GamePurchaseDataTask,GamePurchaseData>.
										Instance.GetTotalTissues () == 15u) {
										int FirstGold = 0;
										FirstGold ++;
										PlayerPrefs.SetInt ("FirstGold", FirstGold);
				
										GameObject _popUp_FirstGoldFifty_Get = GameObject.Find ("PopUp_FirstGoldFifty_Get");
										_popUp_FirstGoldFifty_Get.gameObject.SetActiveRecursively (true);
								}
						}
						
						MissionClear_Sprite.gameObject.SetActiveRecursively (false);
						
						PerfectClear_Sprite.gameObject.SetActiveRecursively (true);
				} else {
						// Not every star was earned, so show the plain mission-clear sprite and
						// hide both perfect sprites.
						MissionClear_Sprite.gameObject.SetActiveRecursively (true);
						
						PerfectClear_Sprite.gameObject.SetActiveRecursively (false);
						
						PerfectClear_Sprite_For_Gold.gameObject.SetActiveRecursively (false);
				}
				
				// Uses the stars earned in this run, not the saved ones.
				uint finalScore = CalcStageFinalScore (currentStage.bonus, _earnStarCountInStage);
				
				GameDataInstance<GamePurchaseDataTask,GamePurchaseData>.Instance.AddCredits (finalScore);
				
				// One-time popup once the saved total exceeds 15000 credits; the FirstCoin flag
				// keeps it from reopening.
				if (PlayerPrefs.GetInt ("FirstCoin") == 0 && GameDataInstance<
						GamePurchaseDataTask,GamePurchaseData>.Instance.GetTotalCredits () > 15000) {
						PlayerPrefs.SetInt ("FirstCoin", 1);
						
						GameObject _popUp_FirstCoin15000_Get = GameObject.Find ("PopUp_FirstCoin15000_Get");
						
						QuadelinUtil.SetActive (_popUp_FirstCoin15000_Get, true);
				}
				
				// The label shows this run's score, not the saved credit total.
				_totalCreditsLabel.text = string.Format ("{0}", finalScore);
		}

		void ValidateStar1 ()
		{
		
				// Star one requires a clear strictly faster than the objective time; an equal time
				// earns nothing.
				if (PlayerEntity.Instance.ObjectiveTime > PlayerEntity.Instance.FinalClearTime) {
						_earnStars [0] = true;

						_earnStarCountInStage++;
			
						GameDataInstance<GameStageDataTask,GameStageData>.Instance.SetStar1 (
								PlayerEntity.Instance.CurrentGroupNo,
								PlayerEntity.Instance.CurrentStageNo,
								true);
			
				} else {
						_earnStars [0] = false;
				}
		}

		void ValidateStar2 ()
		{
				// Star two requires the collected-coin ratio to meet or exceed the target ratio.
				if (PlayerEntity.Instance.CalcEarnCoinRatio () >= 
						PlayerEntity.Instance.EarnCreditsRatio) {
						_earnStars [1] = true;

						_earnStarCountInStage++;
			
						GameDataInstance<GameStageDataTask,GameStageData>.Instance.SetStar2 (
								PlayerEntity.Instance.CurrentGroupNo,
								PlayerEntity.Instance.CurrentStageNo,
								true);
				} else {
						_earnStars [1] = false;
				}
		}

		void ValidateStar3 ()
		{
				// Star three allows crashes up to the limit: a limit of 2 with 2 crashes still
				// earns it.
				if (PlayerEntity.Instance.MinCrashCount >= 
						PlayerEntity.Instance.CrashCount) {
						_earnStars [2] = true;

						_earnStarCountInStage++;
			
						GameDataInstance<GameStageDataTask,GameStageData>.Instance.SetStar3 (
								PlayerEntity.Instance.CurrentGroupNo,
								PlayerEntity.Instance.CurrentStageNo,
								true);
				} else {
						_earnStars [2] = false;
				}
		}

		uint CalcStageFinalScore (uint bonus, uint earnStarCount)
		{
				// Run credits plus the bonus per star plus a fixed clear bonus; with 120 credits,
				// bonus 50 and 3 stars that is 270 plus ClearBonus.
				return PlayerEntity.Instance.Credits +
						(bonus * earnStarCount) + StageEntity.ClearBonus;
		}

		// Update is called once per frame
		void Update ()
		{
				UpdateStateMachine ();
		}

		void OnCompleted ()
		{
				// Returns the machine to Begin, whose Enter marks the stage completed and unlocks
				// the next one again.
				ChangeState (ResultSuccessStateConstants.Begin);
		}
	
		public void UpdateStarSprite ()
		{
			
				GetStarSpriteComponents ();

				for (int i = 0; i < _earnStars.Length; i++) {
					
						// Builds names such as reward_star_02 or reward_star_02_blank for slot 1.
						_starSprites [i].spriteName = _earnStars [i] ?
								string.Format ("reward_star_0{0}", i + 1) : string.Format ("reward_star_0{0}_blank", i + 1);
					
						// Particles are only switched on here; Start is where they are hidden.
						if (_earnStars [i]) {
								_starParticle [i].gameObject.SetActiveRecursively (true);
						}
				}
		}

}
