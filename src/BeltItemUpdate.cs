/*
 * Copies the stored belt level into _level every frame and redraws the row of sprites from it: the
 * first level slots get the lit name and the rest the unlit name.
 */
using UnityEngine;

public class BeltItemUpdate : MonoBehaviour {
	
	public UISlicedSprite[] _items;
	public int _level;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		_level = StatusCache._purchaseData.beltLevel;
		
		
		SetLevel(_level);
	}
	
	public void SetLevel(int level){
		// Only levels 1 to 5 light anything; 0, negatives and 6 or more leave every slot unlit.
		// Example: level 3 lights slots 0, 1 and 2.
		if(level > 0 && level < 6){
			for(int i = 0; i < _items.Length; i++){
				if(i < level){
					_items[i].spriteName = "icon_Lvpaper_A";
				}else{
					_items[i].spriteName = "icon_Lvpaper_B";
				}
			}
		}else{			
			for(int i = 0; i < _items.Length; i++){
				_items[i].spriteName = "icon_Lvpaper_B";
			}
		}
	}
}
