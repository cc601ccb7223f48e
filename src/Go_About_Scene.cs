/*
 * Loads the about scene when the object is pressed.
 */
using UnityEngine;

public class Go_About_Scene : MonoBehaviour {
	
	void OnPress()
	{
		Application.LoadLevel( "00_about");

	}
}
