/*
 * Mutes the audio source on the object named "@[BGM]" at start; MainGo restores full volume and
 * loads the main scene.
 */
using UnityEngine;

public class maingo : MonoBehaviour {

	private AudioSource BGM;
	// Use this for initialization
	void Start () {
		
		// Throws if no active object with that name exists.
		BGM = GameObject.Find("@[BGM]").GetComponent<AudioSource>();
		
		BGM.volume = 0;
	}
	
	void MainGo()
	{
		BGM.volume = 1;
		Application.LoadLevel("00_main");
	}
}
