// Stands in for InputTouches' DragInfo: where a drag is, in screen pixels.
using UnityEngine;

public class DragInfo
{
	public Vector2 pos;

	public DragInfo(Vector2 pos)
	{
		this.pos = pos;
	}
}
