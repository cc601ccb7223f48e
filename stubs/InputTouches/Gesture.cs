// Stands in for InputTouches' Gesture: the static drag events. The host raises them with
// Dragging and DraggingEnd, and clears every handler with ResetHost.
using UnityEngine;

public static class Gesture
{
	public delegate void DraggingHandler(DragInfo dragInfo);
	public delegate void DraggingEndHandler(Vector2 pos);

	public static event DraggingHandler onDraggingE;
	public static event DraggingEndHandler onDraggingEndE;

	public static void Dragging(DragInfo dragInfo)
	{
		if (onDraggingE != null)
			onDraggingE(dragInfo);
	}

	public static void DraggingEnd(Vector2 pos)
	{
		if (onDraggingEndE != null)
			onDraggingEndE(pos);
	}

	public static void ResetHost()
	{
		onDraggingE = null;
		onDraggingEndE = null;
	}
}
