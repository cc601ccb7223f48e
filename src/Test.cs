using UnityEngine;

public class Test : MonoBehaviour
{

    /// <summary>
    /// Nothing in this class reads this field.
    /// </summary>
    public bool _test;
	// Use this for initialization
	void Start () {
	}
}
