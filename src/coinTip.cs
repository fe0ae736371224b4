using UnityEngine;

/// <summary>
/// The coin a leaving customer drops: what a tap on it adds to the level's coins and tips.
/// </summary>
public class coinTip : MonoBehaviour {

	public int noOfCoin;
	public int noOfTip;
}
