/*
 * First success-result state: entering records progress for the cleared stage, and the first
 * Update moves on to Rewarding.
 */
using UnityEngine;

public class ResultSuccessBeginState : ResultSuccessStateBase
{
		public ResultSuccessBeginState (ResultSuccess resultSuccess) : base (resultSuccess)
		{
		}

		public override void Enter ()
		{
				GameDataInstance<GameStageDataTask,GameStageData>.Instance.SetCompleted (
						PlayerEntity.Instance.CurrentGroupNo, 
						PlayerEntity.Instance.CurrentStageNo, true);
			
				// Unlocks the next stage in groups below 5: stages 1 to 5 open the following
				// stage, and stage 6 or later opens stage 1 of the next group, so group 2 stage 6
				// opens group 3 stage 1.
				if (PlayerEntity.Instance.CurrentGroupNo < 5) {
						if (PlayerEntity.Instance.CurrentStageNo < 6) {
								GameDataInstance<GameStageDataTask,GameStageData>.Instance.
										OpenOrCloseStage (
												PlayerEntity.Instance.CurrentGroupNo,
												PlayerEntity.Instance.CurrentStageNo + 1, true);
						} else {
								GameDataInstance<GameStageDataTask,GameStageData>.Instance.
										OpenOrCloseStage (
												PlayerEntity.Instance.CurrentGroupNo + 1,
												1, true);
						}
				}
			
				GameGroupData currentGroup = GameDataInstance<GameGroupDataTask,GameGroupData>.
						Instance.GetGroup ((int)PlayerEntity.Instance.CurrentGroupNo);
			
				// Raises the group's cleared count to this stage number; replaying an earlier
				// stage leaves it unchanged.
				if (currentGroup.clearedStageCount <= PlayerEntity.Instance.CurrentStageNo) {
						GameDataInstance<GameGroupDataTask,GameGroupData>.Instance.
								SetClearedStageCount (
										(int)PlayerEntity.Instance.CurrentGroupNo,
										PlayerEntity.Instance.CurrentStageNo);
				}
		}

		public override void Exit ()
		{
			
		}

		public override void Update ()
		{
				_resultSuccess.ChangeState (ResultSuccessStateConstants.Rewarding);
		}
}
