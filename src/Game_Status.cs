/// <summary>
/// Lists the game states: playing, pause, complete, fail and menu.
/// </summary>
public enum Game_Status
{
	playing,
	pause,
	complete,
	fail,
	menu
}
