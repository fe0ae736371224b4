/// <summary>
/// Swipe directions, with None when no swipe is found.
/// </summary>
public enum Swipe
{
	None,
	Up,
	Down,
	Left,
	Right
}
