/*
 * Popup button that, when clicked, grants 15000 credits to saved purchase data and loads the
 * 03_status scene.
 */
using UnityEngine;

public class PopUp_First5Death : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		
	}

	private void OnClick ()
	{
				GameDataInstance<GamePurchaseDataTask,GamePurchaseData>.Instance.AddCredits (15000);
		
				Application.LoadLevel ("03_status");
		}
}
