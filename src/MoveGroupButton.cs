/*
 * Steps the stage-select group forward or back through StageSelectCache, which wraps within 1 to
 * 5, then reloads the current scene. _isClick blocks repeat presses.
 */
using UnityEngine;

public class MoveGroupButton : MonoBehaviour
{
	#region ReadWrite
	public bool _isNextButton = false;	
	#endregion

	private void Start ()
	{
	}

	private bool _isClick = false;
	private void OnClick ()
	{
		if (_isClick) return;
		_isClick = true;		
		
		if (_isNextButton) {
			StageSelectCache.CurrentGroupNo++;
		} else {
			StageSelectCache.CurrentGroupNo--;
		}
		
		Application.LoadLevel (Application.loadedLevelName);
	}
}
