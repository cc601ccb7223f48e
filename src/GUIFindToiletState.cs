/*
 * Stage HUD state entered after toilet paper is found; entering resumes play and hides the pause
 * panel, and it does nothing per frame.
 */
using UnityEngine;

public class GUIFindToiletState : GUIStateBase
{
		public GUIFindToiletState(StageUIManager module) :
			base(module)
		{ 
			 
		}

		public override void Enter()
		{
			_stageUIManager.ShowPausePanel (false);
		}

		public override void Exit()
		{
		
		}
		
		public override void Update()
		{
		
		}
}
