// Stands in for NGUI's UIWidget: the base of labels and sprites, holding their tint.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}
