/*
 * Holds a static group number that starts at 1.
 */
using UnityEngine;

public static class StageSelectCacheInit {

	public static int _groupNo = 1;
}
