/// <summary>
/// The Clock's elapsed time in whole seconds; the default is 00:00.
/// </summary>
public struct TimeEntity
{
	private int _seconds;

	public void AddOneSecond ()
	{
		_seconds++;
	}

	public override string ToString ()
	{
		return string.Format ("{0:00}:{1:00}", _seconds / 60, _seconds % 60);
	}
}
