/*
 * Owns the stage HUD panels and the state machine of GUI and reward states, ticked from Update.
 * Awake checks the panel references, registers seven states and finds the joystick and right
 * button under the first child, and Start then enters the Start countdown. States call the Show
 * methods to switch panels, and ShowPausePanel also freezes or resumes game time and the player
 * controls.
 */
using UnityEngine;

[AddComponentMenu ("Quadelin/Stage UI Manager")]
public class StageUIManager : MonoBehaviourWithFSM<SUIMStateConstants>
{		
		public UIPanel _pausePanel;
		public UIPanel _exitPanel;
		public UIPanel _failedPanel;
		public UIPanel _successPanel;
		public UIPanel _withoutToiletPaperPanel;
	
		private GameObject _joyStick;
		private GameObject _rightBtn;
		
		private PlayerLeftJoystick _joyStickScript;
		
		
		public StageUIManager() : base ("StageUIManager", false)
		{ 
				
		}

		// Use this for initialization
		private void Awake ()
		{
				// The without-toilet-paper panel is not part of this check; Debug.Break pauses the
				// editor so that a missing reference gets noticed.
				if (_pausePanel == null || _exitPanel == null || 
						_failedPanel == null || _successPanel == null) {
						Debug.LogError ("You must reference gameobjects");
						Debug.Break ();
				}

				RegisterState (SUIMStateConstants.Start, "Start", 
						new GUIStartState (this));

				RegisterState (SUIMStateConstants.FindToiletPaper, "FindToiletPaper", 
						new GUIFindToiletPaperState (this));

				RegisterState (SUIMStateConstants.FindToilet, "FindToilet", 
						new GUIFindToiletState (this));

				RegisterState (SUIMStateConstants.Default, "Default", 
						new RewardDefaultState (this));
				
				RegisterState (SUIMStateConstants.Success, "Success", 
						new RewardSuccessState (this));

				RegisterState (SUIMStateConstants.Failed, "Failed", 
						new RewardFailedState (this));
				
				RegisterState (SUIMStateConstants.Pause, "Pause", 
						new GUIPauseState (this));
				
				// Both controls must sit under the first child, named Joystick and RightBtn, or
				// the gameObject access throws.
				_joyStick = transform.GetChild (0).transform.FindChild ("Joystick").gameObject;
				
				_rightBtn = transform.GetChild (0).transform.FindChild ("RightBtn").gameObject;
				
				_joyStickScript = (_joyStick.GetComponent ("PlayerLeftJoystick")) 
						as PlayerLeftJoystick;
		}

		private void Start ()
		{
		
				ChangeState (SUIMStateConstants.Start);
		}
		
		/// <summary>
		/// Turns off all five panels, including the without-toilet-paper one.
		/// </summary>
		public void DeactivatePanels ()
		{
				QuadelinUtil.SetActive (_pausePanel, false);
				QuadelinUtil.SetActive (_exitPanel, false);
				QuadelinUtil.SetActive (_failedPanel, false);
				QuadelinUtil.SetActive (_successPanel, false);
				QuadelinUtil.SetActive (_withoutToiletPaperPanel, false);
		}

		// Update is called once per frame
		private void Update ()
		{
		
				UpdateStateMachine ();
		}

		/// <summary>
		/// Hides both result panels; the pause, exit and without-toilet-paper panels are left as
		/// they are.
		/// </summary>
		public void ShowDefault ()
		{
		
				QuadelinUtil.SetActive (_successPanel, false);
				QuadelinUtil.SetActive (_failedPanel, false);
		}

		public void ShowFailed ()
		{
				QuadelinUtil.SetActive (_successPanel, false);
				QuadelinUtil.SetActive (_failedPanel, true);
		}

		public void ShowSuccess ()
		{
				QuadelinUtil.SetActive (_successPanel, true);
				QuadelinUtil.SetActive (_failedPanel, false);
		}
		
		public void ShowWithoutToiletPaper (bool show)
		{
				NGUITools.SetActive (_withoutToiletPaperPanel.gameObject, show);
		}

		public void ShowPausePanel (bool show)
		{
				NGUITools.SetActive (_pausePanel.gameObject, show);
				if (show) {
						// Time.timeScale 0 stops deltaTime-driven logic, such as the start
						// countdown, until a later call sets it back to 1.
						Time.timeScale = 0f;
						_joyStickScript.DeactiveAllChild ();
						NGUITools.SetActive (_rightBtn, false);
				} else {
						Time.timeScale = 1f;
						_joyStickScript.ActiveAllChild ();
						NGUITools.SetActive (_rightBtn, true);
				}
		}

		public void ShowExitConfirmPanel (bool show)
		{
				NGUITools.SetActive (_exitPanel.gameObject, show);
		}
}
