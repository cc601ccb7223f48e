using UnityEngine;

/// <summary>
/// The sold-out mark of a shop entry. The object stays active, so it is still found; only its
/// sprite is shown or hidden.
/// </summary>
public class SoldOutSprite : MonoBehaviour
{
	private UISprite _sprite;

	private void Awake ()
	{
		_sprite = GetComponentInChildren<UISprite> ();
	}

	public void Show (bool show)
	{
		_sprite.enabled = show;
	}
}
