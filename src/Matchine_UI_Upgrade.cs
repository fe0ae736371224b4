/*
 * Fills an upgrade panel for the machine chosen by UI_Manager.selected_matchine each time the
 * panel is enabled. upgrade_UI resets the scroll view to the top and reads the chosen Matchine
 * component from matchine_item. It writes that machine's XP, icon, name, prepare time, count and
 * prices into Text and Image fields, then calls upgrade_level_point to redraw the level pips of
 * every machine in matchine_level_parent. The static instance is resolved lazily from
 * Game_Manager's panel object and then cached.
 */
using UnityEngine;
using UnityEngine.UI;

public class Matchine_UI_Upgrade : MonoBehaviour
{

	/// <summary>
	/// Each entry's parent must carry a Matchine component and have a child at index 2, which is
	/// shown in place of the pips while the level is zero.
	/// </summary>
	public  GameObject[]    matchine_level_parent;
	public  Sprite          empty_level;
	public  Sprite          fill_level;
	
	public Text             xp_text;
	public  Image           icon_matchine;
	public Text             name_txt;
	public Text             prePair_time_txt;
	public Text             number_txt;
	public Text             dimond_required_txt;
	public Text             coin_required_txt;
	public GameObject[]     matchine_item;
	public Sprite[]         matchine_Img;
	/// <summary>
	/// Each of these four arrays serves one selected index (0 to 3). It is indexed by the machine's
	/// activated count minus one.
	/// </summary>
	public Sprite[]         cola_lock_unlock_sprite;
	public Sprite[]         tray_lock_unlock_sprite;
	public Sprite[]         oven_lock_unlock_sprite;
	public Sprite[]         attemperator_lock_unlock_sprite;
	
	public   ScrollRect     matchineScrollRect;
	private  static Matchine_UI_Upgrade Instance;

	public static Matchine_UI_Upgrade instance{
		 
		get{

			if( Instance == null )
			{
				
				// Taken from the object Game_Manager holds, not found by a scene search. If that
				// object lacks the component, this stays null.
				Instance = Game_Manager.instance.matchine_UI_upgrade_gamePlay.GetComponent<Matchine_UI_Upgrade>();
			}
			
			return Instance;
		}
	}
	void  OnEnable(){

		// Refreshes the panel each time it becomes active, so it shows the Matchine field values
		// of that moment.
		upgrade_UI ();
		}
	void upgrade_level_point(){
		//#######################################################################\
		for (int j = 0; j < matchine_level_parent.Length; j++) {
			int totalMatchine= matchine_level_parent[j].transform.parent.gameObject.GetComponent<Matchine>().get_total_levels();
			int currentLevel = matchine_level_parent[j].transform.parent.gameObject.GetComponent<Matchine>().get_current_level();
			// At level zero the pip row is hidden and the parent's child 2 is shown instead.
			if(currentLevel==0){
				matchine_level_parent[j].SetActive(false);
				matchine_level_parent[j].transform.parent.GetChild(2).gameObject.SetActive(true);
			}
			else{
				for (int i = 0; i <matchine_level_parent[j].transform.childCount ; i++) {
					// Pip i is filled while the level is above i. Level 2 with 4 pips fills pips 0
					// and 1 and empties 2 and 3.
					if(currentLevel>i){
						matchine_level_parent[j].transform.GetChild(i).GetComponent<Image>().sprite=fill_level;
					}
					else{
						matchine_level_parent[j].transform.GetChild(i).GetComponent<Image>().sprite=empty_level;
					}
				}
				matchine_level_parent[j].SetActive(true);
				matchine_level_parent[j].transform.parent.GetChild(2).gameObject.SetActive(false);
			}
		}

		
	}
	public void upgrade_UI(){
		// A value of 1 is the top of the vertical scroll range.
		matchineScrollRect.verticalNormalizedPosition =1f;
		// selected_matchine is 1-based: 1 maps to matchine_item[0]. A value of 0 gives -1 and the
		// array access below throws.
		int index = UI_Manager.selected_matchine -1 ;
		xp_text.text = matchine_item [index].GetComponent<Matchine> ().get_xp_level_to_upgrade ().ToString ();	
		// The index picks the sprite array and the activated count picks the sprite: a count of 1
		// uses element 0. An index above 3 leaves the previous icon in place.
		if(index==0)
			icon_matchine.sprite = cola_lock_unlock_sprite[matchine_item [index].GetComponent<Matchine> ().get_activated_total_matchine () -1];
		else if (index == 1)
			icon_matchine.sprite = tray_lock_unlock_sprite [matchine_item [index].GetComponent<Matchine> ().get_activated_total_matchine () - 1];
		else if (index == 2)
			icon_matchine.sprite = oven_lock_unlock_sprite [matchine_item [index].GetComponent<Matchine> ().get_activated_total_matchine () - 1];
		else if (index == 3)
			icon_matchine.sprite = attemperator_lock_unlock_sprite [matchine_item [index].GetComponent<Matchine> ().get_activated_total_matchine () - 1];
		name_txt.text = matchine_item [index].GetComponent<Matchine> ().get_matchine_type ().ToString ();
		prePair_time_txt.text = matchine_item [index].GetComponent<Matchine>().get_prepair_time ().ToString ()+" - "+matchine_item [index].GetComponent<Matchine>().get_prepair_time_to_subtract_next ().ToString ();
		number_txt.text = matchine_item [index].GetComponent<Matchine> ().get_activated_total_matchine ().ToString ()+" + "+matchine_item [index].GetComponent<Matchine>().get_activated_total_to_add_next ().ToString ();
		dimond_required_txt.text = matchine_item [index].GetComponent<Matchine> ().get_price_to_upgrade_Dimond ().ToString ();
		coin_required_txt.text=matchine_item [index].GetComponent<Matchine> ().get_price_to_upgrade_Coin ().ToString ();
		// Redraws the pips of all machines, not only the selected one.
		upgrade_level_point ();
	}
	//_________________________________________________________________________________________
	//Getter and Setter
	//_________________________________________________________________________________________
	//##################################################################################################################################################
	//################################################# SETTER ###################################################
	//##################################################################################################################################################
	//###################################all game object ################################
	
	public GameObject[] get_all_matchines ()
	{
		return matchine_item;
	}
}
