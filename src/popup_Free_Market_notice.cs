/*
 * Activates the assigned notice popup when this object is pressed.
 */
using UnityEngine;

public class popup_Free_Market_notice : MonoBehaviour {


	public GameObject _popup_Free_Market_notice;

	void OnPress () {
		QuadelinUtil.SetActive (_popup_Free_Market_notice, true);
	}
}
