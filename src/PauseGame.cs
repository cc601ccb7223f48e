/*
 * On click, sets the global pause flag to _shouldPause and shows or hides the pause panel found on
 * Anchor Player UI.
 */
using UnityEngine;

[AddComponentMenu("Quadelin/Pause Game")]
public class PauseGame : MonoBehaviour {

	public bool _isActivated = false;
	public bool _shouldPause = true;	
	public StageUIManager _uiManager;		

	void Start () {
		_uiManager = GameObject.Find ("Anchor Player UI").GetComponent<StageUIManager> ();
	}
	
	void OnClick()
	{		
		PlayerEntity.Instance.IsPause = _shouldPause; // 게임 Pause
		_uiManager.ShowPausePanel (_isActivated);
	}
}
