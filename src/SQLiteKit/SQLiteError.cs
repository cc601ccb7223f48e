namespace SQLiteKit
{
	/// <summary>
	/// The error code SQLiteException carries; nothing names a code yet.
	/// </summary>
	public enum SQLiteError
	{
	}
}
