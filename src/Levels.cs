using UnityEngine;

/// <summary>
/// One level's data on its shop button. Stars and the played flag are saved by Prefrences; the
/// rest is set in the scene.
/// </summary>
public class Levels : MonoBehaviour
{

	public int                noOfLevel;
	public int                noOfCustomers;
	public int                target_coin;
	public int                time;
	public int                stars;
	public bool               isPlayedLevel;

	public int get_noOfLevel ()
	{
		return noOfLevel;
	}
	public int get_noOfCustomers ()
	{
		return noOfCustomers;
	}
	public int get_target_coin ()
	{
		return target_coin;
	}
	public int get_time ()
	{
		return time;
	}

	//###################################stars###################################
	public void set_stars (int star)
	{
		stars = star;
	}
	public int get_stars ()
	{
		return stars;
	}

	//###################################played level###################################
	public void set_isPlayedLevel (bool isPlayed)
	{
		isPlayedLevel = isPlayed;
	}
	public bool get_isPlayedLevel ()
	{
		return isPlayedLevel;
	}
}
