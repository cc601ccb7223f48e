/*
 * Shared base for stage HUD states, keeping the owning StageUIManager and the PlayerEntity
 * singleton as read when each state is built.
 */
using UnityEngine;

public abstract class GUIStateBase : StateBase<SUIMStateConstants>
{
		protected StageUIManager _stageUIManager;
		
		protected PlayerEntity _playerEntity;
		
		public GUIStateBase (StageUIManager module)
		{
				_stageUIManager = module;
				_playerEntity = PlayerEntity.Instance;
		}
}
