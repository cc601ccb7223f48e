using UnityEngine;

/// <summary>
/// The component has empty Start and Update.
/// </summary>
[AddComponentMenu("Quadelin/Enemy Boid Move")]
public class EnemyBoidMove : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
