using UnityEngine;

/// <summary>
/// NGUI's SetActive for an object or a component's object; a null one (GameObject.Find found
/// nothing) is skipped.
/// </summary>
public static class QuadelinUtil
{
	public static void SetActive (GameObject go, bool state)
	{
		if (go == null) return;
		NGUITools.SetActive (go, state);
	}

	public static void SetActive (Component component, bool state)
	{
		if (component == null) return;
		NGUITools.SetActive (component.gameObject, state);
	}
}
