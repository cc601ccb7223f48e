/*
 * Prepares the player state for the next stage on load, and on click chooses the scene to load.
 * After each world's third stage it first shows a store popup until the FirstPlayStore preference
 * is set; after Stage_5_06 it returns to the about scene; otherwise it loads the loading scene.
 */
using UnityEngine;

public class GoNextStage : MonoBehaviour {
	
	void Start()
	{
		PlayerEntity.PrepareNextStage();
	}
	
	void OnClick()
	{
		// Frees unused assets and runs a garbage collection before the scene change.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		
		if(Application.loadedLevelName == "Stage_1_03" || Application.loadedLevelName == "Stage_2_03" || Application.loadedLevelName == "Stage_3_03" || Application.loadedLevelName == "Stage_4_03" || Application.loadedLevelName == "Stage_5_03" )
		{
			// GetInt returns 0 when the key was never saved.
			if(PlayerPrefs.GetInt("FirstPlayStore") == 0 )
			{
				// GameObject.Find only returns active objects, so the popup must be active in the
				// hierarchy to be found here.
				GameObject popupStoreGo = GameObject.Find( "popup_PlayStore_Go");
				popupStoreGo.gameObject.SetActiveRecursively( true );
				return ;
			}
		}
		if( Application.loadedLevelName == "Stage_5_06" )
		{
			Application.LoadLevel( "00_about");
			return;
		}
		
		Application.LoadLevel( TargetSceneHelper.ToString( TargetScene.Loading ));
	}
}
