/*
 * Keeps player progress in Unity's PlayerPrefs and restores it into the running game. On Awake it
 * reads each stored value back: currencies, xp, unlocked level, dates, day index, achievements,
 * per-ingredient and per-machine upgrade data, and level stars. Values go into Game_Manager or
 * into the components on the children of the four parent objects. When a key is missing, the
 * current in-game value is written instead, so the first run seeds storage with the scene's
 * defaults. The save methods walk the same children by index and write the same key names, so
 * saved data only lines up while the child order under each parent stays the same.
 */
using System;
using UnityEngine;

public class Prefrences : MonoBehaviour
{
    
    /// <summary>
    /// Backing field for the lazy accessor below; stays null until the first read of instance.
    /// </summary>
    static Prefrences Instance;
    public static Prefrences instance
    {
        get {
            // Unity's overloaded == also treats a destroyed component as null, so the lookup runs
            // again after the old instance is gone; if no Prefrences exists in the scene, the
            // accessor returns null.
            if (Instance == null)
            {
                Instance = UnityEngine.Object.FindObjectOfType<Prefrences>();
            }
            return Instance;
        }
    }

    
    /// <summary>
    /// The four parents hidden below are dereferenced during Awake by load_pref, so they must
    /// already be non-null when Awake runs, or the loops throw NullReferenceException.
    /// </summary>
    [HideInInspector]
    public GameObject level_parent;
    [HideInInspector]
    public GameObject ingredient_parent;
    [HideInInspector]
    public GameObject matchine_parent;
    [HideInInspector]
    public GameObject achivement_parent;

    

    /// <summary>
    /// Awake runs before any Start in the scene, so scripts that read Game_Manager or the item
    /// components in Start see the restored values.
    /// </summary>
    private void Awake()
    {
        load_pref();
    }

    private void load_pref()
    {

        // For Dimond and Coin.
        if (PlayerPrefs.HasKey("Coin"))
        {
            // The stored value overwrites the manager's value, and the UI text is then refreshed
            // so the display matches it.
            Game_Manager.instance.set_coin(PlayerPrefs.GetInt("Coin"));
            UI_Manager.instance.update_all_coin_txt();
        }
        else
        {
            // First run with no saved coins: the manager's current amount becomes the stored
            // value, and later runs take the branch above.
            PlayerPrefs.SetInt("Coin", Game_Manager.instance.get_coin());
            UI_Manager.instance.update_all_coin_txt();
        }

        if (PlayerPrefs.HasKey("Dimond"))
        {
            Game_Manager.instance.set_dimond(PlayerPrefs.GetInt("Dimond"));
            UI_Manager.instance.update_all_dimond_txt();
        }
        else
        {
            PlayerPrefs.SetInt("Dimond", Game_Manager.instance.get_dimond());
            UI_Manager.instance.update_all_dimond_txt();
        }

        
        // Same load-or-seed pattern as coins and dimonds; on a first run nothing is read back,
        // because the manager already holds the seeded value.
        if (PlayerPrefs.HasKey("Xp"))
        {
            Game_Manager.instance.set_xp(PlayerPrefs.GetInt("Xp"));
            UI_Manager.instance.update_all_xp_txt();
        }
        else
        {
            PlayerPrefs.SetInt("Xp", Game_Manager.instance.get_xp());
        }

        if (PlayerPrefs.HasKey("unlockLevel"))
        {
            Game_Manager.instance.set_unlockLevel(PlayerPrefs.GetInt("unlockLevel"));
        }
        else
        {
            PlayerPrefs.SetInt("unlockLevel", Game_Manager.instance.get_unlockLevel());
        }

        // lastDate and lastMonth are static on Game_Manager, not instance members; on a first run
        // they are set equal to currentDate and currentMonth, so the stored and current values
        // start out matching.
        if (PlayerPrefs.HasKey("lastDate"))
        {
            Game_Manager.lastDate = PlayerPrefs.GetInt("lastDate");
        }
        else
        {
            PlayerPrefs.SetInt("lastDate", Game_Manager.currentDate);
            Game_Manager.lastDate = Game_Manager.currentDate;
        }

        if (PlayerPrefs.HasKey("lastMonth"))
        {
            Game_Manager.lastMonth = PlayerPrefs.GetInt("lastMonth");
        }
        else
        {
            PlayerPrefs.SetInt("lastMonth", Game_Manager.currentMonth);
            Game_Manager.lastMonth = Game_Manager.currentMonth;
        }

        if (PlayerPrefs.HasKey("currentDay"))
        {
            // The stored day is wrapped into 0..6 before use, so a saved 9 becomes 2. C# % keeps
            // the sign, so a negative stored value would stay negative, for example -1 stays -1.
            int day = PlayerPrefs.GetInt("currentDay");
            day = day % 7;
            Game_Manager.instance.set_current_day(day);
        }
        else
        {
            PlayerPrefs.SetInt("currentDay", Game_Manager.instance.get_current_day());
        }

        // Achievements are keyed by the child GameObject's name, not by index, so reordering
        // children is harmless here; two children with the same name would share one key.
        for (int i = 0; i < achivement_parent.transform.childCount; i++)
        {
            if (PlayerPrefs.HasKey(achivement_parent.transform.GetChild(i).name))
            {
                
                // Only a stored 1 counts as finished; 0 or any other number clears the flag.
                if (PlayerPrefs.GetInt(achivement_parent.transform.GetChild(i).name) == 1)
                {
                    achivement_parent.transform.GetChild(i).GetComponent<Achivement>().set_isFinished(true);
                }
                else
                {
                    achivement_parent.transform.GetChild(i).GetComponent<Achivement>().set_isFinished(false);
                }

            }
            else
            {
                
                // No saved entry for this achievement yet, so its current finished state is
                // written as 1 or 0 in the same format that set_achivements uses.
                if (achivement_parent.transform.GetChild(i).GetComponent<Achivement>().get_isFinished())
                {
                    PlayerPrefs.SetInt(achivement_parent.transform.GetChild(i).name, 1);
                }
                else
                {
                    PlayerPrefs.SetInt(achivement_parent.transform.GetChild(i).name, 0);
                }

            }
        }


        // Each line reads the key with a default and writes it straight back. An existing value is
        // kept, for example a stored Dimond_3 of 12 stays 12. A missing one gets the listed
        // default, so an absent Dimond_3 becomes 5. After these lines, keys 0 to 6 exist for both
        // Dimond_ and Coin_.
        PlayerPrefs.SetInt("Dimond_" + 0, PlayerPrefs.GetInt("Dimond_" + 0, 1));
        PlayerPrefs.SetInt("Dimond_" + 1, PlayerPrefs.GetInt("Dimond_" + 1, 2));
        PlayerPrefs.SetInt("Dimond_" + 2, PlayerPrefs.GetInt("Dimond_" + 2, 3));
        PlayerPrefs.SetInt("Dimond_" + 3, PlayerPrefs.GetInt("Dimond_" + 3, 5));
        PlayerPrefs.SetInt("Dimond_" + 4, PlayerPrefs.GetInt("Dimond_" + 4, 8));
        PlayerPrefs.SetInt("Dimond_" + 5, PlayerPrefs.GetInt("Dimond_" + 5, 10));
        PlayerPrefs.SetInt("Dimond_" + 6, PlayerPrefs.GetInt("Dimond_" + 6, 15));

        PlayerPrefs.SetInt("Coin_" + 0, PlayerPrefs.GetInt("Coin_" + 0, 1));
        PlayerPrefs.SetInt("Coin_" + 1, PlayerPrefs.GetInt("Coin_" + 1, 3));
        PlayerPrefs.SetInt("Coin_" + 2, PlayerPrefs.GetInt("Coin_" + 2, 5));
        PlayerPrefs.SetInt("Coin_" + 3, PlayerPrefs.GetInt("Coin_" + 3, 8));
        PlayerPrefs.SetInt("Coin_" + 4, PlayerPrefs.GetInt("Coin_" + 4, 16));
        PlayerPrefs.SetInt("Coin_" + 5, PlayerPrefs.GetInt("Coin_" + 5, 25));
        PlayerPrefs.SetInt("Coin_" + 6, PlayerPrefs.GetInt("Coin_" + 6, 50));

        // Both UI text arrays must hold at least 7 entries, or indexing throws
        // IndexOutOfRangeException.
        for (int i = 0; i < 7; i++)
        {
            UI_Manager.instance.rewardedNoOfVideoWatch_Dimond[i].text = PlayerPrefs.GetInt("Dimond_"+i).ToString();

            UI_Manager.instance.rewardedNoOfVideoWatch_Coin[i].text = PlayerPrefs.GetInt("Coin_" + i).ToString();
        }


        // For Ingredient Property.
        load_ingredient_property();

        // For Matchine Property.
        load_matchine_property();

        // For Level Properties
        load_level_property();


    }

    


    



    /// <summary>
    /// Writes each level's stars and played flag under keys suffixed with the child index, for
    /// example level_star0 and isPlayedLevel0 for the first child.
    /// </summary>
    public void save_level_property()
    {

        for (int i = 0; i < level_parent.transform.childCount; i++)
        {
            // Stars are written as the component returns them, with no range check.
            PlayerPrefs.SetInt("level_star" + i, level_parent.transform.GetChild(i).GetComponent<Levels>().get_stars());

            if (level_parent.transform.GetChild(i).GetComponent<Levels>().get_isPlayedLevel())
            {
                PlayerPrefs.SetInt("isPlayedLevel" + i, 1);
            }
            else
            {
                PlayerPrefs.SetInt("isPlayedLevel" + i, 0);
            }

        }

    }

    /// <summary>
    /// Unlike the other loaders there is no HasKey check and no seeding: GetInt returns 0 for a
    /// missing key, so a level with no saved data is given 0 stars and marked as not played.
    /// </summary>
    public void load_level_property()
    {

        for (int i = 0; i < level_parent.transform.childCount; i++)
        {
            level_parent.transform.GetChild(i).GetComponent<Levels>().set_stars(PlayerPrefs.GetInt("level_star" + i));

            // Only a stored 1 marks the level as played; a missing key reads as 0.
            if (PlayerPrefs.GetInt("isPlayedLevel" + i) == 1)
            {
                level_parent.transform.GetChild(i).GetComponent<Levels>().set_isPlayedLevel(true);
            }
            else
            {
                level_parent.transform.GetChild(i).GetComponent<Levels>().set_isPlayedLevel(false);
            }

        }

    }




    // For Ingredient Property.
    public void save_ingredient_property()
    {
        // Save Current and Total level
        for (int i = 0; i < ingredient_parent.transform.childCount; i++)
        {

            // Each ingredient child gets seven keys with the ing_ prefix and its index as suffix;
            // load_ingredient_property reads exactly these names, so renaming one here needs the
            // same change there.
            PlayerPrefs.SetInt("ing_total_level" + i, ingredient_parent.transform.GetChild(i).GetComponent<Items>().get_total_levels());
            PlayerPrefs.SetInt("ing_current_level" + i, ingredient_parent.transform.GetChild(i).GetComponent<Items>().get_current_level());
            PlayerPrefs.SetInt("ing_dimond" + i, ingredient_parent.transform.GetChild(i).GetComponent<Items>().get_dimond_to_upgrade());
            PlayerPrefs.SetInt("ing_coin" + i, ingredient_parent.transform.GetChild(i).GetComponent<Items>().get_coin_to_upgrade());
            PlayerPrefs.SetInt("ing_xp" + i, ingredient_parent.transform.GetChild(i).GetComponent<Items>().get_xp_level_to_upgrade());

            PlayerPrefs.SetInt("ing_unitPrice" + i, ingredient_parent.transform.GetChild(i).GetComponent<Items>().get_unit_price());
            PlayerPrefs.SetInt("ing_unitPriceNext" + i, ingredient_parent.transform.GetChild(i).GetComponent<Items>().get_unit_price_to_add_next());

        }

    }

    /// <summary>
    /// Each of the seven fields is handled on its own. A saved value is pushed into the Items
    /// component, and a missing one is seeded from the component, so a key added in a later save
    /// stays independent of the others.
    /// </summary>
    public void load_ingredient_property()
    {


        // Load Current and Total level
        for (int i = 0; i < ingredient_parent.transform.childCount; i++)
        {

            // The total level is set before the current level, so a setter that checks current
            // against total would see the restored total first.
            if (PlayerPrefs.HasKey("ing_total_level" + i))
            {
                ingredient_parent.transform.GetChild(i).GetComponent<Items>().set_total_levels(PlayerPrefs.GetInt("ing_total_level" + i));
            }
            else
            {
                PlayerPrefs.SetInt("ing_total_level" + i, ingredient_parent.transform.GetChild(i).GetComponent<Items>().get_total_levels());
            }


            if (PlayerPrefs.HasKey("ing_current_level" + i))
            {
                ingredient_parent.transform.GetChild(i).GetComponent<Items>().set_current_level(PlayerPrefs.GetInt("ing_current_level" + i));
            }
            else
            {
                PlayerPrefs.SetInt("ing_current_level" + i, ingredient_parent.transform.GetChild(i).GetComponent<Items>().get_current_level());
            }

            if (PlayerPrefs.HasKey("ing_dimond" + i))
            {
                ingredient_parent.transform.GetChild(i).GetComponent<Items>().set_dimond_to_upgrade(PlayerPrefs.GetInt("ing_dimond" + i));
            }
            else
            {
                PlayerPrefs.SetInt("ing_dimond" + i, ingredient_parent.transform.GetChild(i).GetComponent<Items>().get_dimond_to_upgrade());
            }

            if (PlayerPrefs.HasKey("ing_coin" + i))
            {
                ingredient_parent.transform.GetChild(i).GetComponent<Items>().set_coin_to_upgrade(PlayerPrefs.GetInt("ing_coin" + i));
            }
            else
            {
                PlayerPrefs.SetInt("ing_coin" + i, ingredient_parent.transform.GetChild(i).GetComponent<Items>().get_coin_to_upgrade());
            }

            if (PlayerPrefs.HasKey("ing_xp" + i))
            {
                ingredient_parent.transform.GetChild(i).GetComponent<Items>().set_xp_level_to_upgrade(PlayerPrefs.GetInt("ing_xp" + i));
            }
            else
            {
                PlayerPrefs.SetInt("ing_xp" + i, ingredient_parent.transform.GetChild(i).GetComponent<Items>().get_xp_level_to_upgrade());
            }


            if (PlayerPrefs.HasKey("ing_unitPrice" + i))
            {
                ingredient_parent.transform.GetChild(i).GetComponent<Items>().set_unit_price(PlayerPrefs.GetInt("ing_unitPrice" + i));
            }
            else
            {
                PlayerPrefs.SetInt("ing_unitPrice" + i, ingredient_parent.transform.GetChild(i).GetComponent<Items>().get_unit_price());
            }

            if (PlayerPrefs.HasKey("ing_unitPriceNext" + i))
            {
                ingredient_parent.transform.GetChild(i).GetComponent<Items>().set_unit_price_to_add_next(PlayerPrefs.GetInt("ing_unitPriceNext" + i));
            }
            else
            {
                PlayerPrefs.SetInt("ing_unitPriceNext" + i, ingredient_parent.transform.GetChild(i).GetComponent<Items>().get_unit_price_to_add_next());
            }


        }

        // The upgrade screen is refreshed only if its instance exists; while it is absent, loading
        // still completes and the screen is left alone.
        if (Ingredient_UI_Upgrade.instance != null)
        {
            Ingredient_UI_Upgrade.instance.upgrade_UI();
        }



    }

    // For Matchine Property.
    public void save_matchine_property()
    {

        // Each machine child gets nine keys with the mat_ prefix and its index as suffix, parallel
        // to the ingredient keys but with the extra activated-total pair.
        for (int i = 0; i < matchine_parent.transform.childCount; i++)
        {

            PlayerPrefs.SetInt("mat_total_level" + i, matchine_parent.transform.GetChild(i).GetComponent<Matchine>().get_total_levels());
            PlayerPrefs.SetInt("mat_current_level" + i, matchine_parent.transform.GetChild(i).GetComponent<Matchine>().get_current_level());
            PlayerPrefs.SetInt("mat_dimond" + i, matchine_parent.transform.GetChild(i).GetComponent<Matchine>().get_price_to_upgrade_Dimond());
            PlayerPrefs.SetInt("mat_coin" + i, matchine_parent.transform.GetChild(i).GetComponent<Matchine>().get_price_to_upgrade_Coin());
            PlayerPrefs.SetInt("mat_xp" + i, matchine_parent.transform.GetChild(i).GetComponent<Matchine>().get_xp_level_to_upgrade());

            PlayerPrefs.SetInt("mat_prepairTime" + i, matchine_parent.transform.GetChild(i).GetComponent<Matchine>().get_prepair_time());
            PlayerPrefs.SetInt("mat_prepairTimeNext" + i, matchine_parent.transform.GetChild(i).GetComponent<Matchine>().get_prepair_time_to_subtract_next());

            PlayerPrefs.SetInt("mat_activatedTotal" + i, matchine_parent.transform.GetChild(i).GetComponent<Matchine>().get_activated_total_matchine());
            PlayerPrefs.SetInt("mat_activatedTotalNext" + i, matchine_parent.transform.GetChild(i).GetComponent<Matchine>().get_activated_total_to_add_next());

        }

    }

    /// <summary>
    /// Same load-or-seed pattern as load_ingredient_property, applied to the Matchine component on
    /// each child in index order.
    /// </summary>
    public void load_matchine_property()
    {

        for (int i = 0; i < matchine_parent.transform.childCount; i++)
        {

            if (PlayerPrefs.HasKey("mat_total_level" + i))
            {
                matchine_parent.transform.GetChild(i).GetComponent<Matchine>().set_total_levels(PlayerPrefs.GetInt("mat_total_level" + i));
            }
            else
            {
                PlayerPrefs.SetInt("mat_total_level" + i, matchine_parent.transform.GetChild(i).GetComponent<Matchine>().get_total_levels());
            }

            if (PlayerPrefs.HasKey("mat_current_level" + i))
            {
                matchine_parent.transform.GetChild(i).GetComponent<Matchine>().set_current_level(PlayerPrefs.GetInt("mat_current_level" + i));
            }
            else
            {
                PlayerPrefs.SetInt("mat_current_level" + i, matchine_parent.transform.GetChild(i).GetComponent<Matchine>().get_current_level());
            }

            if (PlayerPrefs.HasKey("mat_dimond" + i))
            {
                matchine_parent.transform.GetChild(i).GetComponent<Matchine>().set_price_to_upgrade_Dimond(PlayerPrefs.GetInt("mat_dimond" + i));
            }
            else
            {
                PlayerPrefs.SetInt("mat_dimond" + i, matchine_parent.transform.GetChild(i).GetComponent<Matchine>().get_price_to_upgrade_Dimond());
            }

            if (PlayerPrefs.HasKey("mat_coin" + i))
            {
                matchine_parent.transform.GetChild(i).GetComponent<Matchine>().set_price_to_upgrade_Coin(PlayerPrefs.GetInt("mat_coin" + i));
            }
            else
            {
                PlayerPrefs.SetInt("mat_coin" + i, matchine_parent.transform.GetChild(i).GetComponent<Matchine>().get_price_to_upgrade_Coin());
            }

            if (PlayerPrefs.HasKey("mat_xp" + i))
            {
                matchine_parent.transform.GetChild(i).GetComponent<Matchine>().set_xp_level_to_upgrade(PlayerPrefs.GetInt("mat_xp" + i));
            }
            else
            {
                PlayerPrefs.SetInt("mat_xp" + i, matchine_parent.transform.GetChild(i).GetComponent<Matchine>().get_xp_level_to_upgrade());
            }



            // Preparation time and the amount subtracted at the next upgrade are stored as ints,
            // so any fractional part would already be dropped by the getters' int return type.
            if (PlayerPrefs.HasKey("mat_prepairTime" + i))
            {
                matchine_parent.transform.GetChild(i).GetComponent<Matchine>().set_prepair_time(PlayerPrefs.GetInt("mat_prepairTime" + i));
            }
            else
            {
                PlayerPrefs.SetInt("mat_prepairTime" + i, matchine_parent.transform.GetChild(i).GetComponent<Matchine>().get_prepair_time());
            }

            if (PlayerPrefs.HasKey("mat_prepairTimeNext" + i))
            {
                matchine_parent.transform.GetChild(i).GetComponent<Matchine>().set_prepair_time_to_subtract_next(PlayerPrefs.GetInt("mat_prepairTimeNext" + i));
            }
            else
            {
                PlayerPrefs.SetInt("mat_prepairTimeNext" + i, matchine_parent.transform.GetChild(i).GetComponent<Matchine>().get_prepair_time_to_subtract_next());
            }

            // The activated count and its next-upgrade increment are restored as a pair, like the
            // price and time pairs above.
            if (PlayerPrefs.HasKey("mat_activatedTotal" + i))
            {
                matchine_parent.transform.GetChild(i).GetComponent<Matchine>().set_activated_total_matchine(PlayerPrefs.GetInt("mat_activatedTotal" + i));
            }
            else
            {
                PlayerPrefs.SetInt("mat_activatedTotal" + i, matchine_parent.transform.GetChild(i).GetComponent<Matchine>().get_activated_total_matchine());
            }

            if (PlayerPrefs.HasKey("mat_activatedTotalNext" + i))
            {
                matchine_parent.transform.GetChild(i).GetComponent<Matchine>().set_activated_total_to_add_next(PlayerPrefs.GetInt("mat_activatedTotalNext" + i));
            }
            else
            {
                PlayerPrefs.SetInt("mat_activatedTotalNext" + i, matchine_parent.transform.GetChild(i).GetComponent<Matchine>().get_activated_total_to_add_next());
            }

        }

        // The machine upgrade UI is refreshed only when it exists, mirroring the ingredient case.
        if (Matchine_UI_Upgrade.instance != null)
        {
            Matchine_UI_Upgrade.instance.upgrade_UI();
        }

    }


    // Achivements.
    public void set_achivements()
    {

        // Writes each achievement's finished flag as 1 or 0 under the child's name, the same keys
        // that load_pref reads.
        for (int i = 0; i < achivement_parent.transform.childCount; i++)
        {
            if (achivement_parent.transform.GetChild(i).GetComponent<Achivement>().get_isFinished())
            {
                PlayerPrefs.SetInt(achivement_parent.transform.GetChild(i).name, 1);
            }
            else
            {
                PlayerPrefs.SetInt(achivement_parent.transform.GetChild(i).name, 0);
            }
        }

    }


    // For Exit
    public void set_coin(int coin)
    {
        // The exit setters write only to PlayerPrefs and do not touch Game_Manager. Nothing here
        // calls PlayerPrefs.Save, so the values reach disk when Unity flushes PlayerPrefs, which
        // it does on a normal application quit.
        PlayerPrefs.SetInt("Coin", coin);
    }

    /// <summary>
    /// Writes under the key Dimond, the same key load_pref reads at startup.
    /// </summary>
    public void set_diomond(int dimond)
    {
        PlayerPrefs.SetInt("Dimond", dimond);
    }

    /// <summary>
    /// Stored value is read back into Game_Manager by set_xp on the next load.
    /// </summary>
    public void set_xp(int xp)
    {
        PlayerPrefs.SetInt("Xp", xp);
    }

    /// <summary>
    /// Stored value is read back into Game_Manager by set_unlockLevel on the next load.
    /// </summary>
    public void set_unlockLevel(int level)
    {
        PlayerPrefs.SetInt("unlockLevel", level);
    }

}
