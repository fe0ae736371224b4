/*
 * Animates one drink fill on the cola machine. OnEnable resets the light to red, the glass scale
 * and the timer. Update then adds up time while the game is playing, and once timeRequired seconds
 * pass it marks the drink ready, turns the light green and hides the drop. A new fill starts only
 * through reset, which re-enables the object so that OnEnable runs again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cold_Drink_Manager : MonoBehaviour {

	/// <summary>
	/// Static and overwritten from Game_Manager on every enable, so all instances share the latest
	/// prepare time.
	/// </summary>
	public static float timeRequired = 7.0f;
	private float drink_max_value_Y = 0.8f;
	private float drink_speed=0.5f;
	public SpriteRenderer drink_light;
	public GameObject drinkDropObj;

	public bool isDrinkReady;
	private float temp_time;
	private bool isSoundPlay;

	private static Cold_Drink_Manager Instance;

	public static Cold_Drink_Manager instance {
		get {
			if (Instance == null) {
				Instance = FindObjectOfType<Cold_Drink_Manager>();
			}

			return Instance;
		}
	}

	void OnEnable()
	{
		drink_light.color = Color.red;
		drinkDropObj.SetActive(true);
		temp_time = 0;
		transform.GetChild (0).localScale = new Vector3 (0.4f,0);
		isDrinkReady = false;
		isSoundPlay = false;
		timeRequired = Game_Manager.instance.get_cola_matchine_prepair_time();
	}
	
	// Update is called once per frame
	void Update () {
		drink_check ();
	}

	void drink_check()
	{
		if (!isDrinkReady && Game_Manager.gameStatus==Game_Status.playing) {
			// isSoundPlay limits the pour sound to once per fill; only OnEnable clears it.
			if (!isSoundPlay) {
				isSoundPlay = true;
				Sound_Manager.instance.play_drink_sound ();
				drinkDropObj.SetActive(true);
			}
			if (temp_time < timeRequired) {

				temp_time += Time.deltaTime;
				// The glass grows only in the last 2 seconds. Each axis adds deltaTime*0.5 per
				// frame while it is at or under 0.8, so y reaches the cap from 0 in about 1.6
				// seconds and x from 0.4 in about 0.8 seconds.
				if ((temp_time+2) > timeRequired ) {
					if (transform.GetChild (0).transform.localScale.y <= drink_max_value_Y) {
						transform.GetChild (0).transform.localScale = new Vector3 (transform.GetChild (0).transform.localScale.x, transform.GetChild (0).transform.localScale.y+(Time.deltaTime * drink_speed));
					}
					if (transform.GetChild (0).transform.localScale.x <= drink_max_value_Y) {
						transform.GetChild (0).transform.localScale = new Vector3 (transform.GetChild (0).transform.localScale.x+(Time.deltaTime * drink_speed), transform.GetChild (0).transform.localScale.y);
					}
				}
					
			} else {
				isDrinkReady = true;
				temp_time = 0;
				drink_light.color = Color.green;
				drinkDropObj.gameObject.SetActive(false);
				Sound_Manager.instance.play_ready_petty_chiken_drink_sound ();
			}
		}
	}

	public void reset()
	{
		gameObject.SetActive (false);
		gameObject.SetActive (true);
		drinkDropObj.SetActive(true);
	}

}
