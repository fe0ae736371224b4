/*
 * Holds one machine's upgrade data in public Unity fields that can be set in the Inspector, with
 * get and set pairs that only read or write each field and check nothing. Matchine_UI_Upgrade
 * reads these values through the getters to fill its upgrade panel each time that panel is
 * enabled. So the values for the current level and the next upgrade have to be in place before the
 * panel is shown.
 */
using UnityEngine;

public class Matchine : MonoBehaviour
{

	/// <summary>
	/// The upgrade panel shows this value's ToString as the machine's name.
	/// </summary>
	public Matchine_type      matchineType;
	public int                total_levels;
	/// <summary>
	/// The upgrade panel compares this with its level pips. Zero hides the pips and shows the
	/// parent's child at index 2 instead.
	/// </summary>
	public int                current_level;

	public int                price_to_upgrade_coin;
	public int                price_to_upgrade_dimond;
	public int                xp_level_to_upgrade;

	/// <summary>
	/// The panel shows this as "prepair_time - prepair_time_to_subtract_next", so 8 and 2 display
	/// as "8 - 2". Neither value is subtracted anywhere here.
	/// </summary>
	public int                prepair_time;
	public int                prepair_time_to_subtract_next;
	/// <summary>
	/// Also picks the panel icon at sprite index activated_total - 1, so it must be at least 1 for
	/// whichever machine is selected.
	/// </summary>
	public int                activated_total;
	/// <summary>
	/// The panel shows this as "activated_total + activated_total_to_add_next", text only.
	/// </summary>
	public int                activated_total_to_add_next;
	
	//##################################################################################################################################################
	//################################################# SETTER ###################################################
	//##################################################################################################################################################

	//###################################matchine type###################################
	public Matchine_type get_matchine_type ()
	{
		return matchineType;
	}

	//###################################total levels###################################
	public void set_total_levels (int levels)
	{
		total_levels = levels;
	}
	//###################################current levels###################################
	
	public int get_total_levels ()
	{
		return total_levels;
	}
	
	/// <summary>
	/// Accepts any value. Nothing here keeps it within total_levels.
	/// </summary>
	public void set_current_level (int currentLevel)
	{
		current_level = currentLevel;
	}
	public int get_current_level ()
	{
		return current_level;
	}
	
	public void set_price_to_upgrade_Coin (int coin)
	{
		price_to_upgrade_coin = coin;
	}
	public int get_price_to_upgrade_Coin ()
	{
		return price_to_upgrade_coin;
	}
	
	//###################################price upgrade coin###################################
	public void set_price_to_upgrade_Dimond (int dimond)
	{
		price_to_upgrade_dimond = dimond;
	}
	public int get_price_to_upgrade_Dimond ()
	{
		return price_to_upgrade_dimond;
	}
	
	//###################################price upgrade dimond###################################
	public void set_xp_level_to_upgrade (int next_xp_level)
	{
		xp_level_to_upgrade = next_xp_level;
	}
	public int get_xp_level_to_upgrade ()
	{
		return xp_level_to_upgrade;
	}
	
	//###################################xp level to upgrade###################################
	
	public void set_prepair_time (int p_time)
	{
		prepair_time = p_time;
	}
	public int get_prepair_time ()
	{
		return prepair_time;
	}
	
	//###############################################################################
	public void set_prepair_time_to_subtract_next (int p_time_next)
	{
		prepair_time_to_subtract_next = p_time_next;
	}
	public int get_prepair_time_to_subtract_next ()
	{
		return prepair_time_to_subtract_next;
	}
	
	//###################################prepair_time_to_subtract_next ####################################
	public void set_activated_total_matchine (int noOfActivated)
	{
		activated_total = noOfActivated;
	}
	public int get_activated_total_matchine ()
	{
		return activated_total;
	}
	
	//###################################activated_total ###################################
	
	public void set_activated_total_to_add_next (int addMatchine)
	{
		activated_total_to_add_next = addMatchine;
	}
	public int get_activated_total_to_add_next ()
	{
		return activated_total_to_add_next;
	}
	
	//###################################activated_total_to_add_next####################################
}
