/*
 * Publishes itself through the static Instance at Start and holds a menu panel reference.
 */
using UnityEngine;

public class GameSceneRoot : MonoBehaviour 
{
	public static GameSceneRoot Instance = null;
	public GameObject menuPanel = null;
	
	void Start () 
	{
		Instance = this;
	}

	void Update () 
	{
	
	}

	
	
}
