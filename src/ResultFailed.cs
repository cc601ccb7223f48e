/*
 * Drives the failed-stage result panel with a three-state machine (Begin, Rewarding, Completed)
 * ticked from Update, plus the shared counter that animates the credits label. Begin deposits the
 * run's credits, Rewarding calls AddEarnCredits on a timer until _beCompletedRewarding is set, and
 * Completed idles. On Start it counts failures in PlayerPrefs, shows the equipped skin and hides
 * the in-stage controls.
 */
using UnityEngine;

public class ResultFailed : MonoBehaviourWithFSM<ResultFailedState>
{
		public GameObject PlayerJoyStick;
		public GameObject PlayerRightBtn;
		
		public UISprite _normal;
		public UISprite _alien;
		public UISprite _cat;
		public UISprite _yoga;
		public UISprite _santa;
		public UISprite _mummy;
		public UISprite _marathoner;
		
		public UILabel _earnCreditsLabel;
		
		/// <summary>
		/// Set once the displayed count reaches the player's credits; Rewarding clears it on enter
		/// and exit and reads it to decide when to leave.
		/// </summary>
		public bool _beCompletedRewarding;
		
		/// <summary>
		/// Displayed count only; the real deposit to saved data happens in the Begin state.
		/// </summary>
		public uint _lastEarnCredits;

		public ResultFailed () : base ("ResultFailed", false)
		{
				RegisterState (ResultFailedState.Begin, "Begin", 
						new ResultFailedBeginState (this));

				RegisterState (ResultFailedState.Rewarding, "Rewarding", 
						new ResultFailedRewardingState (this));

				RegisterState (ResultFailedState.Completed, "Completed", 
						new ResultFailedCompletedState (this));
		}

		// Use this for initialization
		void Start ()
		{
				// GetInt returns 0 for a missing key, so the first failure stores 1 and the popup
				// opens only on exactly the fifth.
				int firstOpen = PlayerPrefs.GetInt ("FirstFiveDeath");
				firstOpen++;
				PlayerPrefs.SetInt ("FirstFiveDeath", firstOpen);
				
				if (firstOpen == 5) {
						GameObject _popUp_First5Death = GameObject.Find ("PopUp_First5Death");
						_popUp_First5Death.gameObject.SetActiveRecursively (true);
				}
				
				// Hide every skin sprite first so that only the one matching the saved skin stays
				// visible.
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
		}

		private void OnEnable ()
		{
				_lastEarnCredits = 0;
		}

		// Update is called once per frame
		private void Update ()
		{

				UpdateStateMachine ();
				
				_earnCreditsLabel.text = string.Format ("{0}", _lastEarnCredits);
		}

		public void AddEarnCredits ()
		{
	
				// Steps by 10 and clamps to the player's credits; with 35 credits the label reads
				// 10, 20, 30, then 35, and rewarding completes.
				_lastEarnCredits += 10;
			
				if (_lastEarnCredits >= PlayerEntity.Instance.Credits) {
						
						_lastEarnCredits = PlayerEntity.Instance.Credits;
						
						_beCompletedRewarding = true;
				}
		}

		public void SetMaxEarnCredits ()
		{
				_lastEarnCredits = PlayerEntity.Instance.Credits;
			
				_beCompletedRewarding = true;
		}

		private void OnCompleted ()
		{
				ChangeState (ResultFailedState.Begin);
		}
}
