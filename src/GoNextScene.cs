/*
 * On click, records the chosen scene as the next stage and loads the loading scene.
 */
using UnityEngine;

public class GoNextScene : MonoBehaviour {

	public TargetScene _nextScene = TargetScene.None;

	void Start () {
	
	}

	void OnClick()
	{		
		PlayerEntity.Instance.NextStageName 	= TargetSceneHelper.ToString(_nextScene);
		Application.LoadLevel(TargetSceneHelper.ToString(TargetScene.Loading));
	}
}
