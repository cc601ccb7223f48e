using UnityEngine;

public class HelpPanelOff : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
				// Checked every frame. The panel hides once the stage counts as a success.
				QuadelinUtil.SetActive (gameObject, !PlayerEntity.Instance.IsSuccess);
	}
}
