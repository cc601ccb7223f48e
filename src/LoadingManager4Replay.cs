/*
 * Replay loading scene: shows a random tip, waits for unused assets to unload, then loads the
 * stage already stored in PlayerEntity.Instance.NextStageName. Unlike LoadingManager it never
 * changes that name.
 */
using UnityEngine;
using System.Collections;

public class LoadingManager4Replay : MonoBehaviour {

	public UISprite _tipImage;
	public UILocalize _tipLocalize;
	public GameObject _tiptxt;
	
	private string[]	_spriteNames = {"tuto_01","tuto_02", "tuto_03", "tuto_04", "tuto_05", "tuto_06", "tuto_07", "tuto_08" };
	
	// Use this for initialization
	IEnumerator Start ()
	{

		
		if( _tipImage == null || _tipLocalize == null )
		{
			Debug.LogError( "Tip Image나 Tip Localize가 연결되지 않았습니다.");
			Debug.Break();
		}

		// Picks index 0 to 7; the same string sets the sprite and the localization key.
		string spriteName = _spriteNames[ Random.Range( 0, _spriteNames.Length ) ];
		_tipImage.spriteName = spriteName;
		_tipLocalize.key = spriteName;
        
        QuadelinUtil.SetActive( _tiptxt, true );

		yield return Resources.UnloadUnusedAssets();
	
		Application.LoadLevel( PlayerEntity.Instance.NextStageName );
	}
	
}
