using UnityEngine;

[AddComponentMenu("Quadelin/On Goal")]
public class OnGoal : MonoBehaviour {

	GameObject _popup_NothaveTissue;
	
	void Start () {
		_popup_NothaveTissue = GameObject.Find ("PopUp_NotHaveTissue_for_Goal");
	}
	
	void OnTriggerEnter(Collider collider)
	{		
		// check_01. 골이랑 충돌하면
		if (collider.tag == "Player") {
			// check_02. 휴지 있나 체크
			if (PlayerEntity.Instance.HaveToiletPaper) {
				// The clear time is frozen at the moment of touching the goal.
				PlayerEntity.Instance.FinalClearTime = PlayerEntity.Instance.GameTime;

				// check_03. 한 단계 클리어 했다는 뜻...
				PlayerEntity.Instance.IsSuccess = true;
				collider.SendMessage ("ToGoalSuccess");
			} else {				
												
				// Without toilet paper the stage is not cleared. Touching the goal again retries
				// the check.
				QuadelinUtil.SetActive (_popup_NothaveTissue, true);
			}
		}
	}
	
}
