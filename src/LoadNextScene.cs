/*
 * Handles a scene button. On click it records the destination in PlayerEntity and loads the
 * loading scene asynchronously; the destination comes either from a TargetScene value or from an
 * explicit scene name.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Quadelin/Load Next Scene")]
public class LoadNextScene : MonoBehaviour {

	public string _targetSceneName;
	public TargetScene _targetScene;
	private bool _alreadyPressed = false;
	public bool _active = false; // Stage Select	

	void Start () {
	
	}

	void Update () {
	}

	void OnClick()
	{
		// Only the first press counts. Locked buttons (_active false) are ignored, except the one
		// named Button_stage_select.
		if (_alreadyPressed == true || ( _active == false && name != "Button_stage_select" )) return;		

		if (string.IsNullOrEmpty (TargetSceneHelper.ToString (_targetScene))) {
			Debug.LogWarning("씬 이름이 없습니다.");
			return;
		}
		
		_alreadyPressed = true;

		if (string.IsNullOrEmpty (_targetSceneName)) {			
			PlayerEntity.Instance.NextStage 		= _targetScene;

			// EndOfStage is redirected to StageSelect in NextStage only.
			if (PlayerEntity.Instance.NextStage == TargetScene.EndOfStage) {			
				PlayerEntity.Instance.NextStage = TargetScene.StageSelect;
			}

			PlayerEntity.Instance.NextStageName 	= TargetSceneHelper.ToString(_targetScene);
		} else {				
			PlayerEntity.Instance.NextStageName = _targetSceneName;
		}
		
		StartCoroutine (NextScene (TargetSceneHelper.ToString (TargetScene.Loading)));

	}
	
	IEnumerator NextScene (string nextSceneName)
	{
		AsyncOperation op = Application.LoadLevelAsync (nextSceneName);
		while (op.isDone == false) {
			yield return op;
		}
	}

}
