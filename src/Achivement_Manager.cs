/*
 * Keeps seven lifetime counters (burgers and drinks sold, ingredient and machine upgrades, coins
 * and diamonds spent, play time) in static fields that are mirrored to PlayerPrefs under keys
 * named like the fields. Awake calls set_pref, which loads stored values or seeds missing keys.
 * Each counter has a set_ method that writes field and key together, a get_ method that reads the
 * field, and an add_ method that sets the sum and then reruns set_pref. Because the fields are
 * static, every instance of this component reads and writes the same values.
 */
using UnityEngine;

public class Achivement_Manager : MonoBehaviour {

	/// <summary>
	/// Finds the component in the scene on first use and caches it; if none exists it returns null
	/// and searches again on the next access.
	/// </summary>
	public static Achivement_Manager instance {
		get {
			if (Instance == null) {
				Instance = FindObjectOfType<Achivement_Manager>();
			}

			return Instance;
		}
		 
	}
	/// <summary>
	/// Static counters shared by all instances; each one is loaded from or saved to the PlayerPrefs
	/// key of the same name.
	/// </summary>
	static int noOfBurgerSold;
	static int noOfDrinkSold;
	static int upgradeIngredient;
	static int upgradeMatchine;
	static int spendCoins;
	static int spendDimond;
	static int playTime;

	static Achivement_Manager Instance = null;


	/// <summary>
	/// For each counter, an existing key wins and overwrites the field. A missing key is created
	/// from the field's current value, which is 0 on a fresh start, so after this call every key
	/// exists.
	/// </summary>
	void set_pref ()
	{
		if (PlayerPrefs.HasKey ("noOfBurgerSold")) {
			noOfBurgerSold = PlayerPrefs.GetInt ("noOfBurgerSold");
		} else {
			PlayerPrefs.SetInt ("noOfBurgerSold", noOfBurgerSold);
		}

		if (PlayerPrefs.HasKey ("noOfDrinkSold")) {
			noOfDrinkSold = PlayerPrefs.GetInt ("noOfDrinkSold");
		} else {
			PlayerPrefs.SetInt ("noOfDrinkSold", noOfDrinkSold);
		}

		if (PlayerPrefs.HasKey ("upgradeIngredient")) {
			upgradeIngredient = PlayerPrefs.GetInt ("upgradeIngredient");
		} else {
			PlayerPrefs.SetInt ("upgradeIngredient", upgradeIngredient);
		}

		if (PlayerPrefs.HasKey ("upgradeMatchine")) {
			upgradeMatchine = PlayerPrefs.GetInt ("upgradeMatchine");
		} else {
			PlayerPrefs.SetInt ("upgradeMatchine", upgradeMatchine);
		}

		if (PlayerPrefs.HasKey ("spendCoins")) {
			spendCoins = PlayerPrefs.GetInt ("spendCoins");
		} else {
			PlayerPrefs.SetInt ("spendCoins", spendCoins);
		}

		if (PlayerPrefs.HasKey ("spendDimond")) {
			spendDimond = PlayerPrefs.GetInt ("spendDimond");
		} else {
			PlayerPrefs.SetInt ("spendDimond", spendDimond);
		}

		if (PlayerPrefs.HasKey ("playTime")) {
			playTime = PlayerPrefs.GetInt ("playTime");
		} else {
			PlayerPrefs.SetInt ("playTime", playTime);
		}

	}

	void Awake()
	{
		set_pref ();
	}



	/// <summary>
	/// Overwrites the counter rather than adding to it; add_noOfBurgerSold accumulates.
	/// </summary>
	public void set_noOfBurgerSold(int noOfBurger)
	{
		noOfBurgerSold = noOfBurger;
		PlayerPrefs.SetInt ("noOfBurgerSold", noOfBurgerSold);
	}
	public int get_noOfBurgerSold()
	{
		return noOfBurgerSold;
	}
	public void add_noOfBurgerSold(int noOfBurder)
	{
		// Example: with 10 stored and noOfBurder 3, this writes 13 to both field and key, and the
		// following set_pref reads the same 13 back, so field and key stay equal. The other add_
		// methods follow this pattern.
		set_noOfBurgerSold (get_noOfBurgerSold () + noOfBurder);
		set_pref ();
	}

	/////////////////////   drink sold    ////////////////////////////

	public void set_noOfDrinkSold(int noOfDrink)
	{
		noOfDrinkSold = noOfDrink;
		PlayerPrefs.SetInt ("noOfDrinkSold", noOfDrinkSold);
	}
	public int get_noOfDrinkSold()
	{
		return noOfDrinkSold;
	}
	public void add_noOfDrinkSold(int noOfDrink)
	{
		set_noOfDrinkSold (get_noOfDrinkSold () + noOfDrink);
		set_pref ();
	}


	/////////////////////    upgrade Ingredient    //////////////////////

	public void set_upgradeIngredient(int upgradeNoOfIngredient)
	{
		upgradeIngredient = upgradeNoOfIngredient;
		PlayerPrefs.SetInt ("upgradeIngredient", upgradeIngredient);
	}
	public int get_noOfUpgradeIngredient()
	{
		return upgradeIngredient;
	}
	public void add_noOfUpgradeIngredient(int upgradeNoOfIngredient)
	{
		set_upgradeIngredient (get_noOfUpgradeIngredient () + upgradeNoOfIngredient);
		set_pref ();
	}

	/////////////////////     upgrade matchine         /////////////////////////

	public void set_upgradeMatchine(int upgradeNoOfMatchine)
	{
		upgradeMatchine = upgradeNoOfMatchine;
		PlayerPrefs.SetInt ("upgradeMatchine", upgradeMatchine);
	}
	public int get_noOfUpgradeMatchine()
	{
		return upgradeMatchine;
	}
	public void add_noOfUpgradeMatchine(int upgradeNoOfMatchine)
	{
		set_upgradeMatchine (get_noOfUpgradeMatchine () + upgradeNoOfMatchine);
		set_pref ();
	}

	/////////////////////	spend coins		///////////////////////

	public void set_spendCoins(int coinSpend)
	{
		spendCoins = coinSpend;
		PlayerPrefs.SetInt ("spendCoins", spendCoins);
	}
	public int get_spendCoins()
	{
		return spendCoins;
	}
	public void add_spendCoins(int noOfSpendCoin)
	{
		set_spendCoins (get_spendCoins () + noOfSpendCoin);
		set_pref ();
	}

	/////////////////////	spend dimond		///////////////////////

	public void set_spendDimond(int dimondSpend)
	{
		spendDimond = dimondSpend;
		PlayerPrefs.SetInt ("spendDimond", spendDimond);
	}
	public int get_spendDimond()
	{
		return spendDimond;
	}
	public void add_spendDimond(int noOfSpendDimonds)
	{
		set_spendDimond (get_spendDimond () + noOfSpendDimonds);
		set_pref ();
	}

	/////////////////////	Play Time		///////////////////////

	public void set_playTime(int time)
	{
		playTime = time;
		PlayerPrefs.SetInt ("playTime", playTime);
	}
	public int get_playTime()
	{
		return playTime;
	}
	/// <summary>
	/// Adds to the stored play time in whatever unit callers pass.
	/// </summary>
	public void add_playTime(int time)
	{
		set_playTime (get_playTime () + time);
		set_pref ();
	}




}
