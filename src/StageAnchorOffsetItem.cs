/*
 * Handles one stage button. Awake labels it and finds its star and thumbnail sprites by name, then
 * StageAnchorOffset sets its stars and its locked or unlocked look.
 */
using UnityEngine;

public class StageAnchorOffsetItem : MonoBehaviour
{
	#region Constants
	public const uint First = 0;
	public const uint Second = 1;
	public const uint Third = 2;
	#endregion
	
	#region ReadOnly
	public UISlicedSprite[] _starSprites;
	public UISlicedSprite _thumbnail;
	public UILabel _stageNameLabel;
	public UISprite _stagelockSprites;
	private LoadNextScene _loadNextSceneScript;
	#endregion
	
	private Color _disableColor = new Color(0.41015625f, 0.41015625f, 0.41015625f) ;
	private Color _disableTextColor = new Color(0.4296875f, 0.4296875f, 0.4296875f) ;
	
	/// <summary>
	/// Runs in Awake so the references exist before StageAnchorOffset.Start calls SetStar and
	/// EnableThumbnail. The label comes from the object's name, e.g. Item 03 in group 2 reads 2-3.
	/// </summary>
	private void Awake ()
	{
		_stageNameLabel = GetComponentInChildren<UILabel> ();
		_loadNextSceneScript = GetComponentInChildren<LoadNextScene>();
		_stageNameLabel.text = string.Format("{0}-{1}", 
			StageSelectCache.CurrentGroupNo,
			uint.Parse(name.Replace("Item ", string.Empty)));
		
		_starSprites = new UISlicedSprite[3];
		
		var sprites = GetComponentsInChildren<UISlicedSprite> ();		
					
		foreach (var sprite in sprites) {
			switch (sprite.name) {
			case "stage_star_01":
				_starSprites [0] = sprite;
				break;
			case "stage_star_02":
				_starSprites [1] = sprite;
				break;
			case "stage_star_03":
				_starSprites [2] = sprite;
				break;
			case "stage_thumbnail":
				_thumbnail = sprite;
				break;
			}
		}
	}
	
	public void EnableThumbnail (bool enable)
	{
		if (enable) {
			_thumbnail.color = Color.white;
			_stageNameLabel.color = Color.white;
			// Unlocking also arms the LoadNextScene on this button, while the disabled branch
			// leaves that flag as it was.
			_loadNextSceneScript._active = true;
			_stagelockSprites.gameObject.active = false;
		} else {
			_thumbnail.color = _disableColor;			
			_stageNameLabel.color = _disableTextColor;			
		    _stagelockSprites.gameObject.active = true;			
		}
	}
	
	/// <summary>
	/// index is First, Second or Third, selecting one of the three star sprites.
	/// </summary>
	public void SetStar (uint index, bool set)
	{
		if (set) {
			_starSprites [index].spriteName = "select_start_enabled";
		} else {
			_starSprites [index].spriteName = "select_start_disabled";
		}
	}

}
