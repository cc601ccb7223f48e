using UnityEngine;

public class TestNextScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI()
	{
		// A debug button that frees unused assets before loading Stage_Loading.
		if (GUI.Button (new Rect (0, 100, 100, 30), "Next")) {			
			var op = Resources.UnloadUnusedAssets();
			Application.LoadLevel ("Stage_Loading");
		}
	}

}
