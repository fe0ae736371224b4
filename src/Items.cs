using UnityEngine;

/// <summary>
/// Plain data holder for one ingredient's upgrade state, the twin of Matchine. The upgrade screen
/// reads it from each ingredient_item entry and from the parent of each level-pip group.
/// </summary>
public class Items : MonoBehaviour
{

	public Item_type          itemType;
	public int                total_levels;
	/// <summary>
	/// Zero means the ingredient is still locked.
	/// </summary>
	public int                current_level;

	public int                coin_to_upgrade;
	public int                dimond_to_upgrade;
	public int                xp_level_to_upgrade;

	public int                unit_price;
	/// <summary>
	/// Added to unit_price on the next upgrade; the upgrade screen shows it as "unit_price + this".
	/// </summary>
	public int                unit_price_to_add_next;

	//###################################item type###################################
	public Item_type get_item_type ()
	{
		return itemType;
	}

	//###################################total levels###################################
	public void set_total_levels (int levels)
	{
		total_levels = levels;
	}
	public int get_total_levels ()
	{
		return total_levels;
	}

	//###################################current levels###################################
	public void set_current_level (int currentLevel)
	{
		current_level = currentLevel;
	}
	public int get_current_level ()
	{
		return current_level;
	}

	//###################################coin to upgrade###################################
	public void set_coin_to_upgrade (int coin)
	{
		coin_to_upgrade = coin;
	}
	public int get_coin_to_upgrade ()
	{
		return coin_to_upgrade;
	}

	//###################################dimond to upgrade###################################
	public void set_dimond_to_upgrade (int dimond)
	{
		dimond_to_upgrade = dimond;
	}
	public int get_dimond_to_upgrade ()
	{
		return dimond_to_upgrade;
	}

	//###################################xp level to upgrade###################################
	public void set_xp_level_to_upgrade (int next_xp_level)
	{
		xp_level_to_upgrade = next_xp_level;
	}
	public int get_xp_level_to_upgrade ()
	{
		return xp_level_to_upgrade;
	}

	//###################################unit price###################################
	public void set_unit_price (int price)
	{
		unit_price = price;
	}
	public int get_unit_price ()
	{
		return unit_price;
	}

	//###################################unit price to add next###################################
	public void set_unit_price_to_add_next (int price_next)
	{
		unit_price_to_add_next = price_next;
	}
	public int get_unit_price_to_add_next ()
	{
		return unit_price_to_add_next;
	}
}
