/*
 * Loads a scene directly on click, with no loading scene in between. Group targets set
 * StageSelectCache.CurrentGroupNo to 1 through 5 and all load the Group01 scene, leaving the group
 * number to decide what that scene shows. Other targets load PlayerEntity.Instance.NextStageName.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Quadelin/Next Scene Direct")]
public class NextSceneDirect : MonoBehaviour
{

		private bool _alreadyPressed = false;
		public TargetScene 	_nextStageName 		= TargetScene.None;
	
		void Start ()
		{		
	
		}

		void Update ()
		{

		}

		void OnClick ()
		{
				if (_alreadyPressed == true)
						return;

				// A target with no scene name logs an error, pauses the editor and returns before
				// _alreadyPressed is set, so the button stays clickable.
				if (string.IsNullOrEmpty (TargetSceneHelper.ToString (_nextStageName))) {
						Debug.LogError ("씬 이름이 없습니다.");
						Debug.Break ();
						return;
				}

				_alreadyPressed = true;

				// For None, NextStageName is left as it was, so the default branch loads whatever
				// destination PlayerEntity already holds.
				if (_nextStageName != TargetScene.None) {
						PlayerEntity.Instance.NextStageName = TargetSceneHelper.ToString (_nextStageName);
				}

				switch (_nextStageName) {
				case TargetScene.Group01:
				case TargetScene.Group02:
				case TargetScene.Group03:
				case TargetScene.Group04:
				case TargetScene.Group05:
						SelectWhenStageSelect ();						
						break;
				default:				
						Application.LoadLevel (PlayerEntity.Instance.NextStageName);
						break;
				}

		}
		private void SelectWhenStageSelect ()
		{
				switch (_nextStageName) {					
				case TargetScene.Group01:
						StageSelectCache.CurrentGroupNo = 1;				
						
						Application.LoadLevel (TargetSceneHelper.ToString(TargetScene.Group01));
						break;
				case TargetScene.Group02:
						StageSelectCache.CurrentGroupNo = 2;		
						
						Application.LoadLevel (TargetSceneHelper.ToString(TargetScene.Group01));
						break;
				case TargetScene.Group03:
						StageSelectCache.CurrentGroupNo = 3;		
						
						Application.LoadLevel (TargetSceneHelper.ToString(TargetScene.Group01));
						break;
				case TargetScene.Group04:
						StageSelectCache.CurrentGroupNo = 4;		
						
						Application.LoadLevel (TargetSceneHelper.ToString(TargetScene.Group01));
						break;
				case TargetScene.Group05:
						StageSelectCache.CurrentGroupNo = 5;		
						
						Application.LoadLevel (TargetSceneHelper.ToString(TargetScene.Group01));
						break;

				}
		}

		IEnumerator NextScene (string nextSceneName)
		{
		AsyncOperation op = Application.LoadLevelAsync (nextSceneName);
		while (op.isDone == false) {
			yield return op;
		}
		}
}
