using UnityEngine;

public class move : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        //걍 테스트 이동 입니다 

        float x = Input.GetAxis("Horizontal");
        float y = Input.GetAxis("Vertical");

        Vector3 dir = Vector3.right * x + Vector3.up * y;

        // The axes are not normalized, so diagonal input moves up to about 1.41 times MoveSpeed.
        this.transform.Translate(dir * PlayerEntity.Instance.MoveSpeed * Time.deltaTime);
    }
}
