using UnityEngine;

public class PopUp_FirstGoldFifty_Get : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
		{
		}

	/// <summary>
	/// Grants nothing itself and only dismisses by loading the status scene.
	/// </summary>
	private void OnClick ()
		{
				Application.LoadLevel ("03_status");
		}
}
