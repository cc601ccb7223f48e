using UnityEngine;

/// <summary>
/// Touching this trigger shows the popup and freezes game time.
/// </summary>
public class Item_Explain : MonoBehaviour {

	public GameObject _popup;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnTriggerEnter(Collider col)
	{ 
		if(col.tag == "Player")
		{
			QuadelinUtil.SetActive(_popup, true);
		
			// A time scale of zero halts physics and scaled time until some other code resets it.
			Time.timeScale  = 0;
		}
		
	}
}
