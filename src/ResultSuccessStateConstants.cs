/// <summary>
/// The states of ResultSuccess.
/// </summary>
public enum ResultSuccessStateConstants
{
	Begin,
	Rewarding,
	Completed
}
