/*
 * Central store for the player's coins, diamonds, XP, levels and day count, plus lookups into the
 * kitchen's machines, ingredients, characters and achievements. The currencies live in static
 * fields and are saved through Prefrences; the add methods run coroutines that raise the value in
 * steps and refresh UI_Manager's text as they go, saving only when the last step is done. Machine
 * and ingredient queries read Matchine and Items components on objects assigned to its fields, and
 * get_ingredient_conver_to_unlock can also unlock an ingredient while being asked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Game_Manager : MonoBehaviour
{
    private static Game_Manager Instance;
    public static Game_Manager instance
    {
        get
        {
            if (Instance == null)
            {
                Instance = FindObjectOfType<Game_Manager>();
            }
            return Instance;
        }
    }
    /// <summary>
    /// Static, so values are shared by every Game_Manager and survive scene loads; set_coin,
    /// set_dimond and set_xp change memory only, while the add and subtract methods also save.
    /// </summary>
    private static int Coin;
    private static int Dimond;
    private static int Xp;
    public static int unlockLevel = 1;
    /// <summary>
    /// currentLevel sets how many order types customers can ask for, while unlockLevel drives
    /// get_ingredient_conver_to_unlock.
    /// </summary>
    public static int currentLevel = 1;
    private static int currentDay;
    [HideInInspector]
    public GameObject achivements_parent;
    [HideInInspector]
    public GameObject level_parent;
    /// <summary>
    /// lastDate and lastMonth hold the last day isNextDay counted; currentDate and currentMonth are
    /// read from the clock in Awake.
    /// </summary>
    public static int lastDate;
    public static int lastMonth;
    public static int currentDate;
    public static int currentMonth;
    [HideInInspector]
    public GameObject matchine_cola;
    [HideInInspector]
    public GameObject matchine_fryPan;
    [HideInInspector]
    public GameObject matchine_table;
    [HideInInspector]
    public GameObject matchine_attemperator;
    [HideInInspector]
    public GameObject matchine_attemperator_gamePlay;
    [HideInInspector]
    public GameObject matchine_UI_upgrade_gamePlay;
    [HideInInspector]
    public GameObject ingredient_UI_upgrade_gamePlay;
    [HideInInspector]
    public GameObject[] ingredient_item;
    [HideInInspector]
    public GameObject[] characters;
    [HideInInspector]
    public GameObject canvas;
    [HideInInspector]
    public GameObject kitchen;
    public static Game_Status gameStatus;
    // Use this for initialization
    void Awake()
    {
        // Only day of month and month are kept; the year is not, which is why isNextDay counts
        // any change of month as a new day.
        currentDate = int.Parse(System.DateTime.Now.ToString("dd"));
        currentMonth = int.Parse(System.DateTime.Now.ToString("MM"));
        // Keeps the screen from dimming while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Resources.UnloadUnusedAssets();
    }
    public void set_coin(int noOfCoin)
    {
        Coin = noOfCoin;
    }
    public int get_coin()
    {
        return Coin;
    }
    public void set_dimond(int noOfDimond)
    {
        Dimond = noOfDimond;
    }
    public int get_dimond()
    {
        return Dimond;
    }
    public void set_xp(int noOfXp)
    {
        Xp = noOfXp;
    }
    public int get_xp()
    {
        return Xp;
    }
    /// <summary>
    /// Unlike add_xp(int), this adds one point at once and saves immediately.
    /// </summary>
    public void add_xp()
    {
        set_xp(get_xp() + 1);
        Prefrences.instance.set_xp(get_xp());
    }
    /// <summary>
    /// The coin total is counted up over several yields; the saved value is written only when the
    /// coroutine finishes.
    /// </summary>
    public void add_coin(int noOfCoin)
    {
        StartCoroutine(addCoin_coroutine(noOfCoin));
    }
    public void add_coin_withoutSound(int noOfCoin)
    {
        StartCoroutine(addCoin_coroutine_withoutSound(noOfCoin));
    }
    /// <summary>
    /// Takes effect at once and saves, with no counting animation.
    /// </summary>
    public void subtract_coin(int noOfCoin)
    {
        set_coin(get_coin() - noOfCoin);
        Prefrences.instance.set_coin(get_coin());
    }
    public void add_dimond(int noOfDimond)
    {
        StartCoroutine(addDimond_coroutine(noOfDimond));
    }
    public void add_dimond_withoutSound(int noOfDimond)
    {
        StartCoroutine(addDimond_coroutine_withoutSound(noOfDimond));
    }
    public void subtract_dimond(int noOfDimond)
    {
        set_dimond(get_dimond() - noOfDimond);
        Prefrences.instance.set_diomond(get_dimond());
    }
    public void add_xp(int xp)
    {
        StartCoroutine(addXp_coroutine(xp));
    }
    public int get_unlockLevel()
    {
        return unlockLevel;
    }
    public void set_unlockLevel(int level)
    {
        unlockLevel = level;
    }
    public int get_currentLevel()
    {
        return currentLevel;
    }
    public void set_currentLevel(int level)
    {
        currentLevel = level;
    }
    /// <summary>
    /// For 200 or more the amount is split into 10, 5 or 2 equal steps plus single-coin steps for
    /// the remainder. Example: 1234 is at least 1000, so 10 steps of 123 give 1230, then 4 steps of
    /// 1 give 1234; 350 gives 2 steps of 175. Below 200, e.g. 150, it adds 1 coin 150 times. Zero
    /// or a negative amount adds nothing but still saves.
    /// </summary>
    IEnumerator addCoin_coroutine(int noOfCoin)
    {
        int adding = noOfCoin;
        int multiplying = 0;
        int reminder=0;
        if (adding >= 1000)
        {
            adding = noOfCoin / 10;
            multiplying = 10;
            reminder = noOfCoin % 10;
        }
        else if (adding >= 500)
        {
            adding = noOfCoin / 5;
            multiplying = 5;
            reminder = noOfCoin % 5;
        }
        else if (adding >= 200)
        {
            adding = noOfCoin / 2;
            multiplying = 2;
            reminder = noOfCoin % 2;
        }
        else
        {
            adding = 1;
            multiplying = noOfCoin;
        }
        int totalDone = 0;
        // isSound is flipped before each check, so the sound plays on every second step, starting
        // with the second.
        bool isSound = true;
        for (int i = 0; i < multiplying; i++)
        {
            totalDone += adding;
            set_coin(get_coin() + adding);
            UI_Manager.instance.update_all_coin_txt();
            isSound = !isSound;
            if(isSound)
            {
                Sound_Manager.instance.play_coin_sound();
            }
            yield return new WaitForSeconds(0);
        }
        for (int i = 0; i < reminder; i++)
        {
            totalDone ++;
            set_coin(get_coin() + 1);
            UI_Manager.instance.update_all_coin_txt();
            isSound = !isSound;
            if (isSound)
            {
                Sound_Manager.instance.play_coin_sound();
            }
            yield return new WaitForSeconds(0);
        }
        Prefrences.instance.set_coin(get_coin());
    }
    /// <summary>
    /// Same stepping as addCoin_coroutine, without sound and with a tiny wait between steps.
    /// </summary>
    IEnumerator addCoin_coroutine_withoutSound(int noOfCoin)
    {
        int adding = noOfCoin;
        int multiplying = 0;
        int reminder = 0;
        if (adding >= 1000)
        {
            adding = noOfCoin / 10;
            multiplying = 10;
            reminder = noOfCoin % 10;
        }
        else if (adding >= 500)
        {
            adding = noOfCoin / 5;
            multiplying = 5;
            reminder = noOfCoin % 5;
        }
        else if (adding >= 200)
        {
            adding = noOfCoin / 2;
            multiplying = 2;
            reminder = noOfCoin % 2;
        }
        else
        {
            adding = 1;
            multiplying = noOfCoin;
        }
        int totalDone = 0;
        for (int i = 0; i < multiplying; i++)
        {
            totalDone += adding;
            set_coin(get_coin() + adding);
            UI_Manager.instance.update_all_coin_txt();
            yield return new WaitForSeconds(0.000001f);
        }
        for (int i = 0; i < reminder; i++)
        {
            totalDone++;
            set_coin(get_coin() + 1);
            UI_Manager.instance.update_all_coin_txt();
            yield return new WaitForSeconds(0.000001f);
        }
        Prefrences.instance.set_coin(get_coin());
    }
    /// <summary>
    /// Adds one diamond per step; the value rises before the wait, while the sound and text update
    /// come after it.
    /// </summary>
    IEnumerator addDimond_coroutine(int noOfDimond)
    {
        for (int i = 0; i < noOfDimond; i++)
        {
            set_dimond(get_dimond() + 1);
            yield return new WaitForSeconds(0.001f);
            Sound_Manager.instance.play_dimond_sound();
            UI_Manager.instance.update_all_dimond_txt();
        }
        Prefrences.instance.set_diomond(get_dimond());
    }
    IEnumerator addDimond_coroutine_withoutSound(int noOfDimond)
    {
        for (int i = 0; i < noOfDimond; i++)
        {
            set_dimond(get_dimond() + 1);
            yield return new WaitForSeconds(0.001f);
            UI_Manager.instance.update_all_dimond_txt();
        }
        Prefrences.instance.set_diomond(get_dimond());
    }
    /// <summary>
    /// Each step also refreshes the XP slider from the number of achievements and how many are
    /// finished.
    /// </summary>
    IEnumerator addXp_coroutine(int noofXp)
    {
        for (int i = 0; i < noofXp; i++)
        {
            set_xp(get_xp() + 1);
            yield return new WaitForSeconds(0.001f);
            UI_Manager.instance.update_all_xp_txt();
            UI_Manager.instance.set_xp_slider_values(achivements_parent.transform.childCount, Game_Manager.instance.get_achivements_done());
        }
        Prefrences.instance.set_xp(get_xp());
    }
    public GameObject get_achivements_parent()
    {
        return achivements_parent;
    }
    /// <summary>
    /// Every child of achivements_parent must carry an Achivement component; finished ones are
    /// counted.
    /// </summary>
    public int get_achivements_done()
    {
        int total = 0;
        for (int i = 0; i < get_achivements_parent().transform.childCount; i++)
        {
            if (get_achivements_parent().transform.GetChild(i).GetComponent<Achivement>().get_isFinished())
            {
                total++;
            }
        }
        return total;
    }
    /// <summary>
    /// Returns true at most once per new calendar day, saving the date and incrementing currentDay.
    /// An earlier day in the same month returns false; any other month is a new day, as the month
    /// number falls when the year turns (November to January).
    /// </summary>
    public bool isNextDay()
    {
        if (lastMonth == currentMonth)
        {
            if (lastDate < currentDate)
            {
                // Memory and PlayerPrefs are both updated, so a second call on the same day
                // returns false.
                PlayerPrefs.SetInt("lastDate", currentDate);
                lastDate = currentDate;
                PlayerPrefs.SetInt("lastMonth", currentMonth);
                lastMonth = currentMonth;
                currentDay++;
                PlayerPrefs.SetInt("currentDay", currentDay);
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            PlayerPrefs.SetInt("lastDate", currentDate);
            lastDate = currentDate;
            PlayerPrefs.SetInt("lastMonth", currentMonth);
            lastMonth = currentMonth;
            currentDay++;
            PlayerPrefs.SetInt("currentDay", currentDay);
            return true;
        }
    }
    public int get_current_day()
    {
        return currentDay;
    }
    public void set_current_day(int day)
    {
        currentDay = day;
    }
    /// <summary>
    /// Each machine query reads the Matchine component on the assigned object, so that field must
    /// be set before these are called.
    /// </summary>
    public int get_cola_matchine_prepair_time()
    {
        return matchine_cola.GetComponent<Matchine>().get_prepair_time();
    }
    public int get_cola_matchine_unlocked()
    {
        return matchine_cola.GetComponent<Matchine>().get_activated_total_matchine();
    }
    public int get_fryPan_matchine_prepair_time()
    {
        return matchine_fryPan.GetComponent<Matchine>().get_prepair_time();
    }
    public int get_fryPan_matchine_unlocked()
    {
        return matchine_fryPan.GetComponent<Matchine>().get_activated_total_matchine();
    }
    public int get_table_matchine_prepair_time()
    {
        return matchine_table.GetComponent<Matchine>().get_prepair_time();
    }
    public int get_table_matchine_unlocked()
    {
        return matchine_table.GetComponent<Matchine>().get_activated_total_matchine();
    }
    public int get_attemperator_matchine_prepair_time()
    {
        return matchine_attemperator.GetComponent<Matchine>().get_prepair_time();
    }
    public int get_attemperator_matchine_unlocked()
    {
        return matchine_attemperator.GetComponent<Matchine>().get_activated_total_matchine();
    }
    /// <summary>
    /// Puts the attemperator at one unit and level 1, saves all machine properties and redraws the
    /// machine upgrade UI.
    /// </summary>
    public void set_attemperator_matchine_unlocked()
    {
        matchine_attemperator.GetComponent<Matchine>().set_activated_total_matchine(1);
        matchine_attemperator.GetComponent<Matchine>().set_current_level(1);
        Prefrences.instance.save_matchine_property();
        Matchine_UI_Upgrade.instance.upgrade_UI();
    }
    public GameObject get_level_parent()
    {
        return level_parent;
    }
    public GameObject[] get_all_ingredient()
    {
        return ingredient_item;
    }
    /// <summary>
    /// The number of order types offered at the current level, used as an exclusive upper bound
    /// into orders. From level 16 on, all 17 are offered.
    /// </summary>
    public int get_ingredients_to_unlock()
    {
        if(currentLevel<4)
        {
            return 2;
        }
        else if(currentLevel<6)
        {
            return 3;
        }
        else if (currentLevel < 8)
        {
            return 5;
        }
        else if (currentLevel < 12)
        {
            return 8;
        }
        else if (currentLevel < 16)
        {
            return 10;
        }
        return 17;
    }
    /// <summary>
    /// Returns 0 to 4 from unlockLevel, not currentLevel, and sets one ingredient from level 0 to
    /// level 1 if it is still at 0: unlockLevel 4–5 uses ingredient 3, 6–7 ingredient 4, 8–11
    /// ingredient 6, and 12 up ingredient 5. Example: unlockLevel 7 unlocks ingredient_item[4] if
    /// still at 0 and returns 2. Only the item for the current band is checked.
    /// </summary>
    public int get_ingredient_conver_to_unlock()
    {
        if (unlockLevel < 4)
        {
            return 0;
        }
        else if (unlockLevel < 6)
        {
            if (get_all_ingredient()[3].GetComponent<Items>().get_current_level()==0)
            {
                get_all_ingredient()[3].GetComponent<Items>().set_current_level(1);
                // The upgrade UI is refreshed only when one exists; the save happens either way.
                if(Ingredient_UI_Upgrade.instance!=null)
                {
                    Ingredient_UI_Upgrade.instance.upgrade_UI();
                }
                Prefrences.instance.save_ingredient_property();
            }
            return 1;
        }
        else if (unlockLevel < 8)
        {
            if (get_all_ingredient()[4].GetComponent<Items>().get_current_level() == 0)
            {
                get_all_ingredient()[4].GetComponent<Items>().set_current_level(1);
                if (Ingredient_UI_Upgrade.instance != null)
                {
                    Ingredient_UI_Upgrade.instance.upgrade_UI();
                }
                Prefrences.instance.save_ingredient_property();
            }
            return 2;
        }
        else if (unlockLevel < 12)
        {
            if (get_all_ingredient()[6].GetComponent<Items>().get_current_level() == 0)
            {
                get_all_ingredient()[6].GetComponent<Items>().set_current_level(1);
                if (Ingredient_UI_Upgrade.instance != null)
                {
                    Ingredient_UI_Upgrade.instance.upgrade_UI();
                }
                Prefrences.instance.save_ingredient_property();
            }
            return 3;
        }
        if (get_all_ingredient()[5].GetComponent<Items>().get_current_level() == 0)
        {
            get_all_ingredient()[5].GetComponent<Items>().set_current_level(1);
            if (Ingredient_UI_Upgrade.instance != null)
            {
                Ingredient_UI_Upgrade.instance.upgrade_UI();
            }
            Prefrences.instance.save_ingredient_property();
        }
        return 4;
    }
    public GameObject[] get_all_characters()
    {
        return characters;
    }
    /// <summary>
    /// An empty array counts as all disabled.
    /// </summary>
    public bool is_all_characters_disable()
    {
        for(int i =0;i<characters.Length;i++)
        {
            if(characters[i].activeSelf)
            {
                return false;
            }
        }
        return true;
    }
    public void Reward_Video_Show()
    {
        AdsManager.Instance.RewardedVideoShow_Reward();
    }
    /// <summary>
    /// Grants 2 diamonds with the counting sound.
    /// </summary>
    public void get_rewarded_Reward()
    {
        add_dimond(2);
    }
}
