/// <summary>
/// A swipe's main direction, as TouchSwipe reads it.
/// </summary>
public enum SwipeDirection
{
	None,
	North,
	East,
	West,
	South
}
