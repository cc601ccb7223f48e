// Stands in for Simple Waypoint System's PathManager: a path as its list of waypoints.
using UnityEngine;

public class PathManager : MonoBehaviour
{
	public Transform[] waypoints = new Transform[0];
}
