using UnityEngine;

/// <summary>
/// The OK-only twin of AcceptDialog. It only tells, so it keeps no receiver and its OK answers
/// nobody (an OnOK back to a buy button would buy).
/// </summary>
public class MessageDialog : AcceptDialog
{
	public void ShowDialog (bool show)
	{
		ShowDialog (null, show);
	}

	void OnShow (GameObject sender)
	{
		ShowDialog (true);
	}
}
