/*
 * On press, hides the parent object and sets timeScale back to 1 so paused play resumes.
 */
using UnityEngine;

public class popup_disabler : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
	}

	void OnPress()
	{
        QuadelinUtil.SetActive(gameObject.transform.parent, false);
		Time.timeScale = 1;
	}
}
