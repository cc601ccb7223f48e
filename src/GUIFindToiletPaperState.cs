/*
 * Stage HUD state that resumes play on entry, then polls the player each frame and moves to
 * FindToilet once toilet paper is held.
 */
using UnityEngine;

public class GUIFindToiletPaperState : GUIStateBase
{

		public GUIFindToiletPaperState(StageUIManager module) :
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
				if (_playerEntity.HaveToiletPaper) {
						_stageUIManager.ChangeState (SUIMStateConstants.FindToilet);
						return;
				}
		}
}
