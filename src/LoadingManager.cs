/*
 * Loading scene controller: shows a random tip, optionally sets which stage comes next, frees
 * unused assets and then loads PlayerEntity.Instance.NextStageName. Start runs as a coroutine so
 * the asset unload can finish before the load starts.
 */
using UnityEngine;
using System.Collections;

public class LoadingManager : MonoBehaviour {

	public UISprite _tipImage;
	public UILocalize _tipLocalize;
	public GameObject _tiptxt;
	
	private string[]	_spriteNames = {"tuto_01","tuto_02", "tuto_03", "tuto_04", "tuto_05", "tuto_06", "tuto_07", "tuto_08" };
	
	public TargetScene _nextStageName = TargetScene.None;
	
	// Use this for initialization
	IEnumerator Start ()
	{
		if( _tipImage == null || _tipLocalize == null )
		{
			// Logs an error and pauses the editor if either tip reference is missing; execution
			// still continues.
			Debug.LogError( "Tip Image나 Tip Localize가 연결되지 않았습니다.");
			Debug.Break();
		}
		
		// Random.Range with ints excludes the upper bound, so any of the eight tips, indices 0 to
		// 7, can be picked.
		string spriteName = _spriteNames[ Random.Range( 0, _spriteNames.Length ) ];
		_tipImage.spriteName = spriteName;
		// The sprite name doubles as the localization key for the tip text.
		_tipLocalize.key = spriteName;
		
		QuadelinUtil.SetActive( _tiptxt, true );
	
			
		// With None, the NextStageName already stored on PlayerEntity is kept.
		if( _nextStageName != TargetScene.None )
		{
			PlayerEntity.Instance.NextStageName = TargetSceneHelper.ToString(_nextStageName);		
		}
		
		// Waits until the unload finishes before loading.
		yield return Resources.UnloadUnusedAssets();
		
		Application.LoadLevel( PlayerEntity.Instance.NextStageName );
	}
}
