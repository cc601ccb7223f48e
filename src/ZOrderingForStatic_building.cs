/*
 * Sets z to one hundredth of y at Start, also in the editor; y = 300 gives z = 3.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ZOrderingForStatic_building : MonoBehaviour {

	// Use this for initialization
	void Start () {
        this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.y * 0.01f);
	}
}
