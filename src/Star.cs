using UnityEngine;

public class Star : MonoBehaviour {

	public Star ()
	{
	}
	


	// Use this for initialization
	void OnEnable () {
		// Scales up from zero on every enable, not only the first.
		iTween.ScaleFrom(this.gameObject, iTween.Hash("x",0,"y",0,"easeType","easeInOut","loopType","none","delay",0,"Time",0.7));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
