/*
 * Holds the chosen stage group, wrapping values below 1 to 5 and above 5 to 1, e.g. 0 becomes 5.
 */
using UnityEngine;

public static class StageSelectCache
{
	private static uint _currentGroupNo = 1;
	
	public static uint CurrentGroupNo 
	{
		get { return _currentGroupNo; }
		set
		{
			if (value < 1) {				
				_currentGroupNo = 5;
			} else if (value > 5) {
				_currentGroupNo = 1;
			} else {				
				_currentGroupNo = value;
			}
		}
	}
}
