using UnityEngine;

public class light_loop : MonoBehaviour {

	public light_loop ()
	{
	}
	
	void Start () {
		// This object's alpha pulses to zero and back, 1.04 seconds per leg, endlessly.
		iTween.FadeTo(this.gameObject,iTween.Hash("alpha",0,"easetype","linear","delay",0f,"time",1.04f,"looptype","pingpong"));
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
