/// <summary>
/// Item kinds used in the shop, from HamBurg through Fries.
/// </summary>
public enum Item_type
{
	HamBurg,
	Petty,
	Cola,
	Chicken,
	Chees,
	Tomatto,
	Salad,
	Fries
}
