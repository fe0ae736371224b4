/// <summary>
/// Order kinds: a drink, or a petty or chiken base with tomatto, salad and cheez combinations, plus
/// none.
/// </summary>
public enum Order_Type
{
	drink,
	petty,
	chiken,
	petty_tomatto,
	petty_salad,
	petty_cheez,
	chiken_tomatto,
	chiken_salad,
	chiken_cheez,
	petty_tomatto_salad,
	petty_tomatto_cheez,
	petty_salad_cheez,
	chiken_tomatto_salad,
	chiken_tomatto_cheez,
	chiken_salad_cheez,
	petty_tomatto_salad_cheez,
	chiken_tomatto_salad_cheez,
	none
}
