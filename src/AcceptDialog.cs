/*
 * Lets a script show or hide a confirmation dialog and reports the user's choice back to the
 * caller. ShowDialog only records the wanted visibility and the receiver; Update applies it on the
 * next frame by toggling the children, not the object holding this script. The OK and Cancel
 * handlers first call any C# delegate, then send a message of the same name to the stored
 * receiver, then hide the dialog and clear the receiver.
 */
using UnityEngine;

public class AcceptDialog : MonoBehaviour 
{
    public bool _tryShow = false;
    
	public System.Action OnOK;
	public System.Action OnCancel;
	
	/// <summary>
	/// Set by ShowDialog and cleared by each OK/Cancel handler, so a reply goes only to the object
	/// that opened the dialog.
	/// </summary>
	GameObject _receiver;
	/// <summary>
	/// Starts true while _tryShow starts false, so the first Update always hides the children.
	/// </summary>
	bool _show = true;
	
	void Start () 
	{
	}
	
	public void ShowDialog(GameObject sender, bool show)
	{
		_receiver = sender;
		_tryShow = show;	
	}
	
	void Update()
	{
		// Children are toggled only when the requested state changes, not every frame.
		if( _show != _tryShow )
		{
			_show = _tryShow;
			
			
			NGUITools.SetActiveChildren( this.gameObject, _show );
		}	
	}
	
	void OnShow( GameObject gameObject )
	{
		ShowDialog( gameObject, true);
	}
	
	void Fire_OnOK()
	{
		if (OnOK != null)
		{
			OnOK();
		}
		if (_receiver != null)
		{
			_receiver.SendMessage( "OnOK", SendMessageOptions.DontRequireReceiver );
		}
        
		// Passing null drops the receiver, so a later click cannot message the previous sender.
		ShowDialog(null, false);
	}
	
	void Fire_OnCancel()
	{
		if (OnCancel != null)
		{
			OnCancel();
		}
		if (_receiver != null)
		{
			_receiver.SendMessage( "OnCancel", SendMessageOptions.DontRequireReceiver );
		}
        
		ShowDialog(null, false);
	}

}
