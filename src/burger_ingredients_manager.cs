/*
 * Keeps a stacked burger in shape and priced. Each frame it places the active children one above
 * another and recomputes burger_value_index and burger_price from which middle layers are active.
 * OnEnable resets the scale and shows only the first and last child. When isBurger is false, none
 * of this runs.
 */
using UnityEngine;

public class burger_ingredients_manager : MonoBehaviour {
	float lastValue;
	private float AddedValue = 0.3f;
	private bool isUpdate = true;
	public bool isBurger=true;
	public int burger_value_index;
	public int burger_price;

	private void Update()
	{
		burger_ingredient_update ();
	}

	public void burger_ingredient_update()
	{
		if(isBurger){
			for (int i = 0; i < transform.childCount; i++) {
					if (transform.GetChild (i).gameObject.activeSelf) {
						// Example: three active children land at y 0, 0.3 and 0.6. lastValue is
						// reset after the loop so the next frame starts from 0 again.
						transform.GetChild (i).localPosition = new Vector3 (0, lastValue);
						lastValue += AddedValue;
					}
			}
			lastValue = 0;
			burger_type_manage ();
		}
	}



	private void OnEnable()
	{
		if(isBurger){
			transform.localScale = Vector2.one;
			if (isBurger) {
				for (int i = 1; i < transform.childCount - 1; i++) {
					transform.GetChild (i).gameObject.SetActive (false);
				}
				transform.GetChild (0).gameObject.SetActive (true);
				transform.GetChild (transform.childCount - 1).gameObject.SetActive (true);
				burger_ingredient_update ();
			}
		}
	}




	private void burger_type_manage()
	{
		if (isBurger) {
			int valueIndex = 0;
			int tempPrice = 5;
			// Only children between the first and the last count. Each layer adds the cube of its
			// name digit to the index (2_ adds 8, 3_ 27, 4_ 64, 5_ 125, 6_ 216) and a fixed
			// ingredient's unit price to a base of 5, so active 2_ and 4_ layers give an index of
			// 72. The first matching check wins, so a name containing both 2_ and 3_ counts as 2_.
			for (int i = 1; i < transform.childCount - 1; i++) {
				if (transform.GetChild (i).gameObject.activeSelf) {
					if (transform.GetChild (i).name.Contains ("2_")) {
						valueIndex += 8;
						tempPrice += Game_Manager.instance.get_all_ingredient () [3].GetComponent<Items> ().get_unit_price ();
					} else if (transform.GetChild (i).name.Contains ("3_")) {
						valueIndex += 27;
						tempPrice += Game_Manager.instance.get_all_ingredient () [1].GetComponent<Items> ().get_unit_price ();
					} else if (transform.GetChild (i).name.Contains ("4_")) {
						valueIndex += 64;
						tempPrice += Game_Manager.instance.get_all_ingredient () [6].GetComponent<Items> ().get_unit_price ();
					} else if (transform.GetChild (i).name.Contains ("5_")) {
						valueIndex += 125;
						tempPrice += Game_Manager.instance.get_all_ingredient () [4].GetComponent<Items> ().get_unit_price ();
					} else if (transform.GetChild (i).name.Contains ("6_")) {
						valueIndex += 216;
						tempPrice += Game_Manager.instance.get_all_ingredient () [5].GetComponent<Items> ().get_unit_price ();
					}
				}
			}
			burger_value_index = valueIndex;
			burger_price = tempPrice;
		}
	}


}
