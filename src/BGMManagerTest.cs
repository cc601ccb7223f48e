/*
 * Debug IMGUI window whose buttons each call one play method on the BGMManager attached to the
 * same GameObject, so that component must exist.
 */
using UnityEngine;

public class BGMManagerTest : MonoBehaviour {
	BGMManager _manager;
	
	void Start()
	{
		_manager = GetComponent<BGMManager>();		
	}
			
	void Update()
	{
	}
	
	void OnGUI()
	{
		// Window id 1, placed 80 pixels from the top, 200 by 500 pixels.
		GUI.Window( 1, new Rect(0, 80, 200, 500), WindowProc, "BGM Manager Test");	
	}
	
	void WindowProc( int id )
	{
		GUILayout.BeginVertical();
		if( GUILayout.Button("Play Normal BGM") )		_manager.PlayNormalBGM();	
		if( GUILayout.Button("Play God Mode BGM") )		_manager.PlayGodModeBGM();	
		if( GUILayout.Button("Play Critical BGM") )		_manager.PlayCriticalBGM();
		if( GUILayout.Button("Play Success BGM") )		_manager.PlaySuccessBGM();
		if( GUILayout.Button("Play Failed BGM") )		_manager.PlayFailedBGM();
		if( GUILayout.Button("Play Hidden Stage BGM") )		_manager.PlayHiddenStageBGM();
		GUILayout.EndVertical();
	}
}
