using UnityEngine;

/// <summary>
/// One achievement row: the Achivement_Manager counter it watches and the value that counter must
/// reach. It is saved by Prefrences under the row's object name.
/// </summary>
public class Achivement : MonoBehaviour
{
	public enum Achivement_type
	{
		noOfBurgerSold,
		noOfDrinkSold,
		upgradeIngredient,
		upgradeMatchine,
		spendCoins,
		spendDimond,
		playTime
	}

	public Achivement_type achivementType;
	public int value_required;
	public bool isFinished;

	public void set_isFinished(bool finished)
	{
		isFinished = finished;
	}
	public bool get_isFinished()
	{
		return isFinished;
	}

	int get_counter()
	{
		switch (achivementType)
		{
			case Achivement_type.noOfBurgerSold:
				return Achivement_Manager.instance.get_noOfBurgerSold();
			case Achivement_type.noOfDrinkSold:
				return Achivement_Manager.instance.get_noOfDrinkSold();
			case Achivement_type.upgradeIngredient:
				return Achivement_Manager.instance.get_noOfUpgradeIngredient();
			case Achivement_type.upgradeMatchine:
				return Achivement_Manager.instance.get_noOfUpgradeMatchine();
			case Achivement_type.spendCoins:
				return Achivement_Manager.instance.get_spendCoins();
			case Achivement_type.spendDimond:
				return Achivement_Manager.instance.get_spendDimond();
		}
		return Achivement_Manager.instance.get_playTime();
	}

	/// <summary>
	/// Finishes the achievement once, when its counter has reached the value; otherwise nothing.
	/// </summary>
	public void Get_reward()
	{
		if (isFinished || get_counter() < value_required)
			return;
		set_isFinished(true);
		Prefrences.instance.set_achivements();
		Game_Manager.instance.add_xp();
		UI_Manager.instance.set_xp_slider_values(Game_Manager.instance.get_achivements_parent().transform.childCount, Game_Manager.instance.get_achivements_done());
	}
}
