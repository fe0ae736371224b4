/*
 * Runs one customer's visit. On enable it resets the face, waiting bar and order display, then
 * walks the customer from the starting point to the waiting point with a small up-and-down bob. On
 * arrival it shows the order and starts a countdown in which the waiting bar shrinks and the mouth
 * sprite worsens at each quarter step. When the bar empties, or done_NoOfOrder reaches
 * total_NoOfOrder, the customer heads for the ending point, frees its waiting slot and shows the
 * coin and tip pop-up if any order was served. Reaching the ending point disables the object, and
 * OnDisable may then open the level result screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class Activated_Customer_Manager : MonoBehaviour {

	public SpriteRenderer mouth;
	public Sprite[] mouth_expression;
	public int mouth_expression_index;
	public GameObject waiting_bar;
	public float waitingSpeed = 1;
	public SpriteRenderer order_1,order_2;
	public int done_NoOfOrder;
	public int order_ID_1,order_ID_2;
	public bool is_order_1_done,is_order_2_done;

	public GameObject tick_1,tick_2;

	[HideInInspector]
	public Transform starting_position, waiting_position, ending_position, moving_position;

	public bool isMale;

	/// <summary>
	/// Next bar height at which the face worsens: 0.375, then 0.25, then 0.125, then 0, which a
	/// positive bar never drops under, so the mouth index stops at 3.
	/// </summary>
	private float lastValue_changeExp=0.375f;
	bool isMovable = true, isMoveUp = true;
	public float movingSpeed = 1;
	bool isCounterStart = false, isRightStart = false;
	private float positionY=-1.1f;
	private int moveUpTotal=0;

	public int waitingIndex=-1;
	public GameObject orger_BG;
	public GameObject coinTipObj;
	public int total_NoOfOrder=1;
	public int totalCoins=0;
	public int totalTip=0;
	public bool order_acceptable=false;
	float yPosition;

	void OnEnable () {
		waiting_bar.transform.localScale= new Vector3(waiting_bar.transform.localScale.x,0.5f);
		mouth_expression_index = 0;
		mouth.sprite =mouth_expression[mouth_expression_index];
		lastValue_changeExp = 0.375f;
		isMovable = true;
		isCounterStart = false;
		// yPosition is captured only while it is still 0, so later re-enables reuse the first
		// height instead of one shifted by the bob.
		if (yPosition==0)
		{
			yPosition = transform.position.y;
		}
		transform.position = new Vector3 (starting_position.position.x,yPosition);
		moving_position = waiting_position;
		if (transform.position.x>moving_position.position.x)
		{
			isRightStart = true;
		}
		else
		{
			isRightStart = false;
		}
		orger_BG.SetActive(false);
		tick_1.SetActive(false);
		tick_2.SetActive(false);
		is_order_1_done = false;
		is_order_2_done = false;
		totalCoins = 0;
		totalTip = 0;
		order_acceptable = false;
		// Baseline local height that moveAble_check restores on arrival to cancel the bob offset.
		positionY = transform.localPosition.y;
	}
	
	// Update is called once per frame
	void Update () {
		if (isCounterStart && Game_Manager.gameStatus == Game_Status.playing)
		{
			slider_check ();
		}
		if (isMovable && Game_Manager.gameStatus==Game_Status.playing)
		{
			moveAble_check ();
		}
		// Clearing isCounterStart stops the bar and keeps order_done from being scheduled again on
		// each frame of the 0.8 second delay.
		if (total_NoOfOrder==done_NoOfOrder && isCounterStart)
		{
			isCounterStart = false;
			Invoke("order_done",0.8f);
		}
	}

	void face_check (float val)
	{
		// Exact float comparisons hold because val is always one of the literals assigned to
		// lastValue_changeExp. Example: the bar starts at 0.5, drops under 0.375, the index goes
		// from 0 to 1 and the next threshold becomes 0.25.
		if (val==0.375f)
		{
			lastValue_changeExp = 0.25f;
			mouth_expression_index++;
		}
		else if (val==0.25f)
		{
			lastValue_changeExp = 0.125f;
			mouth_expression_index++;
		}
		else if (val==0.125f)
		{
			lastValue_changeExp = 0;
			mouth_expression_index++;
		}
		mouth.sprite =mouth_expression[mouth_expression_index];
		if (isMale)
		{
			Sound_Manager.instance.play_men_boring_sound();
		}
		else
		{
			Sound_Manager.instance.play_women_boring_sound();
		}
	}

	void slider_check ()
	{
		// In demo mode the bar does not shrink.
		if (Damo_Manager.isDamo)
			return;
		if (isCounterStart)
		{
			if (waiting_bar.transform.localScale.y>0)
			{
				waiting_bar.transform.localScale = new Vector3(waiting_bar.transform.localScale.x,waiting_bar.transform.localScale.y-Time.deltaTime*waitingSpeed);
				if (lastValue_changeExp>waiting_bar.transform.localScale.y)
				{
					face_check (lastValue_changeExp);
				}
			}
			else
			{
				orger_BG.GetComponent<Animator>().SetTrigger("exit");

				order_acceptable = false;
				moving_position = ending_position;
				isMovable = true;
				isCounterStart = false;
				if (transform.position.x>moving_position.position.x)
				{
					isRightStart = true;
				}
				else
				{
					isRightStart = false;
				}
				Customers_Manager.instance.set_free_waitingIndex(waitingIndex);
				if (is_order_1_done || is_order_2_done)
				{
					coinTipObj.transform.GetChild(0).GetComponent<coinTip>().noOfCoin=totalCoins;
					if (mouth_expression_index!=3)
					{
						// The tip is half the coins times the mood steps left. Example: totalCoins
						// 15 and index 1 give (15/2)*2 = 7*2 = 14 by integer division; index 3
						// gives no tip and a leaving sound.
						coinTipObj.transform.GetChild(0).GetComponent<coinTip>().noOfTip=(totalCoins/2)*(3-mouth_expression_index);
						coinTipObj.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
						if (!isMale && mouth_expression_index==0)
						{
							Sound_Manager.instance.play_women_thanku_sound();
						}
					}
					else
					{
						coinTipObj.transform.GetChild(0).GetComponent<coinTip>().noOfTip=0;
						coinTipObj.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
						if (isMale)
						{
							Sound_Manager.instance.play_men_going_sound();
						}
						else
						{
							Sound_Manager.instance.play_women_going_sound();
						}
					}
					coinTipObj.SetActive(true);
				}
			}
		}
	}

	void OnDisable()
	{
		// Runs each time a customer is disabled; a result is shown only once every character is
		// off and either all customers were served or the timer is under 1.
		if (Game_Manager.instance.is_all_characters_disable ())
		{
			if (Playing_Level.instance.get_customer_served () == Playing_Level.instance.get_customer_total ()||Playing_Level.instance.get_timer()<1) {
				UI_Manager.instance.set_Fail_Comp_UI (Playing_Level.instance.get_customer_served (), Playing_Level.instance.get_noOfTips (), Playing_Level.instance.get_noOfCoins ());
				// More than one star counts as completion; otherwise the fail screen appears only
				// while the game is still playing.
				if (Playing_Level.instance.get_noOfStars ()>1) {
					UI_Manager.instance.complete_show ();
				}
				else if(Game_Manager.gameStatus==Game_Status.playing)
				{
					UI_Manager.instance.fail_show ();
				}

			}
		}
	}


	void moveAble_check ()
	{
		if (isRightStart)
		{
			if (transform.position.x>moving_position.position.x)
			{
				transform.Translate (Vector3.left * (Time.deltaTime * movingSpeed));
			}
			else
			{
				isMovable = false;
				transform.localPosition = new Vector3 (transform.localPosition.x,positionY);
				if (Damo_Manager.isDamo && moving_position!=ending_position)
				{
					Damo_Manager.instance.showDamo(4);
				}
				// The bar still has its OnEnable height of 0.5 only on the walk in. This tells
				// arrival at the waiting point from arrival at the ending point, where the bar has
				// shrunk or was set to 0 and the object disables itself.
				if (waiting_bar.transform.localScale.y==0.5f)
				{
					orger_BG.SetActive(true);
					isCounterStart = true;
					order_acceptable = true;
					Sound_Manager.instance.play_order_show_sound();
				}
				else
				{
					gameObject.SetActive(false);
				}
			}
		}
		else
		{
			if (transform.position.x<moving_position.position.x)
			{
				transform.Translate (-Vector3.left * (Time.deltaTime * movingSpeed));
			}
			else
			{
				isMovable = false;
				transform.localPosition = new Vector3 (transform.localPosition.x,positionY);
				if (Damo_Manager.isDamo && moving_position!=ending_position)
				{
					Damo_Manager.instance.showDamo(4);
				}
				if (waiting_bar.transform.localScale.y==0.5f)
				{
					orger_BG.SetActive(true);
					order_acceptable = true;
					isCounterStart = true;
					Sound_Manager.instance.play_order_show_sound();
				}
				else
				{
					gameObject.SetActive(false);
				}
			}
		}

		// The bob moves Time.deltaTime units per frame and flips direction once moveUpTotal passes
		// 15, so each run lasts 16 frames (17 for the first run up).
		if (isMoveUp)
		{
			transform.Translate (Vector3.up * Time.deltaTime);
			if (moveUpTotal>15)
			{
				moveUpTotal = 0;
				isMoveUp = false;
			}
			moveUpTotal++;
		}
		else
		{
			transform.Translate (-Vector3.up * Time.deltaTime);
			if (moveUpTotal>15)
			{
				moveUpTotal = 0;
				isMoveUp = true;
			}
			moveUpTotal++;
		}
	}

	/// <summary>
	/// Mirrors the timeout branch of slider_check, but it sets the bar to 0 so that arrival at the
	/// ending point disables the customer, and it keeps the waiting slot reserved in demo mode.
	/// </summary>
	void order_done () {
		orger_BG.GetComponent<Animator>().SetTrigger("exit");
		waiting_bar.transform.localScale= new Vector3(waiting_bar.transform.localScale.x,0);
		order_acceptable = false;
		moving_position = ending_position;
		isMovable = true;
		isCounterStart = false;
		if (transform.position.x>moving_position.position.x)
		{
			isRightStart = true;
		}
		else
		{
			isRightStart = false;
		}
		if (!Damo_Manager.isDamo)
		{
			Customers_Manager.instance.set_free_waitingIndex(waitingIndex);
		}
		if (is_order_1_done || is_order_2_done)
		{
			coinTipObj.transform.GetChild(0).GetComponent<coinTip>().noOfCoin=totalCoins;
			if (mouth_expression_index!=3)
			{
				coinTipObj.transform.GetChild(0).GetComponent<coinTip>().noOfTip=(totalCoins/2)*(3-mouth_expression_index);
				coinTipObj.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
			}
			else
			{
				coinTipObj.transform.GetChild(0).GetComponent<coinTip>().noOfTip=0;
				coinTipObj.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
			}
			coinTipObj.SetActive(true);
		}
	}

}
