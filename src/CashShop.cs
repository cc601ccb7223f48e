/*
 * Opens and closes one popup object by toggling its active state through QuadelinUtil.SetActive.
 */
using UnityEngine;

public class CashShop: MonoBehaviour 
{
	public GameObject _popup_Buy_GoldBar; 	
	
	
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void PopUp_Buy_GoldBar_Open()
	{
        QuadelinUtil.SetActive( _popup_Buy_GoldBar, true );
	}
	
    
	void PopUp_Buy_GoldBar_Close()
	{
        QuadelinUtil.SetActive( _popup_Buy_GoldBar, false );
	}
}
