using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The ingredient upgrade page, the twin of Matchine_UI_Upgrade: it shows the ingredient that
/// UI_Manager.selected_indredient picks.
/// </summary>
public class Ingredient_UI_Upgrade : MonoBehaviour
{

	public  GameObject[]    ingredient_level_parent;
	public  Sprite          empty_level;
	public  Sprite          fill_level;

	public Text             xp_text;
	public Text             name_txt;
	public Text             unit_price_txt;
	public Text             dimond_required_txt;
	public Text             coin_required_txt;
	public GameObject[]     ingredient_item;

	private  static Ingredient_UI_Upgrade Instance;

	/// <summary>
	/// Lazily resolved from Game_Manager's gameplay upgrade object.
	/// </summary>
	public static Ingredient_UI_Upgrade instance{

		get{

			if( Instance == null )
			{
				Instance = Game_Manager.instance.ingredient_UI_upgrade_gamePlay.GetComponent<Ingredient_UI_Upgrade>();
			}

			return Instance;
		}
	}

	void  OnEnable(){

		upgrade_UI ();
	}
	/// <summary>
	/// Each pip group is the child of a GameObject carrying Items; a locked ingredient (level 0)
	/// shows the parent's child 2 instead of its pips.
	/// </summary>
	void upgrade_level_point(){
		for (int j = 0; j < ingredient_level_parent.Length; j++) {
			int currentLevel = ingredient_level_parent[j].transform.parent.gameObject.GetComponent<Items>().get_current_level();
			if(currentLevel==0){
				ingredient_level_parent[j].SetActive(false);
				ingredient_level_parent[j].transform.parent.GetChild(2).gameObject.SetActive(true);
			}
			else{
				for (int i = 0; i <ingredient_level_parent[j].transform.childCount ; i++) {
					if(currentLevel>i){
						ingredient_level_parent[j].transform.GetChild(i).GetComponent<Image>().sprite=fill_level;
					}
					else{
						ingredient_level_parent[j].transform.GetChild(i).GetComponent<Image>().sprite=empty_level;
					}
				}
				ingredient_level_parent[j].SetActive(true);
				ingredient_level_parent[j].transform.parent.GetChild(2).gameObject.SetActive(false);
			}
		}
	}
	public void upgrade_UI(){
		// selected_indredient is one-based, so 1 selects ingredient_item[0].
		Items selected = ingredient_item [UI_Manager.selected_indredient -1].GetComponent<Items> ();
		xp_text.text = selected.get_xp_level_to_upgrade ().ToString ();
		name_txt.text = selected.get_item_type ().ToString ();
		unit_price_txt.text = selected.get_unit_price ().ToString ()+" + "+selected.get_unit_price_to_add_next ().ToString ();
		dimond_required_txt.text = selected.get_dimond_to_upgrade ().ToString ();
		coin_required_txt.text = selected.get_coin_to_upgrade ().ToString ();
		upgrade_level_point ();
	}

	public GameObject[] get_all_ingredient ()
	{
		return ingredient_item;
	}
}
