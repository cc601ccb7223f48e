using UnityEngine;

/// <summary>
/// Has no behaviour yet.
/// </summary>
public class PlayerPanelAdjust : MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{
		
		}
}
