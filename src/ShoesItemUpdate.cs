/*
 * Every frame, mirrors the cached shoes level onto a row of level sprites.
 */
using UnityEngine;

public class ShoesItemUpdate : MonoBehaviour {

	public UISlicedSprite[] _items;	
	public int _level;
		
	void Start () {
	
	}

	void Update () {
		_level = StatusCache._purchaseData.shoesLevel;
		SetLevel (_level);
	}

	/// <summary>
	/// Levels 1 to 5 mark the first level sprites as filled and the rest empty, e.g. level 2 gives
	/// two filled. Zero or anything above 5 shows all empty.
	/// </summary>
	public void SetLevel(int level)
	{
		if (level > 0 && level < 6) {
						for (var idx=0; idx<_items.Length; idx++) {
								if (idx < level) {
										_items [idx].spriteName = "icon_Lvpaper_A";
					
								} else {
										_items [idx].spriteName = "icon_Lvpaper_B";				
								}				
						}
				} else {
						
						for (var idx=0; idx<_items.Length; idx++) {
								_items [idx].spriteName = "icon_Lvpaper_B";				
						}						
						
				}
	}
}
