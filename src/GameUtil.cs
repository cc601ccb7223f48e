/*
 * Converts between a time in seconds and text or minute/second parts.
 */
using UnityEngine;

public static class GameUtil  {
	
	/// <summary>
	/// Treats the input as seconds: 125.37 gives 125 whole seconds, 2 minutes, 5 seconds and 12537
	/// % 100 = 37 hundredths, so "02:05.37".
	/// </summary>
	public static string MillisecondsToString( float time )
	{
		int min 	= (int)time;
		int minute 	= min / 60;
		int second 	= min % 60;
		int fraction	= (int)(time * 100f );
		fraction	%= 100;
		
		return string.Format( "{0:00}:{1:00}.{2:00}", minute, second, fraction );
	}

    /// <summary>
    /// Whole seconds only and minutes without padding: 125.37 gives "2:05".
    /// </summary>
    public static string MillisecondsToMinSeconds(float time)
    {
        int min = (int)time;
        int minute = min / 60;
        int second = min % 60;

        return string.Format("{0}:{1:00}", minute, second );
    }

	/// <summary>
	/// Inverse of MillisecondsToString: (2, 5, 37) gives 125.37 seconds.
	/// </summary>
	public static float TimeToMilliseconds( int minute, int seconds, int fraction ) 
	{
		return minute * 60f + seconds + fraction / 100f;
	}

    public static float TimeToMilliseconds( int minute, int seconds ) 
	{
		return minute * 60f + seconds;
	}
}
