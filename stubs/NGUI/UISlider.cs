// Stands in for NGUI's UISlider: a bar whose value runs from 0 to 1.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	float _value = 1f;

	public float sliderValue
	{
		get { return _value; }
		set { _value = Mathf.Clamp01(value); }
	}
}
