/*
 * Passes the OnClick message this object receives on to whatever handler is subscribed to
 * OnClickButton, if any.
 */
using UnityEngine;

public class CharBuyButton : MonoBehaviour {

	public System.Action OnClickButton;
	
	
	void Start () {
	
	}
	
	void OnClick(){
		if(OnClickButton != null){
			OnClickButton();
		}
	}
}
