/*
 * Stores the current scene's name as the next stage, then loads the replay loading scene.
 */
using UnityEngine;

public class Replay : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick () {
		PlayerEntity.Instance.NextStageName 		= Application.loadedLevelName;
		Debug.LogWarning("Replay: " + PlayerEntity.Instance.NextStageName);
		Application.LoadLevel (TargetSceneHelper.ToString(TargetScene.Loading4Replay));
	}
}
