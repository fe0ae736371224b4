/// <summary>
/// Lists the UI sections the burger shop can show, levels through onStart.
/// </summary>
public enum BurgerShop_UI_Shown
{
	levels,
	ingredient,
	matchine,
	extra,
	onStart
}
