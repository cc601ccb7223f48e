using UnityEngine;

public class LimitTimeUpdate : MonoBehaviour 
{
	private const float LimitTime = 0.5f;
	
	public UISlider _slider;
	
	float _elapsedTime;
	// Use this for initialization
	void Start () 
	{
		_slider = GetComponent<UISlider>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The slider freezes once the stage succeeds.
		if( !PlayerEntity.Instance.IsSuccess )
		{
			_elapsedTime -= Time.deltaTime;
			if( _elapsedTime <= 0 )
			{
				_slider.sliderValue = PlayerEntity.Instance.CurrentLimitPercentage;
				
				_elapsedTime += LimitTime;
			}
		}
	}
}
