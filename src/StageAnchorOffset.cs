/*
 * Fills the six stage buttons of the stage-select screen for the group in
 * StageSelectCache.CurrentGroupNo. StatgAnchorOffseteInit collects the buttons, points each at its
 * stage scene and shows its stars and cleared state. CalNowGroupStageOpen then unlocks further
 * buttons from the completed counts, so it must run second.
 */
using UnityEngine;

public class StageAnchorOffset : MonoBehaviour
{
	#region Private
	private GameStageDataTask _storageStage;
	#endregion

	#region Public
	public int _groupNo = 1;
	public StageAnchorOffsetItem[] _stageEntity;
	#endregion

	private void Start ()
	{
		StatgAnchorOffseteInit ();
		CalNowGroupStageOpen ();
	}
	
	///<remarks>
	/// Var _stageEntity{Length:6} max */
	///</remarks>
	private void StatgAnchorOffseteInit () {

		// choice group		
		_groupNo = (int)StageSelectCache.CurrentGroupNo;		

		GetStageItemEntityChildren ();
		
		_storageStage = GameDataInstance<GameStageDataTask, GameStageData>.Instance;										
		
        // Expects at least six stages for the group, one per button, in the same order as
        // _stageEntity.
        GameStageData[] stagesOfGroupNo = _storageStage.GetStagesByGroupNo ((uint)_groupNo);
		
		for (int idx=0; idx<_stageEntity.Length; idx++) {		
			_stageEntity[idx].SetStar (StageAnchorOffsetItem.First, stagesOfGroupNo [idx].star1);
			_stageEntity[idx].SetStar (StageAnchorOffsetItem.Second, stagesOfGroupNo [idx].star2);
			_stageEntity[idx].SetStar (StageAnchorOffsetItem.Third, stagesOfGroupNo [idx].star3);			
			_stageEntity[idx].EnableThumbnail(stagesOfGroupNo[idx].cleared);
		}
	}
		
	///<remarks>
	/// 현 그룹에서 지금 열 수 있는 부분 */
	///</remarks>
	private void CalNowGroupStageOpen()
	{
		int cleardCount;
		
		// Group 1: with fewer than six cleared, stages 0 through the cleared count open, e.g. 2
		// cleared opens items 0, 1 and 2. The first stage is always open.
		if(_groupNo == 1 ) {					
			cleardCount = GameDataInstance <GameStageDataTask, GameStageData>.Instance.GetCompletedCount((uint)_groupNo);
			// 0..5	6개 끝...OPEN Stage		: 6
			if( cleardCount < 6 ) 
			{								
				for( int idx=0; idx<(cleardCount+1); idx++ )
				{
					_stageEntity[idx].EnableThumbnail(true);
				}
			}
			
			_stageEntity[0].EnableThumbnail(true);		
		} else {
			// Later groups: with none cleared, the first stage opens only once the previous group
			// has all six. With 1 to 5 cleared, one stage past them opens. With six cleared, all
			// six open.
			int thisCount = GameDataInstance <GameStageDataTask, GameStageData>.Instance.GetCompletedCount((uint)_groupNo);
			int prevCount = GameDataInstance <GameStageDataTask, GameStageData>.Instance.GetCompletedCount((uint)(_groupNo - 1));
			
			// 2. 이번 스테이지						
			if( thisCount == 0 ) {
				// 1. 이전 스테이지
				if( prevCount == 6 ) 
				{
					_stageEntity[0].EnableThumbnail(true);					
				}				
			} 
			else if( thisCount < 7 ) 
			{				
				// Stage... 끝 다음 껄 열어주자
				if( thisCount == 6 )
				{
					for( int idx=0; idx<thisCount; idx++ )
					{
						_stageEntity[idx].EnableThumbnail(true);					
					}
					
					return;
				}
				
				for( int idx=0; idx<(thisCount+1); idx++ )
				{
					_stageEntity[idx].EnableThumbnail(true);
				}				
			}			
		}			
	}
	
	private void GetStageItemEntityChildren()
	{
		var count = 6;
		_stageEntity = new StageAnchorOffsetItem[count];
		var entities = GetComponentsInChildren<StageAnchorOffsetItem>();
		var findNames = new string[]{"Item 01", "Item 02", "Item 03", "Item 04", "Item 05", "Item 06"};		
		
		foreach(var entity in entities) {				
			
			for(int i=0; i<findNames.Length; i++) {
			
				// Children whose names match none of the six are ignored.
				if(findNames[i] == entity.name) {								
					_stageEntity[i] = entity;									
					
				
					var target = _stageEntity[i].gameObject.GetComponent("LoadNextScene") as LoadNextScene;															
					// Builds the scene name from group and slot, e.g. group 2 with Item 03 gives
					// Stage_2_03.
					target._targetSceneName = string.Format ("Stage_{0}_{1:00}", StageSelectCache.CurrentGroupNo, i+1);
					
					break;					
				}				
			}
		}
	}
}
