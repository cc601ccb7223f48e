// Stands in for NGUI's UILocalize: names the localized text of its label.
using UnityEngine;

public class UILocalize : MonoBehaviour
{
	public string key;
}
