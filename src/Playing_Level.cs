/*
 * Runs the state of one level: countdown timer, coins, tips, stars and customers served.
 * set_level_UI seeds every counter and label at level start with the timer stopped. Update counts
 * down while isTimerStart is set and the status is playing. Once Game_Manager reports all
 * characters disabled and either every customer is served or under one second remains, Update
 * hands the results to UI_Manager and shows the complete or fail screen. add_noOfCoin adds coins
 * one at a time in a coroutine, then sets the stars from slider thresholds. Play time builds up
 * while enabled and is reported in whole minutes on disable.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Playing_Level : MonoBehaviour
{

   
	/// <summary>
	/// Seconds left, counted down as a float.
	/// </summary>
	private float                         timer;
	private int                           noOfCoins;
	private int                           noOfTips;
	private int                           noOfStars;
	private int                           customers_served;
	private int                           customers_total;
	private int                           level;
	
	private static Playing_Level          Instance = null;
	public  static bool                   isTimerStart;
	public Text                          remainCustomer;
	public Text                          plaingLevel;
	public Text                          coin_txt;
	public Slider                        coin_slider;
	public GameObject                    parent_star;
	public Text                          timer_txt;

	/// <summary>
	/// The last whole second that played the warning tick, so the tick plays once per second rather
	/// than once per frame.
	/// </summary>
	private int                          temp_Time;
	/// <summary>
	/// Grows only while the countdown branch in Update runs, so stopped or paused time is not
	/// counted.
	/// </summary>
	private float                        play_total_time;
	
	public static Playing_Level instance
	{
		
		get
		{
			
			if( Instance == null )
			{
				// Takes the first loaded instance found and caches it for later calls.
				Instance = GameObject.FindObjectOfType<Playing_Level>();
			}
			
			return Instance;
		}
	}

	void OnEnable ()
	{
		play_total_time = 0;
	}
	void OnDisable(){
		// Integer division drops leftover seconds: 150.7 s floors to 150, and 150 / 60 gives 2
		// minutes.
		int totalPlayTime_minute = Mathf.FloorToInt (play_total_time) / 60;
		Achivement_Manager.instance.add_playTime (totalPlayTime_minute);
	}
	//#########################################################################################
	void Update ()
	{
		// While Damo_Manager.isDamo is set, the whole Update is skipped, including the
		// end-of-level check below.
		if(Damo_Manager.isDamo)
			return;
		if(isTimerStart && Game_Manager.gameStatus==Game_Status.playing){
			if(timer>0){
				timer-= Time.deltaTime;
				timer_txt.text = get_time_format(timer);
				
				
				// In the last ten seconds this fires when the whole second changes. Going from
				// 10.0 to 9.98 floors to 9, differs from temp_Time, and fires once. Later frames
				// still at 9 do not.
				if(timer<=10 && temp_Time!=Mathf.FloorToInt(timer) && timer>0){
					timer_txt.GetComponent<Animator>().enabled = true;
					temp_Time = Mathf.FloorToInt(timer);
					Sound_Manager.instance.play_timer_sound ();
				}
			}else{
				// On reaching zero the label is pinned to 00:00 and the countdown stops. Clamping
				// timer to 0 makes get_timer() < 1 true for the end check.
				timer_txt.text = "00:00";
				isTimerStart = false;
				timer = 0;
			}
			play_total_time +=Time.deltaTime;
		}
		// The end check runs every frame, even when the timer is not started. Results are shown
		// only while the status is playing, and this method never changes the status itself.
		if(Game_Manager.instance.is_all_characters_disable()){
			if(Playing_Level.instance.get_customer_served() ==Playing_Level.instance.get_customer_total() || 
			   Playing_Level.instance.get_timer()<1){
				if(Game_Manager.gameStatus==Game_Status.playing){
					UI_Manager.instance.set_Fail_Comp_UI(Playing_Level.instance.get_customer_served(),Playing_Level.instance.get_noOfTips(),
					                                     Playing_Level.instance.get_noOfCoins()); 
					// Two or three stars complete the level. Zero or one star fails it.
					if(Playing_Level.instance.get_noOfStars()>1)
						UI_Manager.instance.complete_show ();
					else if(Game_Manager.gameStatus==Game_Status.playing)
						UI_Manager.instance.fail_show ();
				
				}
				
			}
		}
			
	}
	/// <summary>
	/// Formats seconds as mm:ss with leading zeros. 75.4 gives sec 15.4 and min 1.26, so "01:15".
	/// 5.9 gives "00:05".
	/// </summary>
	string get_time_format(float time){
		float min = 0;
		float sec = 0;
		if(time<60){
			min=0;
			sec =time;
		}else{
			sec = time % 60;
			min = time / 60;
		}
		
		string min_string = string.Empty;
		string sec_string = string.Empty;
		if(min<10)
			min_string = "0"+Mathf.FloorToInt(min);
		else
			min_string = string.Empty+Mathf.FloorToInt(min);
		if(sec<10)
			sec_string = "0"+Mathf.FloorToInt(sec);
		else
			sec_string =   string.Empty+Mathf.FloorToInt(sec);
		return min_string+":"+sec_string;
	}
	
	//#########################################################################################
	
	//_________________________________________________________________________________________
	//Getter and Setter
	//_________________________________________________________________________________________
	//#################################### TIMER ##############################################
	public void  set_timer (int time)
	{
		timer = time;
	}
	public float get_timer ()
	{
		return timer;
	}
	//##################################### COIN ######################################
	public void set_noOfCoins (int startingCoin)
	{
		noOfCoins = startingCoin;
	}
	public int get_noOfCoins ()
	{
		return noOfCoins;
	}
	public void  add_noOfCoin (int addCoin)
	{
		// Because a coroutine adds the coins, get_noOfCoins rises step by step. The stars change
		// only after the last coin.
		StartCoroutine (addCoin_coroutine (addCoin));
		
	}
	IEnumerator addCoin_coroutine (int addCoin)
	{
		for (int i = 0; i < addCoin; i++) {
			set_noOfCoins(get_noOfCoins ()+1);
			coin_slider.value = get_noOfCoins() ;
			
			coin_txt.text=get_noOfCoins().ToString();
			coin_slider.value = get_noOfCoins() ;
			Sound_Manager.instance.play_coin_sound ();
			// Such a short wait resumes on the next frame, so about one coin is added per frame.
			yield return new WaitForSeconds (0.002f);
		}
		
					
		// Stars come from the slider's share of its max. With maxValue 200, above 190 gives 3,
		// above 160 gives 2, above 120 gives 1, and anything else gives 0.
		if (coin_slider.maxValue /100*95 < coin_slider.value) {
			set_noOfStars (3);

		}else if(coin_slider.maxValue /100*80 < coin_slider.value){
			set_noOfStars (2);

		}else if(coin_slider.maxValue /100*60 < coin_slider.value){
			set_noOfStars (1);
			
		}else{
			set_noOfStars (0);
		}
		check_stars_status ();
	}
	//################################## TIPS ########################################
	
	public void  set_noOfTips (int startingTips)
	{
		noOfTips = startingTips;
	}
	public int get_noOfTips ()
	{
		return noOfTips;
	}
	public void add_noOfTips (int tips)
	{
		// Only the counter changes. No label shows tips here.
		set_noOfTips (get_noOfTips () + tips);
	}
	//############################# NO OF STARS  ######################################
	public void set_noOfStars (int star)
	{
		noOfStars = star;
	}
	public int get_noOfStars ()
	{
		return noOfStars;
	}
	//###########################################################################
	//############################ NO OF CUSTOMERS ################################
	public void set_customer_served (int customer)
	{
		customers_served = customer;
	}
	public int get_customer_served ()
	{
		return customers_served;
	}
	public void add_customer_served ()
	{
		set_customer_served (get_customer_served () + 1);
		// Updates the remaining-customers label: 10 total with 3 served shows 7.
		remainCustomer.text = (get_customer_total () - get_customer_served ()).ToString ();
	}
	
	//###########################################################################
	public void set_customer_total (int customer)
	{
		customers_total = customer;
	}
	public int get_customer_total ()
	{
		return customers_total;
	}
	//############################ SET UI ########################################
	public void set_level_UI (int total_customer, int noOflevel, int noOfCoin, int maxOfCoin, int noOfStar, int time)
	{
		customers_total = total_customer;
		// Resets the per-level counters. The timer stays stopped until the target page's play
		// button sets isTimerStart.
		customers_served = 0;
		noOfCoins = noOfCoin;
		noOfTips = 0;
		noOfStars = noOfStar;
		
		timer = time;
		level = noOflevel;
		remainCustomer.text = total_customer.ToString ();
		plaingLevel.text = noOflevel.ToString ();
		coin_txt.text = noOfCoin.ToString ();
		coin_slider.maxValue = maxOfCoin;
		coin_slider.value = noOfCoin;
		timer_txt.text = get_time_format (time);
		isTimerStart = false;
		for (int i = 0; i < parent_star.transform.childCount; i++) {
			// The star display is seeded from noOfStar. It is redrawn from the star thresholds
			// once the next coins are added.
			if(noOfStar>i)
				parent_star.transform.GetChild(i).GetChild(0).gameObject.SetActive(true);
			else
				parent_star.transform.GetChild(i).GetChild(0).gameObject.SetActive(false);
		}
	}
	//############################### CHECK STATUS ###################################
	private void check_stars_status ()
	{
		
		// Uses the same rule as set_level_UI: star i's first child is shown while noOfStars is
		// above i.
		for (int i = 0; i < parent_star.transform.childCount; i++) {
			if(noOfStars>i)
				parent_star.transform.GetChild(i).GetChild(0).gameObject.SetActive(true);
			else
				parent_star.transform.GetChild(i).GetChild(0).gameObject.SetActive(false);
		}
	}
	//###############################################################################
	
}
