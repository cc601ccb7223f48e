/*
 * Shows the shared PlayerEntity stamina on a slider. Start sets the bar's width from the neck-tie
 * level, and Update copies CurrentStaminaPercentage into the slider every frame.
 */
using UnityEngine;


public class PlayerStamainaBar : MonoBehaviour {

    // PlayerEntity의 Stamina 관리
    // 0에 도달하면 충돌상태로 넘어가고 점차 Stamina 값을 증가시킨다
    // StaminaBar에 UISlider 추가

    public UISlider PlayerStaminabar;
    public Transform PlayerStaminabar_Scale;

    PlayerEntity _playerEntity;

    GamePurchaseData data;
	void Start () {
        
        _playerEntity = PlayerEntity.Instance;

        data = GameDataInstance<GamePurchaseDataTask, GamePurchaseData>
            .Instance.GetData();

		// The x scale grows by 0.0005 per level, from 0.0045 at level 0 to 0.0065 at level 4; any
		// other level leaves the scale unchanged. This follows MaxStamina, which is the level plus
		// 3.
		switch(data.neckTieLevel){
        case 0:
			
				Vector3 NewScale = new Vector3(0.0045f, 0.005f, 0.01f);
				PlayerStaminabar_Scale.gameObject.transform.localScale = NewScale;

			
			break;


        case 1:
			
				Vector3 NewScale1 = new Vector3(0.005f, 0.005f, 0.01f);
				PlayerStaminabar_Scale.gameObject.transform.localScale = NewScale1;
			
			break;


        case 2:
			
				Vector3 NewScale2 = new Vector3(0.0055f, 0.005f, 0.01f);
				PlayerStaminabar_Scale.gameObject.transform.localScale = NewScale2;
			
			break;
        case 3:
			
				Vector3 NewScale3 = new Vector3(0.006f, 0.005f, 0.01f);
				PlayerStaminabar_Scale.gameObject.transform.localScale = NewScale3;
			
			break;

        case 4:
			
				Vector3 NewScale4 = new Vector3(0.0065f, 0.005f, 0.01f);
				PlayerStaminabar_Scale.gameObject.transform.localScale = NewScale4;

			
			break;
        
		}
	}
    void Update()
    {
        // The value is current divided by maximum; for example, 2 of 4 gives 0.5.
        PlayerStaminabar.sliderValue =_playerEntity.CurrentStaminaPercentage;
    }
}
