/// <summary>
/// The states of ResultFailed.
/// </summary>
public enum ResultFailedState
{
	Begin,
	Rewarding,
	Completed
}
