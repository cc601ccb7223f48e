using UnityEngine;

public class FadeOut : MonoBehaviour {
	
	public GameObject B_screen;
	
	// Use this for initialization
	void Start () {
		// Fades B_screen linearly to 0.7 alpha over 1.04 seconds, with no delay.
		iTween.FadeTo(B_screen,iTween.Hash("alpha",0.7,"easetype","linear","delay",0.0,"time",1.04));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
