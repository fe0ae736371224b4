/// <summary>
/// Screen transitions a loading step can cover, including startUp.
/// </summary>
public enum Loading_type
{
	startUp,
	menu_to_gamePlay,
	gamePlay_to_menu,
	gamePlay_to_level
}
