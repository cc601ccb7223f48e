/*
 * Adds a camera fade, fades in from full cover after _duration seconds, and when iTween reports
 * completion, starts the linked clock.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Quadelin/Fade In")]
public class FadeIn : MonoBehaviour {
	public Clock _clock;
	public Color _fadeColor = Color.black;
	public float _duration = 1.0F; 
	
	
	
	IEnumerator Start () {
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(iTween.Hash("amount",1,"delay",_duration,"onComplete","OnCompleteFadeIn","onCompleteTarget", this.gameObject));
		yield return new WaitForSeconds(_duration);
	}
	
	void Update(){

	}
	
	
	/// <summary>
	/// Reached by name through the onComplete option, so renaming it stops the clock from starting.
	/// </summary>
	private void OnCompleteFadeIn(){
		_clock._start = true;
	}
}
