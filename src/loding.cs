/*
 * Waits one second, then loads the scene at build index 1 asynchronously and yields until it
 * finishes.
 */
using UnityEngine;
using System.Collections;

public class loding : MonoBehaviour {

    IEnumerator Start()
    {
        yield return new WaitForSeconds(1);

        AsyncOperation async = Application.LoadLevelAsync(1);
        yield return async;
    }
}
