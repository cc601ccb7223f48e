/*
 * Holds one mission's type, reward and time as plain settable data.
 */
using UnityEngine;

public class MissionEntity {
	
	MissionTypes _missionType;
	int	_reward;
	
	public int _missionTime;

	public MissionTypes MissionType
	{
		get {return _missionType;}
		set {_missionType = value;}
	}

	public int Reward
	{
		get {return _reward;}
		set {_reward = value;}
	}
}
