/*
 * On click, records a preference flag, grants 5 tissues, hides the parent object and its children,
 * then opens the configured page in the browser.
 */
using UnityEngine;

public class FacebookLink : MonoBehaviour
{
	public string _fbUrl = "http://www.facebook.com/examplegames";
	
	void Start () 
	{
        
    }


    void OnClick()
	{
		 // The counter is a local, so 1 is stored on every click.
		 int firstFaceBookClick = 0;

        firstFaceBookClick++;
        
		PlayerPrefs.SetInt( "FirstFaceBookClick", firstFaceBookClick );
		
        GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.AddTissues( 5 );
        
        gameObject.transform.parent.gameObject.SetActiveRecursively( false );
        
        Application.OpenURL(_fbUrl);
	}
}
