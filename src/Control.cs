/*
 * Listens for Gesture drag events only while the component is enabled, hit-testing each drag
 * position against the GUITexture on the same object. Handlers are added in OnEnable and removed
 * in OnDisable so they are never registered twice.
 */
using UnityEngine;

public class Control : MonoBehaviour 
{
	GUITexture _ctrl_BG;
	
	void Start () 
	{
		// Set only in Start; the drag handler uses it for the hit test.
		_ctrl_BG = this.GetComponent< GUITexture >();
	}
	
	void Update()
	{
	}
	
	void OnEnable()
	{
		Gesture.onDraggingE += Gesture_onDraggingE;
		Gesture.onDraggingEndE += Gesture_onDraggingEndE;
	}
	
	void Gesture_onDraggingEndE (Vector2 pos)
	{
	}
	
	void Gesture_onDraggingE (DragInfo dragInfo)
	{
		if( _ctrl_BG.HitTest( dragInfo.pos ) )
		{
		
		}
	}
	
	void OnDisable()
	{
		Gesture.onDraggingE -= Gesture_onDraggingE;
		Gesture.onDraggingEndE -= Gesture_onDraggingEndE;
	}
}
