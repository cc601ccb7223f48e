/*
 * Stage HUD pause state: entering shows the pause panel, which also freezes time and hides the
 * player controls.
 */
using UnityEngine;

public class GUIPauseState : GUIStateBase
{

		public GUIPauseState(StageUIManager module) :
			base(module)
		{ 
			 
		}

		public override void Enter()
		{
			
			_stageUIManager.ShowPausePanel (true);
		}

		public override void Exit()
		{
		
		}
		
		public override void Update()
		{
		
		}
}
