/*
 * Drives the game's screens from one scene-wide MonoBehaviour: button handlers show and hide
 * panels, move between menu, loading and gameplay, and hand work to other managers such as
 * Game_Manager, Sound_Manager, Damo_Manager and AdsManager. A level starts in
 * levelSelected_burgerShop, which stores the chosen level in temp_selectedLevel and opens the
 * loading panel. after_loading_menu_to_gamePlay then builds the gameplay UI, and complete_show or
 * fail_show end the round and count the results up in coroutines. Most panels open with
 * SetActive(true) and close through an isReverse flag on their first child's Animator. Most ad
 * calls are gated on the AdsReadyToShow preference, which is set only after the first completed
 * level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_Manager : MonoBehaviour
{

    /// <summary>
    /// Filled by the instance property on first use; Awake does not set it.
    /// </summary>
    private static UI_Manager Instance;
    /// <summary>
    /// Returns the cached manager and looks it up with FindObjectOfType on first use, or again once
    /// the cached object is destroyed, because Unity's == null is true for destroyed objects.
    /// </summary>
    public static UI_Manager instance
    {
        get
        {
            if (Instance == null)
            {
                Instance = FindObjectOfType<UI_Manager>();
            }
            return Instance;
        }
    }

    //Menu_Screen ......
    [HideInInspector]
    public GameObject mainMenu_panel;
    [HideInInspector]
    public GameObject checkIn_panel;
    [HideInInspector]
    public GameObject setting_panel;
    [HideInInspector]
    public GameObject purchase_dimond_panel;
    [HideInInspector]
    public GameObject purchase_coin_panel;
    [HideInInspector]
    public GameObject achivement_panel;
    [HideInInspector]
    public GameObject burger_shop_panel;

    //GamePlay_Screen ......
    [HideInInspector]
    public GameObject gamePlay_panel;
    [HideInInspector]
    public GameObject target_panel;
    [HideInInspector]
    public GameObject pause_panel;
    [HideInInspector]
    public GameObject complete_panel;
    [HideInInspector]
    public GameObject fail_panel;

    //Loading_Screen ......
    [HideInInspector]
    public GameObject loading_panel;

    //ingredientUnlock_Screen
    [HideInInspector]
    public GameObject ingredient_unlock_panel;

    //crossBtnClicked_quit ......
    [HideInInspector]
    public GameObject quit_panel;

    //rateUs
    public GameObject rateUs_panel;

    //MenuBurger_Shop ......
    [HideInInspector]
    public GameObject child_level;
    [HideInInspector]
    public GameObject child_ingredient;
    [HideInInspector]
    public GameObject child_matchine;
    [HideInInspector]
    public GameObject child_extra;
    /// <summary>
    /// transparent_img marks unselected left tabs, button_img marks unselected right items, and
    /// selected_img marks the chosen entry on either side; set_selected_BG swaps between them.
    /// </summary>
    [HideInInspector]
    public Sprite transparent_img;
    [HideInInspector]
    public Sprite button_img;
    [HideInInspector]
    public Sprite selected_img;

    /// <summary>
    /// Lets the rate-us prompt appear at most once for this object; Awake clears it and
    /// complete_show sets it.
    /// </summary>
    bool ratUsonce = false;

    //Array .....
    [HideInInspector]
    public Image[] left_burgerShop;
    /// <summary>
    /// The right-side lists are indexed from 0 while selections are 1-based. right_ingredient also
    /// supplies the selected and unselected sizes in awake_late_call, so it needs at least two
    /// entries.
    /// </summary>
    [HideInInspector]
    public Image[] right_ingredient;
    [HideInInspector]
    public Image[] right_matchine;
    [HideInInspector]
    public Image[] right_extra;

    /// <summary>
    /// Static, so every instance shares them. awake_late_call reads them once and set_selected_BG
    /// applies them to right-side entries.
    /// </summary>
    static float right_selected_transformX;
    static float right_selected_transformY;
    static float right_unSelected_transformX;
    static float right_unSelected_transformY;

    //Static ...
    public static int selected_indredient = 1;
    /// <summary>
    /// selected_indredient, selected_matchine and selected_extra are 1-based and start at 1.
    /// Because they are static they keep their value when the scene reloads.
    /// </summary>
    public static int selected_matchine = 1;
    public static int selected_extra = 1;

    //Text ...
    [HideInInspector]
    public Text[] coin_all_txt;
    [HideInInspector]
    public Text[] dimond_all_txt;
    /// <summary>
    /// set_xp_slider_values pairs each slider with the xp_slider_txt label at the same index, so
    /// the label array needs at least as many entries.
    /// </summary>
    [HideInInspector]
    public Slider[] xp_Slider;
    [HideInInspector]
    public Text[] xp_slider_txt;
    [HideInInspector]
    public Text total_unlocked_txt;
    [HideInInspector]
    public Text unlockLevel_txt_menu;
    [HideInInspector]
    public Text target_txt_targetPanel;
    [HideInInspector]
    public Text target_heading;

    //Object ...
    [HideInInspector]
    public GameObject kitchen;
    [HideInInspector]
    public GameObject customer_parent;
    [HideInInspector]
    public Text[] customer_served;
    [HideInInspector]
    public Text[] tip_earned;
    [HideInInspector]
    public Text[] coin_earned;
    /// <summary>
    /// Covers are hidden from the front of this array by set_ingredient_cover_as_current_level.
    /// </summary>
    [HideInInspector]
    public GameObject[] ingredient_convers;
    /// <summary>
    /// after_loading_menu_to_gamePlay indexes these 0 to 4 for unlock levels 4, 6, 8, 12 and 5 in
    /// that order, so both arrays need five entries.
    /// </summary>
    [HideInInspector]
    public Sprite[] ingredient_unlock_sprite;
    [HideInInspector]
    public string[] ingredient_unlock_name;

    //Reward...
    [HideInInspector]
    public GameObject reward_parent;

    //Rewarded Button ...
    [HideInInspector]
    public Text[] rewardedNoOfVideoWatch_Dimond;
    [HideInInspector]
    public Text[] rewardedNoOf_Dimond;
    /// <summary>
    /// The count each diamond reward row resets to after paying out; it uses the same index as the
    /// two text arrays above.
    /// </summary>
    [HideInInspector]
    public int[] rewardedMaxVideos_Dimond;

    //COIN
    [HideInInspector]
    public Text[] rewardedNoOfVideoWatch_Coin;
    [HideInInspector]
    public Text[] rewardedNoOf_Coin;
    /// <summary>
    /// Reset counts for the coin reward rows, indexed like rewardedNoOfVideoWatch_Coin and
    /// rewardedNoOf_Coin.
    /// </summary>
    [HideInInspector]
    public int[] rewardedMaxVideosCoin;

    //Bool
    bool isCheckInDone = false;

    private void Awake()
    {
        // Setup waits 0.01 seconds instead of running inside Awake. Invoke finds awake_late_call
        // by its name, so renaming that method breaks this call without a compile error.
        Invoke("awake_late_call", 0.01f);
        ratUsonce = false;
    }

    void awake_late_call()
    {
        // The first right ingredient is taken to be laid out as selected and the second as
        // unselected. These two sizes are what set_selected_BG later switches between.
        right_selected_transformX = right_ingredient[0].gameObject.GetComponent<RectTransform>().sizeDelta.x;
        right_selected_transformY = right_ingredient[0].gameObject.GetComponent<RectTransform>().sizeDelta.y;
        right_unSelected_transformX = right_ingredient[1].gameObject.GetComponent<RectTransform>().sizeDelta.x;
        right_unSelected_transformY = right_ingredient[1].gameObject.GetComponent<RectTransform>().sizeDelta.y;

        firstTime_UI_menu_set();
        // Puts the game in the menu state before any level can start.
        Game_Manager.gameStatus = Game_Status.menu;
        total_unlocked_txt.text = Game_Manager.unlockLevel.ToString();
    }

    

    /// <summary>
    /// The 1-based level number stored when a level is chosen. Replay, retry, restart and
    /// complete_show read child temp_selectedLevel - 1 of the level parent, so level 3 is child 2.
    /// </summary>
    int temp_selectedLevel;
    int index;

    /// <summary>
    /// Opens or closes the quit prompt, but only when the main menu is the only open panel among
    /// those listed; if any other listed panel is open it does nothing. A second call while the
    /// prompt is up closes it through crossBtnClicked_quit.
    /// </summary>
    public void Quit()
    {
        if (mainMenu_panel.activeSelf && !checkIn_panel.activeSelf && !setting_panel.activeSelf 
            && !burger_shop_panel.activeSelf && !purchase_dimond_panel.activeSelf && !purchase_coin_panel.activeSelf && !achivement_panel.activeSelf 
            && !gamePlay_panel.activeSelf && !target_panel.activeSelf && !complete_panel.activeSelf && !fail_panel.activeSelf && !pause_panel.activeSelf 
            && !loading_panel.activeSelf && !ingredient_unlock_panel.activeSelf)
        {
            if (!quit_panel.activeSelf)
            {
                quit_show();
            }
            else
            {
                crossBtnClicked_quit();
            }
        }
    }

    

    void firstTime_UI_menu_set()
    {
        // Fills the menu counters from Game_Manager. The XP slider takes the number of achievement
        // children as its maximum and the achievements done as its value.
        set_unlockLevel_txt_menu(Game_Manager.instance.get_unlockLevel());
        set_xp_slider_values(Game_Manager.instance.get_achivements_parent().transform.childCount,
            Game_Manager.instance.get_achivements_done());

        update_all_coin_txt();
        update_all_dimond_txt();
        // Runs after set_xp_slider_values and writes the same labels, so its "value / 10" text
        // replaces the "value / max" text set just above.
        update_all_xp_txt();
        total_unlocked_txt.text = Game_Manager.unlockLevel.ToString();

        // The daily check-in test runs one second later.
        Invoke("check_is_First_Time_In_Day", 1.0f);
    }

    void check_is_First_Time_In_Day()
    {
        // Only on a new day does the check-in panel open, and then only today's claim button is
        // enabled.
        if (Game_Manager.instance.isNextDay())
        {
            checkIn_show();
            enable_checkIn_Buttons();
        }
    }

    /// <summary>
    /// Each kitchen manager is reset only if its singleton exists, so a level without an oven, tray
    /// or attemperator still resets. Every child of reward_parent is deactivated.
    /// </summary>
    public void reset_all_matchines() //After Win and Lose
    {
        if(Oven_Manager.instance != null)
        {
            Oven_Manager.instance.reset_oven();
        }
        if(Tray_Manager.instance != null)
        {
            Tray_Manager.instance.reset_tray();
        }
        if (Attemperator_Manager.instance != null)
        {
            Attemperator_Manager.instance.reset_attemperator();
        }
        for(int i = 0; i < reward_parent.transform.childCount; i++)
        {
            reward_parent.transform.GetChild(i).gameObject.SetActive(false);
        }
        if(RawMaterial_Manager.instance != null)
        {
            RawMaterial_Manager.instance.reset_Raw_Material();
        } 
    }

    //MainMenu....
    public void achivementBtnClicked_mainMenu()
    {
        achivement_show();

        Sound_Manager.instance.play_btn_click_sound();
    }
    public void inAppCoinBtnClicked_mainMenu()
    {
         purchase_coin_show();

        Sound_Manager.instance.play_btn_click_sound();
    }
    public void inAppDimondBtnClicked_mainMenu()
    {
         purchase_dimond_show();

        Sound_Manager.instance.play_btn_click_sound();
    }
    public void settingBtnClicked_mainMenu()
    {
        setting_show();

        Sound_Manager.instance.play_btn_click_sound();
    }
    public void playBtnClicked_mainMenu(Animator doorAnimatorObj)
    {
        doorAnimatorObj.enabled = true;
        doorAnimatorObj.SetTrigger("DoorOpen");

        Sound_Manager.instance.play_btn_click_sound();

        // In damo mode, with damo 2 active, all damos are hidden and showDamoThree brings up damo
        // 3 1.5 seconds later.
        if(Damo_Manager.isDamo && Damo_Manager.instance.isActivate_damo(2))
        {
            Damo_Manager.instance.hide_allDamo();

            Invoke("showDamoThree", 1.5f);
        }
    }

    void showDamoThree()
    {
        Damo_Manager.instance.showDamo(3);
        // While damo 3 shows, the burger patty collider is turned off through Damo_Manager.
        Damo_Manager.instance.disableBurgerPettyCollider();
    }

    //GamePlay....
    public void pauseBtnClicked_gamePlay()
    {
        pause_show();

        Sound_Manager.instance.play_btn_click_sound();
    }

    //Target....
    public void playBtnClicked_target()
    {
        // Starts the round: the target panel goes away, the status becomes playing, the level
        // timer starts and customers are activated.
        target_hide();
        Game_Manager.gameStatus = Game_Status.playing;
        Playing_Level.isTimerStart = true;
        Customers_Manager.instance.activate_customer();
        // Level 5 shows the attemperator damo while the attemperatorDamo preference is 0; this
        // method does not change that preference.
        if (Game_Manager.currentLevel == 5 && PlayerPrefs.GetInt("attemperatorDamo", 0) == 0)
        {
            attemperatorDamoCall();
        }

        Sound_Manager.instance.play_btn_click_sound();
    }

    //Complete....
    public void homeBtnClicked_complete()
    {
        // Tears gameplay down before the loading panel opens. The loading type is set before the
        // panel is activated, so it is already in place when the panel becomes active.
        complete_hide();
        gamePlay_hide();
        customers_hide();
        kitchen_hide();
        loading_panel.GetComponent<Loading>().set_loading_type(Loading_type.gamePlay_to_menu);
        loading_show();

        Sound_Manager.instance.play_btn_click_sound();
    }
    /// <summary>
    /// Replays without the loading screen. The machines are reset, the same level object rebuilds
    /// the level UI with the arguments after_loading_menu_to_gamePlay uses, and the target panel
    /// appears one second later.
    /// </summary>
    public void replayBtnClicked_complete()
    {
        complete_hide();
        customers_hide();
        reset_all_matchines();
        gamePlay_show();
        Sound_Manager.instance.play_gamePlay_sound();

        // temp_selectedLevel must still hold the level chosen in levelSelected_burgerShop, because
        // it picks the child of the level parent.
        Levels selectedLevel = (Game_Manager.instance.get_level_parent().transform.GetChild(temp_selectedLevel - 1)).GetComponent<Levels>();
        Playing_Level.instance.set_level_UI(selectedLevel.get_noOfCustomers(), selectedLevel.get_noOfLevel(), 0, selectedLevel.get_target_coin(), 0, selectedLevel.get_time());
        
        // Invoke finds target_show by its name, so renaming that method breaks this call without a
        // compile error.
        Invoke("target_show", 1.0f);

        Sound_Manager.instance.play_btn_click_sound();
    }
    public void nextBtnClicked_complete()
    {
        complete_hide();
        gamePlay_hide();
        customers_hide();
        kitchen_hide();
        // gamePlay_to_level leads to after_loading_gamePlay_to_level, which reopens the level
        // list.
        loading_panel.GetComponent<Loading>().set_loading_type(Loading_type.gamePlay_to_level);
        loading_show();

        Sound_Manager.instance.play_btn_click_sound();
    }

    //Fail....
    public void homeBtnClicked_fail()
    {
        fail_hide();
        gamePlay_hide();
        customers_hide();
        kitchen_hide();
        loading_panel.GetComponent<Loading>().set_loading_type(Loading_type.gamePlay_to_menu);
        loading_show();

        Sound_Manager.instance.play_btn_click_sound();
    }
    /// <summary>
    /// Takes the same steps as replayBtnClicked_complete, starting from the fail panel.
    /// </summary>
    public void retryBtnClicked_fail()
    {

        fail_hide();
        customers_hide();
        reset_all_matchines();
        gamePlay_show();
        Sound_Manager.instance.play_gamePlay_sound();

        Levels selectedLevel = (Game_Manager.instance.get_level_parent().transform.GetChild(temp_selectedLevel - 1)).GetComponent<Levels>();
        Playing_Level.instance.set_level_UI(selectedLevel.get_noOfCustomers(), selectedLevel.get_noOfLevel(), 0, selectedLevel.get_target_coin(), 0, selectedLevel.get_time());

        Invoke("target_show", 1.0f);

        Sound_Manager.instance.play_btn_click_sound();
    }
    /// <summary>
    /// Returns to the level list through the loading panel, as nextBtnClicked_complete does.
    /// </summary>
    public void nextBtnClicked_fail()
    {
        fail_hide();
        gamePlay_hide();
        customers_hide();
        kitchen_hide();
        loading_panel.GetComponent<Loading>().set_loading_type(Loading_type.gamePlay_to_level);
        loading_show();

        Sound_Manager.instance.play_btn_click_sound();
    }

    //Pause....
    public void homeBtnClicked_pause()
    {
        // Leaves a paused round for the menu. The game status stays pause until mainMenu_show sets
        // it to menu.
        pause_hide();
        gamePlay_hide();
        kitchen_hide();
        customers_hide();
        loading_panel.GetComponent<Loading>().set_loading_type(Loading_type.gamePlay_to_menu);
        loading_show();

        Sound_Manager.instance.play_btn_click_sound();
    }
    /// <summary>
    /// Restarts the current level in place, with the same steps as the replay handler.
    /// </summary>
    public void restartBtnClicked_pause()
    {
        pause_hide();
        customers_hide();
        reset_all_matchines();
        gamePlay_show();

        Levels selectedLevel = (Game_Manager.instance.get_level_parent().transform.GetChild(temp_selectedLevel - 1)).GetComponent<Levels>();
        Playing_Level.instance.set_level_UI(selectedLevel.get_noOfCustomers(), selectedLevel.get_noOfLevel(), 0, selectedLevel.get_target_coin(), 0, selectedLevel.get_time());

        Invoke("target_show", 1.0f);

        Sound_Manager.instance.play_btn_click_sound();

        // Once ads are ready, the banner moves back to the bottom and the native-style banner that
        // pauseAdDelay may have shown is hidden.
        if (PlayerPrefs.GetInt("AdsReadyToShow", 0) == 1) { AdsManager.Instance.ShowBannerAtBottom(); AdsManager.Instance.HideBannerAsNative_Admob(); }
    }
    public void rewardedBtnClicked_complete()
    {
        Sound_Manager.instance.play_btn_click_sound();
        Game_Manager.instance.Reward_Video_Show();
    }

    public void rewardedBtnClicked_fail()
    {
        Sound_Manager.instance.play_btn_click_sound();
        Game_Manager.instance.Reward_Video_Show();
    }

    /// <summary>
    /// Resumes by setting the status back to playing while the pause panel plays its closing
    /// animation; the panel is not deactivated here.
    /// </summary>
    public void continueBtnClicked_pause()
    {
        pause_panel.transform.GetChild(0).GetComponent<Animator>().SetBool("isReverse", true);
        Game_Manager.gameStatus = Game_Status.playing;

        Sound_Manager.instance.play_btn_click_sound();

        if (PlayerPrefs.GetInt("AdsReadyToShow", 0) == 1) { AdsManager.Instance.ShowBannerAtBottom(); AdsManager.Instance.HideBannerAsNative_Admob(); }
    }

    //MenuCheckInReward....
    public void ClaimBtnClicked_checkIn(int day)
    {
        // isCheckInDone blocks a second claim for the life of this object, even if the panel is
        // reopened.
        if(!isCheckInDone)
        {
            isCheckInDone = true;
            int coinToGet = 0, dimondToGet = 0;
            // Day 5 pays 30 diamonds and the other days pay coins; for example, day 3 gives 400. A
            // day outside 1 to 7 pays nothing but still uses up the claim.
            switch (day)
            {
                case 1:
                    coinToGet = 100;
                    break;
                case 2:
                    coinToGet = 200;
                    break;
                case 3:
                    coinToGet = 400;
                    break;
                case 4:
                    coinToGet = 800;
                    break;
                case 5:
                    dimondToGet = 30;
                    break;
                case 6:
                    coinToGet = 1500;
                    break;
                case 7:
                    coinToGet = 4000;
                    break;
            }

            if (coinToGet != 0) Game_Manager.instance.add_coin(coinToGet);
            else if (dimondToGet != 0) Game_Manager.instance.add_dimond(dimondToGet);

            checkIn_panel.transform.GetChild(0).GetComponent<Animator>().SetBool("isReverse", true);

            Sound_Manager.instance.play_btn_click_sound();
        }
        // The banner is hidden on every call, whether or not a claim was made.
        AdsManager.Instance.HideBanner();
    }
    //MenuSetting....
    public void crossBtnClicked_setting()
    {
        setting_panel.transform.GetChild(0).GetComponent<Animator>().SetBool("isReverse", true);

        Sound_Manager.instance.play_btn_click_sound();

        if (PlayerPrefs.GetInt("AdsReadyToShow", 0) == 1) { AdsManager.Instance.HideBanner(); AdsManager.Instance.HideBannerAsNative_Admob(); }
    }

    //MenuInAppDimond....
    public void crossBtnClicked_purchaseDimond()
    {
        purchase_dimond_panel.transform.GetChild(0).GetComponent<Animator>().SetBool("isReverse", true);
        Sound_Manager.instance.play_btn_click_sound();
        // The stores can open on top of the burger shop, which shows its own banner, so the banner
        // is hidden only while the shop is closed.
        if(!burger_shop_panel.activeSelf)
        {
            AdsManager.Instance.HideBanner();
        }
    }

    //MenuInAppCoin....
    public void crossBtnClicked_purchaseCoin()
    {
        purchase_coin_panel.transform.GetChild(0).GetComponent<Animator>().SetBool("isReverse", true);

        Sound_Manager.instance.play_btn_click_sound();
        // Same rule as the diamond store: the burger shop's banner stays up while the shop is
        // open.
        if (!burger_shop_panel.activeSelf)
        {
            AdsManager.Instance.HideBanner();
        }
    }

    //MenuAchivement....
    public void crossBtnClicked_achivement()
    {
        achivement_panel.transform.GetChild(0).GetComponent<Animator>().SetBool("isReverse", true);

        Sound_Manager.instance.play_btn_click_sound();

        AdsManager.Instance.HideBanner();
    }

    /// <summary>
    /// Does the same as continueBtnClicked_pause: status back to playing, closing animation, and
    /// banner back to the bottom once ads are ready.
    /// </summary>
    public void crossBtnClicked_pause()
    {
        pause_panel.transform.GetChild(0).GetComponent<Animator>().SetBool("isReverse", true);
        Game_Manager.gameStatus = Game_Status.playing;
        Sound_Manager.instance.play_btn_click_sound();

        if (PlayerPrefs.GetInt("AdsReadyToShow", 0) == 1) { AdsManager.Instance.ShowBannerAtBottom(); AdsManager.Instance.HideBannerAsNative_Admob(); }
    }

    public void claimBtnClicked_achivement(int id)
    {
        // Achievements are found by position: panel child 0, then child 2, then child 0, then
        // child id - 1. So id is 1-based and must match the child order.
        Achivement selectedAchivement = achivement_panel.transform.GetChild(0).GetChild(2).GetChild(0).GetChild(id - 1).GetComponent<Achivement>();
        selectedAchivement.Get_reward();

        Sound_Manager.instance.play_btn_click_sound();
    }

    //MenuBurger_Shop....
    public void crossBtnClicked_burgerShop()
    {
        burger_shop_panel.transform.GetChild(0).GetComponent<Animator>().SetBool("isReverse", true);

        AdsManager.Instance.HideBanner();
    }
    //crossBtnClicked_quit......
    public void crossBtnClicked_quit()
    {
        // Quit calls this too, to close the prompt when it is already open.
        quit_panel.transform.GetChild(0).GetComponent<Animator>().SetBool("isReverse", true);

        AdsManager.Instance.HideBanner();
        AdsManager.Instance.HideBannerAsNative_Admob();
    }
    /// <summary>
    /// Each tab handler shows one of the four child pages and highlights left tab 1 to 4 through
    /// the left-side path of set_selected_BG.
    /// </summary>
    public void levelBtnClicked_burgerShop()
    {
        child_level.SetActive(true);
        child_ingredient.SetActive(false);
        child_matchine.SetActive(false);
        child_extra.SetActive(false);
        set_selected_BG(left_burgerShop, 1, true);

        Sound_Manager.instance.play_btn_click_sound();
    }
    public void ingredientBtnClicked_burgerShop()
    {
        child_level.SetActive(false);
        child_ingredient.SetActive(true);
        child_matchine.SetActive(false);
        child_extra.SetActive(false);
        set_selected_BG(left_burgerShop, 2, true);

        Sound_Manager.instance.play_btn_click_sound();
    }
    public void matchineBtnClicked_burgerShop()
    {
        child_level.SetActive(false);
        child_ingredient.SetActive(false);
        child_matchine.SetActive(true);
        child_extra.SetActive(false);
        set_selected_BG(left_burgerShop, 3, true);

        Sound_Manager.instance.play_btn_click_sound();

        // Continues the table damo chain (20 to 21) or the fry pan chain (23 to 24), both of which
        // burger_shop_show starts.
        if(Damo_Manager.instance.isActivate_damo(20))
        {
            Damo_Manager.instance.showDamo(21);
        }
        else if(Damo_Manager.instance.isActivate_damo(23))
        {
            Damo_Manager.instance.showDamo(24);
        }
    }
    public void extraBtnClicked_burgerShop()
    {
        child_level.SetActive(false);
        child_ingredient.SetActive(false);
        child_matchine.SetActive(false);
        child_extra.SetActive(true);
        set_selected_BG(left_burgerShop, 4, true);

        Sound_Manager.instance.play_btn_click_sound();
    }
    public void levelSelected_burgerShop(int selectedLevel)
    {
        // Locked levels are ignored: a level starts only if its number is at most unlockLevel.
        if (Game_Manager.unlockLevel >= selectedLevel)
        {
            Game_Manager.instance.set_currentLevel(selectedLevel);

            burger_shop_hide();
            mainMenu_hide();

            // Stored for the later callbacks that rebuild or finish this level.
            temp_selectedLevel = selectedLevel;
            loading_panel.GetComponent<Loading>().set_loading_type(Loading_type.menu_to_gamePlay);
            loading_show();
            // Covers are set from Game_Manager's count while the loading panel is up, before the
            // kitchen is shown.
            set_ingredient_cover_as_current_level();


            // The timer stays stopped until playBtnClicked_target starts the round.
            Playing_Level.isTimerStart = false;
            Levels selectedLevelObj = (Game_Manager.instance.get_level_parent().transform.GetChild(selectedLevel - 1)).GetComponent<Levels>();

            set_targetTxt(selectedLevelObj.get_target_coin(), selectedLevel);

            reset_all_matchines();

            Sound_Manager.instance.play_btn_click_sound();

            // In damo mode, picking level 1 hides any damo still showing.
            if(Damo_Manager.isDamo && selectedLevel == 1)
            {
                Damo_Manager.instance.hide_allDamo();
            }
        }
    }

    public void after_loading_menu_to_gamePlay()
    {
        index++;

        loading_hide();
        kitchen_show();

        gamePlay_show();



        Levels selectedLevel = (Game_Manager.instance.get_level_parent().transform.GetChild(temp_selectedLevel - 1)).GetComponent<Levels>();
        // Level UI comes from the Levels component: customer count, level number, target coins and
        // time, with zero for the third and fifth arguments.
        Playing_Level.instance.set_level_UI(selectedLevel.get_noOfCustomers(), selectedLevel.get_noOfLevel(), 0, selectedLevel.get_target_coin(), 0, selectedLevel.get_time());

        //Levels that unlock an ingredient show the unlock page on first play.
        if (!(selectedLevel.get_noOfLevel() == 4 || selectedLevel.get_noOfLevel() == 6 || selectedLevel.get_noOfLevel() == 8 || selectedLevel.get_noOfLevel() == 5 || selectedLevel.get_noOfLevel() == 12))
        {
            Invoke("target_show", 1.0f);
        }
        else
        {
            // Only the first play of an unlock level shows the unlock panel. The played flag is
            // set right away, so later plays go straight to the target panel.
            if (!selectedLevel.get_isPlayedLevel())
            {
                Invoke("ingredient_unlocked_show", 1.0f);
                selectedLevel.set_isPlayedLevel(true);

                // Maps the level to its slot in the unlock arrays; for example, level 12 gives 3
                // and level 5 gives 4.
                int number = 0;
                if (selectedLevel.get_noOfLevel() == 4) number = 0;
                else if (selectedLevel.get_noOfLevel() == 6) number = 1;
                else if (selectedLevel.get_noOfLevel() == 8) number = 2;
                else if (selectedLevel.get_noOfLevel() == 12) number = 3;
                else if (selectedLevel.get_noOfLevel() == 5) number = 4;

                set_ingredient_unlock(ingredient_unlock_sprite[number], ingredient_unlock_name[number]);
            }
            else Invoke("target_show", 1.0f);
        }

        Sound_Manager.instance.play_gamePlay_sound();
    }
    public void after_loading_gamePlay_to_menu()
    {
        loading_hide();
        mainMenu_show();

        Sound_Manager.instance.play_menu_sound();
    }
    /// <summary>
    /// Returns to the menu and reopens the level list one second later.
    /// </summary>
    public void after_loading_gamePlay_to_level()
    {
        loading_hide();
        mainMenu_show();
        Invoke("burger_shop_show", 1.0f);

        Sound_Manager.instance.play_menu_sound();
    }

    public void ingredientUpgradeBtnClicked()
    {
        GameObject tempIngredient = Ingredient_UI_Upgrade.instance.get_all_ingredient()[selected_indredient - 1];
        // Nothing happens at the top level. Otherwise, too few coins opens the coin store and too
        // few diamonds opens the diamond store, instead of upgrading.
        if (tempIngredient.GetComponent<Items>().current_level < tempIngredient.GetComponent<Items>().total_levels)
        {
            if (tempIngredient.GetComponent<Items>().get_coin_to_upgrade() <= Game_Manager.instance.get_coin())
            {
                if (tempIngredient.GetComponent<Items>().get_dimond_to_upgrade() <= Game_Manager.instance.get_dimond())
                {
                    tempIngredient.GetComponent<Items>().set_current_level(tempIngredient.GetComponent<Items>().get_current_level() + 1);
                    // Coins and diamonds are charged, and recorded as spent, at the prices read
                    // before they are raised below.
                    Game_Manager.instance.subtract_coin(tempIngredient.GetComponent<Items>().get_coin_to_upgrade());
                    Game_Manager.instance.subtract_dimond(tempIngredient.GetComponent<Items>().get_dimond_to_upgrade());
                    Achivement_Manager.instance.add_spendCoins(tempIngredient.GetComponent<Items>().get_coin_to_upgrade());
                    Achivement_Manager.instance.add_spendDimond(tempIngredient.GetComponent<Items>().get_dimond_to_upgrade());
                    // Prepares the next level: the unit price grows by its step, the coin price
                    // doubles, and the diamond price doubles by adding it to itself. For example,
                    // 150 coins and 4 diamonds become 300 and 8.
                    tempIngredient.GetComponent<Items>().set_unit_price(tempIngredient.GetComponent<Items>().get_unit_price() + tempIngredient.GetComponent<Items>().get_unit_price_to_add_next());
                    tempIngredient.GetComponent<Items>().set_coin_to_upgrade(tempIngredient.GetComponent<Items>().get_coin_to_upgrade() * 2);
                    tempIngredient.GetComponent<Items>().set_dimond_to_upgrade(tempIngredient.GetComponent<Items>().get_dimond_to_upgrade() + tempIngredient.GetComponent<Items>().get_dimond_to_upgrade());
                    Ingredient_UI_Upgrade.instance.upgrade_UI();

                    // Saved straight after the change, so the new level and prices persist.
                    Prefrences.instance.save_ingredient_property();
                    //Save Quest 
                    Achivement_Manager.instance.add_noOfUpgradeIngredient(1);

                    update_all_coin_txt();
                    update_all_dimond_txt();
                }
                else
                {
                    purchase_dimond_show();
                }
            }
            else
            {
                purchase_coin_show();
            }
        }

        // The click sound plays on every outcome, including at the top level.
        Sound_Manager.instance.play_btn_click_sound();
    }

    void ingredient_unlocked_show()
    {
        ingredient_unlock_panel_show();
    }

    public void ingredientSelected(int index)
    {
        GameObject tempIngredient = Ingredient_UI_Upgrade.instance.get_all_ingredient()[index - 1];
        // Level 0 means the ingredient is not owned yet. Its third child's Animator is switched on
        // instead of selecting it.
        if (tempIngredient.GetComponent<Items>().get_current_level() == 0)
        {
            tempIngredient.transform.GetChild(2).GetComponent<Animator>().enabled = true;
        }
        else
        {
            // The 1-based index becomes the selection, and the right list is redrawn with this
            // entry enlarged.
            selected_indredient = index;
            set_selected_BG(right_ingredient, selected_indredient, false);
            Ingredient_UI_Upgrade.instance.upgrade_UI();

            Sound_Manager.instance.play_btn_click_sound();
        }
    }

    public void matchineUpgradeBtnClicked()
    {
        GameObject tempMatchine = Matchine_UI_Upgrade.instance.get_all_matchines()[selected_matchine - 1];
        // Follows the same level cap, affordability checks and charging order as
        // ingredientUpgradeBtnClicked.
        if (tempMatchine.GetComponent<Matchine>().current_level < tempMatchine.GetComponent<Matchine>().total_levels)
        {
            if (tempMatchine.GetComponent<Matchine>().get_price_to_upgrade_Coin() <= Game_Manager.instance.get_coin())
            {
                if (tempMatchine.GetComponent<Matchine>().get_price_to_upgrade_Dimond() <= Game_Manager.instance.get_dimond())
                {
                    tempMatchine.GetComponent<Matchine>().set_current_level(tempMatchine.GetComponent<Matchine>().get_current_level() + 1);
                    Game_Manager.instance.subtract_coin(tempMatchine.GetComponent<Matchine>().get_price_to_upgrade_Coin());
                    Game_Manager.instance.subtract_dimond(tempMatchine.GetComponent<Matchine>().get_price_to_upgrade_Dimond());
                    Achivement_Manager.instance.add_spendCoins(tempMatchine.GetComponent<Matchine>().get_price_to_upgrade_Coin());
                    Achivement_Manager.instance.add_spendDimond(tempMatchine.GetComponent<Matchine>().get_price_to_upgrade_Dimond());
                    // An upgrade adds machines and cuts prepare time by their per-level steps,
                    // then doubles both prices as for ingredients.
                    tempMatchine.GetComponent<Matchine>().set_activated_total_matchine(tempMatchine.GetComponent<Matchine>().get_activated_total_matchine() + tempMatchine.GetComponent<Matchine>().get_activated_total_to_add_next());
                    tempMatchine.GetComponent<Matchine>().set_prepair_time(tempMatchine.GetComponent<Matchine>().get_prepair_time() - tempMatchine.GetComponent<Matchine>().get_prepair_time_to_subtract_next());
                    tempMatchine.GetComponent<Matchine>().set_price_to_upgrade_Coin(tempMatchine.GetComponent<Matchine>().get_price_to_upgrade_Coin() * 2);
                    tempMatchine.GetComponent<Matchine>().set_price_to_upgrade_Dimond(tempMatchine.GetComponent<Matchine>().get_price_to_upgrade_Dimond() + tempMatchine.GetComponent<Matchine>().get_price_to_upgrade_Dimond());
                    Matchine_UI_Upgrade.instance.upgrade_UI();

                    Prefrences.instance.save_matchine_property();
                    //Save Quest 
                    Achivement_Manager.instance.add_noOfUpgradeMatchine(1);


                    update_all_coin_txt();
                    update_all_dimond_txt();
                }
                else
                {
                    purchase_dimond_show();
                }
            }
            else
            {
                purchase_coin_show();
            }
        }

        Sound_Manager.instance.play_btn_click_sound();

        // Damo 22 or 25 ends the table or fry pan chain and stores its flag, whether or not the
        // upgrade above went through. burger_shop_show then stops starting that chain.
        if(Damo_Manager.instance.isActivate_damo(22))
        {
            Damo_Manager.instance.hide_allDamo();
            PlayerPrefs.SetInt("updateTable", 1);
        }
        else if (Damo_Manager.instance.isActivate_damo(25))
        {
            Damo_Manager.instance.hide_allDamo();
            PlayerPrefs.SetInt("updateFryPan", 1);
        }
    }
    public void matchineSelected(int index)
    {
        GameObject tempMatchine = Matchine_UI_Upgrade.instance.get_all_matchines()[index - 1];
        // A machine at level 0 is not owned yet; its third child's Animator starts instead of a
        // selection.
        if (tempMatchine.GetComponent<Matchine>().get_current_level() == 0)
        {
            tempMatchine.transform.GetChild(2).GetComponent<Animator>().enabled = true;
        }
        else
        {
            selected_matchine = index;
            set_selected_BG(right_matchine, selected_matchine, false);
            Matchine_UI_Upgrade.instance.upgrade_UI();

            Sound_Manager.instance.play_btn_click_sound();

            // Selecting a machine moves the damo chains on, from 21 to 22 or from 24 to 25.
            if (Damo_Manager.instance.isActivate_damo(21))
            {
                Damo_Manager.instance.showDamo(22);
            }
            else if (Damo_Manager.instance.isActivate_damo(24))
            {
                Damo_Manager.instance.showDamo(25);
            }
        }
    }

    public void extraUpgradeBtnClicked()
    {
        Sound_Manager.instance.play_btn_click_sound();
    }

    public void extraSelected(int index)
    {

        // Only extra 1 can be chosen. Any other index just starts the Animator on that entry's
        // third child.
        if (index == 1)
        {
            selected_extra = index;
            set_selected_BG(right_extra, selected_extra, false);
            Sound_Manager.instance.play_btn_click_sound();
        }
        else
        {
            right_extra[index - 1].gameObject.transform.GetChild(2).GetComponent<Animator>().enabled = true;
        }




    }

    //Target Panel ....
    void set_targetTxt(int target, int selectedLevel)
    {
        target_txt_targetPanel.text = target.ToString();

        // Levels below 10 get a leading zero, so 7 shows as "Level : 07" and 12 shows as "Level :
        // 12".
        if (selectedLevel < 10)
            target_heading.text = "Level : 0" + selectedLevel;
        else
            target_heading.text = "Level : " + selectedLevel;

    }

    //Quit Panel .....

    public void noBtnClicked_quit()
    {
        quit_panel.transform.GetChild(0).GetComponent<Animator>().SetBool("isReverse", true);

        Sound_Manager.instance.play_btn_click_sound();

        AdsManager.Instance.HideBanner();
        AdsManager.Instance.HideBannerAsNative_Admob();
    }
    public void yesBtnClicked_quit()
    {
        Sound_Manager.instance.play_btn_click_sound();

        // Ends the application on device builds.
        Application.Quit();
        
        
    }

    //SHOW AND HIDE =================
    void mainMenu_show()
    {
        mainMenu_panel.SetActive(true);
        // Each return to the menu restores the menu state and refreshes the unlocked-level count.
        Game_Manager.gameStatus = Game_Status.menu;
        total_unlocked_txt.text = Game_Manager.unlockLevel.ToString();
    }

    void mainMenu_hide()
    {
        mainMenu_panel.SetActive(false);
    }

    public void checkIn_show()
    {
        checkIn_panel.SetActive(true);

        // Banner calls here and in most show methods are skipped until AdsReadyToShow is 1.
        if (PlayerPrefs.GetInt("AdsReadyToShow", 0) == 1) { AdsManager.Instance.ShowBannerAtTopLeft(); }
    }
    void checkIn_hide()
    {
        checkIn_panel.SetActive(false);
    }

    void setting_show()
    {
        setting_panel.SetActive(true);

        if (PlayerPrefs.GetInt("AdsReadyToShow", 0) == 1) { AdsManager.Instance.ShowBannerAtTopLeft(); AdsManager.Instance.ShowBannerAsNative_BR_Admob(); }
    }
    void setting_hide()
    {
        setting_panel.SetActive(false);
    }

    void purchase_dimond_show()
    {
        purchase_dimond_panel.SetActive(true);

        if (PlayerPrefs.GetInt("AdsReadyToShow", 0) == 1) { AdsManager.Instance.ShowBannerAtTopLeft(); }
    }
    void purchase_dimond_hide()
    {
        purchase_dimond_panel.SetActive(false);
    }

    void purchase_coin_show()
    {
        purchase_coin_panel.SetActive(true);

        if (PlayerPrefs.GetInt("AdsReadyToShow", 0) == 1) { AdsManager.Instance.ShowBannerAtTopLeft(); }
    }
    void purchase_coin_hide()
    {
        purchase_coin_panel.SetActive(false);
    }

    void achivement_show()
    {
        achivement_panel.SetActive(true);

        // Unlike most show methods, the banner call here is not gated on AdsReadyToShow.
        AdsManager.Instance.ShowBannerAtTopLeft();
    }
    void achivement_hide()
    {
        achivement_panel.SetActive(false);
    }

    public void burger_shop_show()
    {
        burger_shop_panel.SetActive(true);
        // Level buttons are re-tinted on every opening, so newly unlocked levels show at full
        // opacity.
        manage_levels_UI();

        // Starts the table damo chain (damo 20) while updateTable is 0 and the player has at least
        // 4 diamonds and 150 coins. Once updateTable is set, the fry pan chain (damo 23) starts
        // instead when the third machine's next upgrade is affordable.
        if (PlayerPrefs.GetInt("updateTable",0) == 0)
        {
            if(Game_Manager.instance.get_dimond() >= 4 && Game_Manager.instance.get_coin() >= 150)
            {
                Damo_Manager.instance.showDamo(20);
            }
        }
        else if(PlayerPrefs.GetInt("updateFryPan",0) == 0)
        {
            // Without the machine upgrade UI the method returns here, before the banner call.
            if (Matchine_UI_Upgrade.instance == null) return;
            if(Game_Manager.instance.get_dimond() >= Matchine_UI_Upgrade.instance.matchine_item[2].GetComponent<Matchine>().get_price_to_upgrade_Dimond() 
                && Game_Manager.instance.get_coin() >= Matchine_UI_Upgrade.instance.matchine_item[2].GetComponent<Matchine>().get_price_to_upgrade_Coin())
            {
                Damo_Manager.instance.showDamo(23);
            }
        }

        AdsManager.Instance.ShowBannerAtBottomLeft();
    }

    void manage_levels_UI()
    {
        for(int i = 0; i < Game_Manager.instance.get_level_parent().transform.childCount; i++)
        {
            // Levels below unlockLevel are opaque and the rest half transparent. With unlockLevel
            // 3, children 0 to 2 get alpha 1 and the others 0.5.
            if (i < Game_Manager.unlockLevel)
                Game_Manager.instance.get_level_parent().transform.GetChild(i).GetComponent<Image>().color = new Color(1, 1, 1, 1);
            else
                Game_Manager.instance.get_level_parent().transform.GetChild(i).GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);

        }
    }

    void burger_shop_hide()
    {
        burger_shop_panel.SetActive(false);
    }

    void gamePlay_show()
    {
        gamePlay_panel.SetActive(true);

        if (PlayerPrefs.GetInt("AdsReadyToShow", 0) == 1) { AdsManager.Instance.ShowBannerAtBottom(); }
    }

    public void gamePlay_hide()
    {
        gamePlay_panel.SetActive(false);
    }

    /// <summary>
    /// Public because replay, retry, restart and the menu-to-gameplay callback all bring it up by
    /// name one second after the level UI is rebuilt.
    /// </summary>
    public void target_show()
    {
        target_panel.SetActive(true);

        if (PlayerPrefs.GetInt("AdsReadyToShow", 0) == 1) { AdsManager.Instance.ShowBannerAtBottom(); }
    }
    void target_hide()
    {
        target_panel.SetActive(false);
    }

    /// <summary>
    /// Delay before ad calls in the pause, complete, fail and quit coroutines, in seconds.
    /// </summary>
    float adDelayTime = 0.25f; 
    void pause_show()
    {
        pause_panel.SetActive(true);
        // The pause state is set at once; the ad calls follow adDelayTime later.
        Game_Manager.gameStatus = Game_Status.pause;

        StartCoroutine(pauseAdDelay());
    }
    IEnumerator pauseAdDelay()
    {
        yield return new WaitForSeconds(adDelayTime);
        if (PlayerPrefs.GetInt("AdsReadyToShow", 0) == 1) { AdsManager.Instance.PauseAd_Unity_Heyzapp_admob_applovin_Startapp(); AdsManager.Instance.ShowBannerAtTopLeft(); AdsManager.Instance.ShowBannerAsNative_BR_Admob(); }
    }
    void pause_hide()
    {
        pause_panel.SetActive(false);
    }

    public void complete_show()
    {
        // Until rated, the rate-us prompt comes first, once per run; its buttons come back here.
        if (!ratUsonce && PlayerPrefs.GetInt("rateUsDone", 0) == 0)
        {
            ratUsonce = true;
            Game_Manager.gameStatus = Game_Status.complete;
            rateUs_show();
            return;
        }
        complete_panel.SetActive(true);
        gamePlay_hide();
        customers_hide();
        Game_Manager.gameStatus = Game_Status.complete;
        Sound_Manager.instance.stop_gamePlay_sound();
        Sound_Manager.instance.play_complete_sound();

        // Stars only go up: a replay that earns fewer stars keeps the stored count.
        if (Game_Manager.instance.get_level_parent().transform.GetChild(temp_selectedLevel - 1).GetComponent<Levels>().get_stars() < Playing_Level.instance.get_noOfStars())
        {
            (Game_Manager.instance.get_level_parent().transform.GetChild(temp_selectedLevel - 1).GetComponent<Levels>()).set_stars(Playing_Level.instance.get_noOfStars());
        }

        // Level properties are saved on every completion, even when no star count changed.
        Prefrences.instance.save_level_property();
        // Only finishing the highest unlocked level unlocks the next one and pays 2 diamonds;
        // replaying an older level does neither. Reaching unlock level 5 also unlocks the
        // attemperator machine.
        if (Game_Manager.unlockLevel == Game_Manager.currentLevel)
        {
            Game_Manager.unlockLevel++;
            Prefrences.instance.set_unlockLevel(Game_Manager.unlockLevel);
            Game_Manager.instance.add_dimond(2);

            if (Game_Manager.unlockLevel == 5) 
            {
                Game_Manager.instance.set_attemperator_matchine_unlocked();
            }
        }

        // The handle is replaced with a fresh enumerator each time; a star animation already
        // running is not stopped.
        if (myCompIenum != null) myCompIenum = null;
        myCompIenum = complete_stars();

        StartCoroutine(myCompIenum);
        StartCoroutine(completeAdDelay());
    }
    IEnumerator completeAdDelay()
    {
        yield return new WaitForSeconds(adDelayTime);
        // Ads in this block are skipped until AdsReadyToShow is 1, and the next line is what sets
        // it. So the first completed level shows none, and gated ads can run from then on.
        if(PlayerPrefs.GetInt("AdsReadyToShow", 0) == 1) { AdsManager.Instance.ShowBannerAtBottomLeft(); AdsManager.Instance.CompleteAd_Unity_Admob_Applovin_StartAppIntertitial(); }
        PlayerPrefs.SetInt("AdsReadyToShow", 1);
    }

    IEnumerator myCompIenum;
    /// <summary>
    /// Used by both complete_show and fail_show. It clears the first three star images on both
    /// panels, then reveals one every 0.5 seconds up to the star count. With 2 stars, star 1
    /// appears after 0.5 s and star 2 after 1 s.
    /// </summary>
    IEnumerator complete_stars()
    {

        //Disabling All Star
        for (int i = 0; i < 3; i++)
        {
            complete_panel.transform.GetChild(1).GetChild(0).GetChild(i).GetChild(0).gameObject.SetActive(false);
            fail_panel.transform.GetChild(0).GetChild(0).GetChild(i).GetChild(0).gameObject.SetActive(false);
        }

        //Enabling Star as You Get Star
        for (int i = 0; i < Playing_Level.instance.get_noOfStars(); i++)
        {

            yield return new WaitForSeconds(0.5f);
            if (i < Playing_Level.instance.get_noOfStars())
            {
                complete_panel.transform.GetChild(1).GetChild(0).GetChild(i).GetChild(0).gameObject.SetActive(true);
                fail_panel.transform.GetChild(0).GetChild(0).GetChild(i).GetChild(0).gameObject.SetActive(true);
            }
        }
        myCompIenum = null;
    }



    void complete_hide()
    {
        complete_panel.SetActive(false);


        // Clears the stars so the next complete panel starts empty.
        for (int i = 0; i < 3; i++)
        {
            complete_panel.transform.GetChild(1).GetChild(0).GetChild(i).GetChild(0).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Static, so the alternation carries across scene loads: the first failure shows no ad, the
    /// second does, and so on.
    /// </summary>
    static bool isAdShown = false;
    public void fail_show()
    {
        fail_panel.SetActive(true);
        Game_Manager.gameStatus = Game_Status.fail;
        Sound_Manager.instance.stop_gamePlay_sound();
        Sound_Manager.instance.play_fail_sound();

        // Plays the same star reveal that complete_show uses, so both panels show the earned
        // stars.
        StartCoroutine(complete_stars());

        if(isAdShown)
            StartCoroutine(failAdDelay());

        isAdShown = !isAdShown;
    }
    IEnumerator failAdDelay()
    {
        yield return new WaitForSeconds(adDelayTime);
        if (PlayerPrefs.GetInt("AdsReadyToShow", 0) == 1) { AdsManager.Instance.ShowBannerAtBottomLeft(); AdsManager.Instance.FailAd_Heyzapp_Admob_Unity_Applovin_Startapp(); }
    }

    void fail_hide()
    {
        fail_panel.SetActive(false);

        // Clears the fail panel's stars for the next showing.
        for (int i = 0; i < 3; i++)
        {
            fail_panel.transform.GetChild(0).GetChild(0).GetChild(i).GetChild(0).gameObject.SetActive(false);
        }
    }

    void loading_show()
    {
        loading_panel.SetActive(true);
    }
    void loading_hide()
    {
        loading_panel.SetActive(false);
    }

    public void kitchen_show()
    {
        kitchen.SetActive(true);
    }

    public void kitchen_hide()
    {
        kitchen.SetActive(false);
    }

    public void ingredient_unlock_panel_show()
    {
        ingredient_unlock_panel.SetActive(true);
    }
    public void ingredient_unlock_panel_hide()
    {
        ingredient_unlock_panel.SetActive(false);
    }

    public void set_ingredient_unlock(Sprite image, string name)
    {
        // The unlock panel's image sits at child 0, then child 1, then child 0, and its name label
        // is the first child of that image.
        ingredient_unlock_panel.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().sprite = image;
        ingredient_unlock_panel.transform.GetChild(0).GetChild(1).GetChild(0).GetChild(0).GetComponent<Text>().text = name;
    }

    public void quit_show()
    {
        quit_panel.SetActive(true);

        StartCoroutine(quitAdDelay());
    }
    IEnumerator quitAdDelay()
    {
        yield return new WaitForSeconds(adDelayTime);
        // After the delay, and only once ads are ready, the quit prompt gets a top-left banner, a
        // quit ad and a native-style banner.
        if (PlayerPrefs.GetInt("AdsReadyToShow", 0) == 1) { AdsManager.Instance.ShowBannerAtTopLeft(); AdsManager.Instance.QuitAd_HeyzApp_Admob();  AdsManager.Instance.ShowBannerAsNative_BR_Admob(); }
    }
    public void quit_hide()
    {
        quit_panel.SetActive(false);
    }

    public void rateUs_show()
    {
        rateUs_panel.SetActive(true);

        // Shown from complete_show in place of the complete panel; its three buttons all lead back
        // to complete_show.
        if (PlayerPrefs.GetInt("AdsReadyToShow", 0) == 1) { AdsManager.Instance.ShowBannerAtBottom(); }
    }

    public void rateUs_hide()
    {
        rateUs_panel.SetActive(false);
    }

    /// <summary>
    /// selected is 1-based, so selected 2 highlights arr[1]. The left side only swaps sprites. The
    /// right side also resizes each entry to the sizes cached in awake_late_call, so it must not
    /// run before that.
    /// </summary>
    void set_selected_BG(Image[] arr, int selected, bool isLeftSide)
    {
        if (isLeftSide)
        {
            for (int i = 0; i < arr.Length; i++)
            {
                if (i == selected - 1)
                {
                    arr[i].sprite = selected_img;
                }
                else
                {
                    arr[i].sprite = transparent_img;
                }
            }
        }
        else
        {
            for (int i = 0; i < arr.Length; i++)
            {
                if (i == selected - 1)
                {
                    arr[i].sprite = selected_img;
                    arr[i].gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(right_selected_transformX, right_selected_transformY);
                }
                else
                {
                    arr[i].sprite = button_img;
                    arr[i].gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(right_unSelected_transformX, right_unSelected_transformY);
                }
            }
        }

        
    }

    public void update_all_coin_txt()
    {
        // Every coin label shows the same balance, read from Game_Manager on each call.
        for(int i = 0; i < coin_all_txt.Length; i++)
        {
            coin_all_txt[i].text = Game_Manager.instance.get_coin().ToString();
        }
    }
    public void update_all_dimond_txt()
    {
        for (int i = 0; i < dimond_all_txt.Length; i++)
        {
            dimond_all_txt[i].text = Game_Manager.instance.get_dimond().ToString();
        }
    }

    public void update_all_xp_txt()
    {
        for(int i = 0; i < xp_slider_txt.Length; i++)
        {
            // Writes the XP value over a fixed maximum of 10.
            xp_slider_txt[i].text = Game_Manager.instance.get_xp() + " / 10";
        }
    }

    void enable_checkIn_Buttons()
    {
        GameObject days = checkIn_panel.transform.GetChild(0).gameObject;

        // Child 0 is skipped and child i stands for day i; only the current day's third child is
        // shown. With current day 4, child 4's button is on and children 1 to 3 and 5 upward are
        // off.
        for (int i = 1; i < days.transform.childCount; i++)
        {
            if (Game_Manager.instance.get_current_day() == i)
            {
                days.transform.GetChild(i).transform.GetChild(2).gameObject.SetActive(true);
            }
            else
            {
                days.transform.GetChild(i).transform.GetChild(2).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Only hides the customers; the machines and level UI are left as they are.
    /// </summary>
    public void restart_Level()
    {

        customers_hide();
    }

    public void set_xp_slider_values(int max, int curr)
    {
        for (int i = 0; i < xp_Slider.Length; i++)
        {
            xp_Slider[i].maxValue = max;
            // maxValue is set first, so Slider clamps the value into the new range before the
            // label reads it. For example, 3 done out of 12 shows "3 / 12".
            xp_Slider[i].value = curr;
            xp_slider_txt[i].text = xp_Slider[i].value + " / " + xp_Slider[i].maxValue;
        }
    }
    public void set_unlockLevel_txt_menu(int totalUnlockLevel)
    {
        unlockLevel_txt_menu.text = totalUnlockLevel + "";
    }

    public GameObject get_Customer_parent()
    {
        return customer_parent;
    }

    /// <summary>
    /// Only children tagged Customer are deactivated; any other children of the parent stay as they
    /// are.
    /// </summary>
    public void customers_hide()
    {
        for (int i = 0; i < customer_parent.transform.childCount; i++)
        {
            if(customer_parent.transform.GetChild(i).tag == "Customer")
                customer_parent.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Starts three independent count-up coroutines, so the three labels fill in parallel.
    /// </summary>
    public void set_Fail_Comp_UI(int noOfCustomer, int noOfTip, int noOfCoin)
    {
        set_customer_served_fail_comp(noOfCustomer);
        set_tip_earned_fail_comp(noOfTip);
        set_coin_earned_fail_comp(noOfCoin);
    }

    void set_customer_served_fail_comp(int noOfCustomer)
    {
        StartCoroutine(set_customer_served_fail_comp_Ienum(noOfCustomer));
    }
    /// <summary>
    /// The last step shows noOfCustomer itself, so the remainder is not lost. Example: 1234 shows
    /// 123, 246, ... 1107, then 1234 (10 steps). Below 500 it counts one by one, and 0 or a
    /// negative value leaves the label unchanged.
    /// </summary>
    IEnumerator set_customer_served_fail_comp_Ienum(int noOfCustomer)
    {
        int adding = noOfCustomer;
        int multiplying = 0;

        if (adding >= 1000)
        {
            adding = noOfCustomer / 10;
            multiplying = 10;
        }
        else if (adding >= 500)
        {
            adding = noOfCustomer / 5;
            multiplying = 5;
        }
        else { adding = 1; multiplying = noOfCustomer; }

        int totalDone = 0;
        for (int i = 0; i < multiplying; i++)
        {
            totalDone += adding;
            if (i == multiplying - 1) totalDone = noOfCustomer;

            for (int j = 0; j < customer_served.Length; j++) { customer_served[j].text = totalDone.ToString(); }
            // Each step yields, so with 300 customers the label takes at least 300 frames to
            // finish.
            yield return new WaitForSeconds(0.01f);
        }
    }

    void set_tip_earned_fail_comp(int noOfTip)
    {
        StartCoroutine(set_tip_earned_fail_comp_Ienum(noOfTip));
    }
    /// <summary>
    /// Counts the tip labels up in 10, 5 or 2 large steps, then single steps for the remainder. For
    /// example, 1234 shows 123 ten times up to 1230, then 1231 to 1234. Below 200 it counts one by
    /// one, and 0 or less shows nothing.
    /// </summary>
    IEnumerator set_tip_earned_fail_comp_Ienum(int noOfTip)
    {
        int adding = noOfTip;
        int multiplying = 0;
        int reminder = 0;

        if (adding >= 1000)
        {
            adding = noOfTip / 10;
            multiplying = 10;
            reminder = noOfTip % 10;
        }
        else if (adding >= 500)
        {
            adding = noOfTip / 5;
            multiplying = 5;
            reminder = noOfTip % 5;
        }
        else if (adding >= 200)
        {
            adding = noOfTip / 2;
            multiplying = 2;
            reminder = noOfTip % 2;
        }
        else { adding = 1; multiplying = noOfTip; }

        int totalDone = 0;
        for (int i = 0; i < multiplying; i++)
        {
            totalDone += adding;

            for (int j = 0; j < tip_earned.Length; j++)
            {
                tip_earned[j].text = totalDone.ToString();
                // The money sound plays once per label on each step, not once per step.
                Sound_Manager.instance.play_money_count_sound();
            }
            // A wait this short still ends the frame, so each step lasts at least one frame.
            yield return new WaitForSeconds(0.000001f);
        }

        for (int i = 0; i < reminder; i++)
        {
            totalDone++;

            for (int j = 0; j < tip_earned.Length; j++)
            {
                tip_earned[j].text = totalDone.ToString();
                
                Sound_Manager.instance.play_money_count_sound();
            }
            yield return new WaitForSeconds(0.000001f);
        }
    }

    void set_coin_earned_fail_comp(int noOfCoin)
    {
        StartCoroutine(set_coin_earned_fail_comp_Ienum(noOfCoin));
    }
    /// <summary>
    /// Counts the earned-coin label up and credits coins as it goes; the coins credited total the
    /// full amount. Example: 1234 gives 123 on each of 10 steps, which credits 1230 in a single
    /// call after the loop, then 4 single-coin steps credit 4 more.
    /// </summary>
    IEnumerator set_coin_earned_fail_comp_Ienum(int noOfCoin)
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
        else { adding = 1; multiplying = noOfCoin; }

        int totalDone = 0;
        for (int i = 0; i < multiplying; i++)
        {
            totalDone += adding;

            for (int j = 0; j < coin_earned.Length; j++) { coin_earned[j].text = totalDone.ToString(); }
            yield return new WaitForSeconds(0.000001f);
        }

        Game_Manager.instance.add_coin(totalDone);
        for (int i = 0; i < reminder; i++)
        {
            totalDone++;
            Game_Manager.instance.add_coin(1);
            for (int j = 0; j < coin_earned.Length; j++) { coin_earned[j].text = totalDone.ToString(); }

            yield return new WaitForSeconds(0.000001f);
        }
    }

    public bool isMenuRotateAble()
    {
        // True only when none of the six menu overlays is open; the main menu itself is not
        // checked.
        if (!checkIn_panel.activeSelf && !setting_panel.activeSelf && !burger_shop_panel.activeSelf
            && !purchase_coin_panel.activeSelf && !purchase_dimond_panel.activeSelf && !achivement_panel.activeSelf)
            return true;

        return false;
    }

    public void set_ingredient_cover_as_current_level()
    {
        int covers_to_delete = Game_Manager.instance.get_ingredient_conver_to_unlock();

        for (int i = 0; i < ingredient_convers.Length; i++)
        {
            // The first N covers are hidden and the rest shown. With N of 2 and five covers,
            // covers 0 and 1 are hidden and 2 to 4 shown.
            if (covers_to_delete > i) ingredient_convers[i].SetActive(false);
            else ingredient_convers[i].SetActive(true);
        }
    }

    //AdMob Rewarded Video....

    public void rewardedClickedDimond(int index)
    {
        // true marks a diamond row and false a coin row; index picks the row in each set of
        // arrays.
        AdsManager.Instance.RewardedVideoShow_unity_Admob(true, index);
    }

    public void rewardedClickedCoin(int index)
    {
        AdsManager.Instance.RewardedVideoShow_unity_Admob(false, index);
    }

    public void rewardedBtnClicked_Dimond(int index)
    {
        // Each row shows how many videos are left as a two-or-more-digit number, and a watch
        // lowers it by one, for example 03 to 02. At 01 the reward is paid instead and the count
        // resets to the row's maximum, so a maximum of 5 shows as 05.
        int tempWatchVideo = int.Parse(rewardedNoOfVideoWatch_Dimond[index].text);
        if (tempWatchVideo == 1)
        {
           
            // The amount is read from the reward label with its first character skipped, so the
            // label must be one leading character followed by digits.
            int tempDimond = int.Parse(rewardedNoOf_Dimond[index].text.Substring(1, rewardedNoOf_Dimond[index].text.Length -1));
            Game_Manager.instance.add_dimond_withoutSound(tempDimond);
            if (rewardedMaxVideos_Dimond[index] < 10)
            {
                rewardedNoOfVideoWatch_Dimond[index].text = "0" + rewardedMaxVideos_Dimond[index].ToString();
            }
            else
            {
                rewardedNoOfVideoWatch_Dimond[index].text = rewardedMaxVideos_Dimond[index].ToString();
            }
        }
        else
        {
            tempWatchVideo = tempWatchVideo - 1;
            if (tempWatchVideo < 10)
            {
                rewardedNoOfVideoWatch_Dimond[index].text = "0" + tempWatchVideo.ToString();
            }
            else
            {
                rewardedNoOfVideoWatch_Dimond[index].text = tempWatchVideo.ToString();
            }
        }

        // The count now on screen is saved: the reset maximum on the reward branch.
        PlayerPrefs.SetInt(("Dimond_" + index), int.Parse(rewardedNoOfVideoWatch_Dimond[index].text));
    }

    public void rewardedBtnClicked_Coin(int index)
    {
        
        // Same countdown as the diamond rows: a watch lowers the count, and at 01 the coins are
        // paid and the count resets to rewardedMaxVideosCoin.
        int tempWatchVideo = int.Parse(rewardedNoOfVideoWatch_Coin[index].text);
        if (tempWatchVideo == 1)
        {
            int tempCoin = int.Parse(rewardedNoOf_Coin[index].text.Substring(1, rewardedNoOf_Coin[index].text.Length - 1));
            Game_Manager.instance.add_coin_withoutSound(tempCoin);
            if (rewardedMaxVideosCoin[index] < 10)
            {
                rewardedNoOfVideoWatch_Coin[index].text = "0" + rewardedMaxVideosCoin[index].ToString();
            }
            else
            {
                rewardedNoOfVideoWatch_Coin[index].text = rewardedMaxVideosCoin[index].ToString();
            }
        }
        else
        {
            tempWatchVideo = tempWatchVideo - 1;
            if (tempWatchVideo < 10)
            {
                rewardedNoOfVideoWatch_Coin[index].text = "0" + tempWatchVideo.ToString();
            }
            else
            {
                rewardedNoOfVideoWatch_Coin[index].text = tempWatchVideo.ToString();
            }
        }

        // Saved under "Coin_" plus the row index, using the count now shown.
        PlayerPrefs.SetInt(("Coin_" + index), int.Parse(rewardedNoOfVideoWatch_Coin[index].text));
    }
    public void rateUsBtnclicked()
    {
        // Opens this app's store page, built from Application.identifier.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);


        // Setting rateUsDone stops complete_show from offering the prompt again.
        PlayerPrefs.SetInt("rateUsDone", 1);
    }
    public void shareBtnClicked()
    {
        string shareUrl = "https://play.google.com/store/apps/details?id=" + Application.identifier;

        // Android only: builds an ACTION_SEND intent carrying the store link as plain text and
        // starts it from Unity's current activity.
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");

        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareUrl);

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
        
    }

    public void privacyPolicyBtnClicked()
    {
        Application.OpenURL("https://privacy-policy.example");
    }

    public void attemperatorDamoCall()
    {
        // Shows damo 26 and turns off the attemperator's damo collider through Damo_Manager.
        Damo_Manager.instance.showDamo(26);
        Damo_Manager.instance.disableAttemperatorDamoCollider();
    }

    public void crossBtnclicked_rateUs()
    {
        // Both dismiss buttons return to complete_show. ratUsonce is already true there, so it now
        // shows the complete panel.
        rateUs_hide();
        complete_show();
    }
    public void laterBtnClicked_rateUs()
    {
        rateUs_hide();
        complete_show();
    }
    public void nowBtnClicked_rateUs()
    {
        rateUs_hide();
        // Rating opens the store first, and the complete panel appears 0.8 seconds later.
        rateUsBtnclicked();
        StartCoroutine(rateUsToComplete());
    }

    IEnumerator rateUsToComplete()
    {
        yield return new WaitForSeconds(0.8f);
        complete_show();
    }

    //PROMO_APP

    public void gameInstallLink(string link)
    {
        // Opens whatever link the button passes in.
        Application.OpenURL(link);
    }
}
