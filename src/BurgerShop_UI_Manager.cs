/*
 * Switches the shop's tabbed view. update_UI deselects every tab button on the left and hides
 * every panel on the right, then selects the button and shows the panel at the index for the
 * requested section; OnEnable opens the first tab.
 */
using UnityEngine;
using UnityEngine.UI;

public class BurgerShop_UI_Manager : MonoBehaviour {

	public GameObject left_parent;
	public GameObject right_parent;
	public Sprite transparent_BG;
	public Sprite selected_BG;

	private static BurgerShop_UI_Manager Instance;

	public static BurgerShop_UI_Manager instance {
		get {
			if (Instance == null) {
				Instance = FindObjectOfType<BurgerShop_UI_Manager>();
			}

			return Instance;
		}
	}

	// Use this for initialization
	void OnEnable () {
		update_UI (BurgerShop_UI_Shown.onStart);
	}
	
	public void update_UI(BurgerShop_UI_Shown shown)
	{
		// right_parent needs at least as many children as left_parent, since both are read with
		// the same index.
		for (int i = 0; i < left_parent.transform.childCount; i++) {
			left_parent.transform.GetChild (i).GetComponent<Image> ().sprite = transparent_BG;
			right_parent.transform.GetChild (i).gameObject.SetActive (false);
		}
		// The start state opens the same first tab as levels.
		if(shown==BurgerShop_UI_Shown.onStart ||shown==BurgerShop_UI_Shown.levels )
		{
			right_parent.transform.GetChild(0).gameObject.SetActive (true);
			left_parent.transform.GetChild(0).GetComponent<Image>().sprite = selected_BG;
		}
		else if(shown==BurgerShop_UI_Shown.ingredient)
		{
			// ingredient maps to index 1, matchine to 2 and extra to 3; any other value leaves
			// every tab unselected.
			right_parent.transform.GetChild(1).gameObject.SetActive (true);
			left_parent.transform.GetChild(1).GetComponent<Image>().sprite = selected_BG;
		}
		else if(shown==BurgerShop_UI_Shown.matchine)
		{
			right_parent.transform.GetChild(2).gameObject.SetActive (true);
			left_parent.transform.GetChild(2).GetComponent<Image>().sprite = selected_BG;
		}
		else if(shown==BurgerShop_UI_Shown.extra)
		{
			right_parent.transform.GetChild(3).gameObject.SetActive (true);
			left_parent.transform.GetChild(3).GetComponent<Image>().sprite = selected_BG;
		}
	}

}
