/*
 * Same as GoNextStage without the store popup or final-stage branches: always goes to the loading
 * scene.
 */
using UnityEngine;

public class GoNextStage_ForPlayStore : MonoBehaviour {
	
	void Start()
	{
		PlayerEntity.PrepareNextStage();
	}
	
	void OnClick()
	{
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		
		
		Application.LoadLevel( TargetSceneHelper.ToString( TargetScene.Loading ));

	}
}
