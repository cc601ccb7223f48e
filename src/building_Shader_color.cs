/*
 * On start, moves the alpha of the assigned _light object to zero and back, linearly, over about
 * 1.04 seconds each way, repeating with no end.
 */
using UnityEngine;

public class building_Shader_color : MonoBehaviour {
	
	
	public GameObject _light;
	public building_Shader_color ()
	{
	}
	
	void Start () {
		iTween.FadeTo(_light,iTween.Hash("alpha",0,"easetype","linear","delay",0.0,"time",1.04,"looptype","pingpong"));
		
	}

	
	// Update is called once per frame
	void Update () {
	
	}
}
