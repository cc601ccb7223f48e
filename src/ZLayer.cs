/// <summary>
/// The depth layer that picks ZOrdering's y intercept; None keeps the Inspector's.
/// </summary>
public enum ZLayer
{
	None,
	Background,
	Player,
	Object,
	Vehicle
}
