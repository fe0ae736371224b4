/*
 * Each test resets PlayerPrefs to a known start through the base class, then drives one feature
 * the way a player would: it presses named UI handlers, taps and drags scene objects, and advances
 * game time with host.wait or wait_until. It then checks the shown texts, the visible objects, the
 * saved PlayerPrefs and the records the engine logs. Waits are in game seconds, so the cooking,
 * filling and timer checks rest on exact durations. Where a test calls start or host.start a
 * second time, it checks what a fresh start reads back from the saved values.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One short test for each job in shared/jobs.md, numbered as there.</summary>
public class Jobs_Test : Game_Test
{
    [Fact]
    public void Job01_start_up_fills_the_loading_bar_and_loads_the_game_scene()
    {
        start();
        // The filtered records must be exactly two scene loads, in this order: scene 0 and then
        // scene 1. A third load, or the two in the other order, fails the comparison.
        Assert.Equal(new[] { "scene 0 loaded", "scene 1 loaded" }, Engine.records.Where(r => r.StartsWith("scene")));
        Assert.True(shown("mainMenu_panel"));
        Assert.NotNull(AdsManager.Instance);
    }

    [Fact]
    public void Job02_saved_progress_is_read_and_missing_values_are_written()
    {
        // Seeds values before start: 3 stars for level index 0, level 2 for ingredient index 3,
        // two active machines at index 0, achievement 1 done, and one video watched on Dimond_1.
        // The asserts that follow check two things. The seeded values must be read back into the
        // game and the UI. Keys that were never seeded must be written with defaults at start,
        // e.g. ing_unitPrice0 becomes 5, mat_prepairTime2 becomes 6 and Dimond_2 becomes 3.
        start(coins: 123, dimonds: 7, unlocked: 4, prefs: set =>
        {
            set("level_star0", 3);
            set("ing_current_level3", 2);
            set("mat_activatedTotal0", 2);
            set("achivement_1", 1);
            set("Dimond_1", 1);
        });
        Assert.Equal("123", component<Text>("coin_txt").text);
        Assert.Equal("7", component<Text>("dimond_txt").text);
        Assert.Equal(3, game.get_level_parent().transform.GetChild(0).GetComponent<Levels>().get_stars());
        Assert.Equal(2, game.get_all_ingredient()[3].GetComponent<Items>().get_current_level());
        // The value seeded as mat_activatedTotal0 comes back through get_cola_matchine_unlocked,
        // so machine index 0 is the cola machine.
        Assert.Equal(2, game.get_cola_matchine_unlocked());
        Assert.Equal(1, game.get_achivements_done());
        Assert.Equal("1", UI_Manager.instance.rewardedNoOfVideoWatch_Dimond[1].text);
        Assert.Equal(5, PlayerPrefs.GetInt("ing_unitPrice0"));
        Assert.Equal(6, PlayerPrefs.GetInt("mat_prepairTime2"));
        // The default of -1 lets this assert tell a written 0 apart from a key that is missing.
        Assert.Equal(0, PlayerPrefs.GetInt("achivement_2", -1));
        Assert.Equal(3, PlayerPrefs.GetInt("Dimond_2"));
    }

    [Fact]
    public void Job03_main_menu_shows_texts_lights_stars_and_tilts_on_a_swipe()
    {
        // Three unlocked levels must show in both unlock texts. One seeded achievement puts the XP
        // slider at 1 of a maximum of 7.
        start(coins: 40, unlocked: 3, prefs: set => set("achivement_2", 1));
        Assert.Equal("40", component<Text>("coin_txt").text);
        Assert.Equal("3", component<Text>("unlockLevel_txt").text);
        Assert.Equal("3", component<Text>("total_unlocked_txt").text);
        Assert.Equal(1, component<Slider>("xp_slider").value);
        Assert.Equal(7, component<Slider>("xp_slider").maxValue);
        host.wait(4);
        // After four seconds, exactly 6 of the 8 shining stars must be on screen.
        Assert.Equal(6, Enumerable.Range(1, 8).Count(i => shown("shining_star_" + i)));
        host.drag("building", "backBuilding");
        // The drag onto the back building must leave a non-zero z rotation, that is, a tilt. The
        // rules test below checks that the same drag does nothing while a pop-up or the tutorial
        // is open.
        Assert.NotEqual(Quaternion.identity.z, find("building").transform.rotation.z);
    }

    [Fact]
    public void Job04_daily_check_in_opens_on_a_new_day_and_pays_that_day()
    {
        // Sets lastMonth to the month before the current one, with January wrapping to 12, so the
        // saved date falls in another month and the check-in opens. currentDay stays at 0, so only
        // day 1's claim button is shown.
        start(prefs: set => set("lastMonth", DateTime.Now.Month == 1 ? 12 : DateTime.Now.Month - 1));
        Assert.True(shown("checkIn_panel"));
        Assert.True(shown("day_1/claim_btn"));
        Assert.False(shown("day_2/claim_btn"));
        press("UI_Manager.ClaimBtnClicked_checkIn", 1);
        host.wait(3);
        // Day 1 pays 100 coins, and the amount must reach both the in-memory total and the saved
        // Coin.
        Assert.Equal(100, game.get_coin());
        Assert.Equal(100, PlayerPrefs.GetInt("Coin"));
        Assert.False(shown("checkIn_panel"));
    }

    [Fact]
    public void Job05_settings_mute_and_volume_are_saved_and_restored_on_menu_and_pause()
    {
        start();
        press("UI_Manager.settingBtnClicked_mainMenu");
        // The sound button mutes sound only, which saves is_sound as 1. The slider saves
        // music_Vol. host.start then restarts without clearing prefs, and both values must come
        // back into the audio sources and into the pause page's own slider and sound button.
        press("Sound_Manager.sound_btn_clicked");
        host.set("setting_box/music_slider", 0.25f);
        Assert.True(shown("setting_box/sound_btn/muted"));
        Assert.Equal(1, PlayerPrefs.GetInt("is_sound"));
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("music_Vol"));
        host.start();
        Sound_Manager sound = Sound_Manager.instance;
        Assert.True(sound.sound_audioSource.mute);
        Assert.False(sound.music_audioSource.mute);
        Assert.Equal(0.25f, sound.music_audioSource.volume);
        Assert.Equal(0.25f, sound.musicSlider_pause.value);
        Assert.True(sound.sound_btn_pause.transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void Job06_play_opens_the_door_then_the_shop_whose_tabs_switch_pages()
    {
        start(unlocked: 2);
        press("UI_Manager.playBtnClicked_mainMenu", "door");
        // Right after the press the shop is not yet shown. It appears only once the 1.2 s door
        // opening has run.
        Assert.False(shown("burger_shop_panel"));
        host.wait(1.2f);
        Assert.True(shown("levels_page"));
        // With 2 levels unlocked, level 2 is drawn fully opaque and the locked level 3 at half
        // alpha.
        Assert.Equal(1, component<Image>("level_2").color.a);
        Assert.Equal(0.5f, component<Image>("level_3").color.a);
        press("UI_Manager.matchineBtnClicked_burgerShop");
        Assert.True(shown("matchine_page"));
        Assert.False(shown("levels_page"));
        Assert.Equal("selected", component<Image>("matchine_tab").sprite.name);
    }

    [Fact]
    public void Job07_an_unlocked_level_loads_the_kitchen_hud_and_target_page()
    {
        start(unlocked: 2);
        // Level 3 is above the 2 unlocked levels, so selecting it must leave the main menu in
        // place.
        press("UI_Manager.levelSelected_burgerShop", 3);
        Assert.True(shown("mainMenu_panel"));
        enter_level(2);
        Assert.True(shown("kitchen"));
        Assert.True(shown("target_panel"));
        // Level 2's target page asks for 24 coins from 4 customers in 01:40. cover_1 is still over
        // an ingredient at this level.
        Assert.Equal("Level : 02", component<Text>("target_heading").text);
        Assert.Equal("24", component<Text>("target_txt").text);
        Assert.Equal("4", component<Text>("remain_customer_txt").text);
        Assert.Equal("2", component<Text>("level_txt").text);
        Assert.Equal("01:40", component<Text>("timer_txt").text);
        Assert.True(shown("cover_1"));
    }

    [Fact]
    public void Job08_the_target_page_button_starts_the_level()
    {
        start();
        start_level(1);
        Assert.Equal(Game_Status.playing, Game_Manager.gameStatus);
        Assert.False(shown("target_panel"));
        host.wait(2);
        // Level 1 starts at 90 s (01:30 in the restart test). After 2 s of play the timer must
        // read between 87 and 88.1, which leaves room for frame rounding.
        Assert.InRange(level.get_timer(), 87, 88.1f);
        Assert.True(shown("customer_2"));
    }

    [Fact]
    public void Job09_customers_come_order_lose_patience_and_leave()
    {
        start();
        start_level(1);
        Activated_Customer_Manager customer = customer_at_counter();
        // Level 1 orders only ids 1 and 27. serve answers id 1 with a cola and any other id with a
        // patty burger.
        Assert.Contains(customer.order_ID_1, new[] { 1, 27 });
        Assert.True(shown(customer.name + "/order_bg"));
        // 13 s unserved turns the mouth to face_2 and logs a BoringSounds record. The customer
        // then leaves on its own within 60 s.
        host.wait(13);
        Assert.Equal("face_2", customer.mouth.sprite.name);
        Assert.Contains(Engine.records, r => r.Contains("BoringSounds"));
        wait_until(() => !customer.gameObject.activeSelf, 60);
        // After that customer leaves, get_customer_served reads 2 and exactly one character is
        // still active.
        Assert.Equal(2, level.get_customer_served());
        Assert.Equal(1, game.get_all_characters().Count(c => c.activeSelf));
    }

    [Fact]
    public void Job10_a_patty_cooks_green_then_red_then_burns()
    {
        start();
        start_level(1);
        host.tap("Burger");
        Assert.True(shown("Burger_1"));
        host.tap("Petty");
        Assert.True(shown("oven_1_bar"));
        Slider_Oven_Manager pan = component<Slider_Oven_Manager>("oven_1");
        // With the default fry pan time the patty is still green at 6 s and past green at 7 s,
        // when it shows the cooked sprite. Seven seconds after that it has turned black, which is
        // the burnt state.
        host.wait(6);
        Assert.True(pan.isGreen);
        host.wait(1);
        Assert.False(pan.isGreen);
        Assert.Equal("petty_cooked", component<SpriteRenderer>("oven_1_obj/petty").sprite.name);
        host.wait(7);
        Assert.Equal(Color.black, component<SpriteRenderer>("oven_1_obj/petty").color);
        // A chicken cooked while the warmer tutorial holds food (left before its end) turns cooked too.
        start(unlocked: 4, prefs: set => set("attemperatorBoolean", 1));
        start_level(1);
        host.tap("Chiken");
        wait_until(() => !component<Slider_Oven_Manager>("oven_1").isGreen);
        host.frame();
        Assert.Equal("chiken_cooked", component<SpriteRenderer>("oven_1_obj/chiken").sprite.name);
        Assert.Contains("sound ready_petty_chiken_drink_sound", Engine.records);
    }

    [Fact]
    public void Job11_a_burger_is_built_from_a_cooked_patty_and_toppings()
    {
        // Unlocks 12 levels so that the cheese and tomato drags land on the burger.
        start(unlocked: 12);
        start_level(1);
        make_petty_burger();
        host.drag("Chees", "Burger_1");
        host.drag("Tomatto", "Burger_1");
        burger_ingredients_manager burger = component<burger_ingredients_manager>("Burger_1");
        Assert.True(shown("Burger_1/3_petty"));
        Assert.True(shown("Burger_1/4_chees"));
        // Patty, cheese and tomato must give the id of petty_tomatto_cheez as the burger's value
        // index and a price of 20. The patty must also be gone from the pan.
        Assert.Equal(Order_Manager.instance.get_Order_ID(Order_Type.petty_tomatto_cheez), burger.burger_value_index);
        Assert.Equal(20, burger.burger_price);
        Assert.False(shown("oven_1_obj/petty"));
    }

    [Fact]
    public void Job12_a_cup_fills_over_the_machine_prepare_time_and_then_can_be_dragged()
    {
        start();
        start_level(1);
        Cold_Drink_Manager cup = component<Cold_Drink_Manager>("cola_1/Cup");
        // At 6 s the cup is not ready yet, so dragging it to the bin plays no dustbin sound. At
        // 7.2 s it is ready and can be thrown away, and 0.1 s later it is empty again.
        host.wait(6);
        host.drag("cola_1/Cup", "Dustbin");
        Assert.DoesNotContain("sound dustbin_sound", Engine.records);
        host.wait(1.2f);
        Assert.True(cup.isDrinkReady);
        host.drag("cola_1/Cup", "Dustbin");
        Assert.Contains("sound dustbin_sound", Engine.records);
        host.wait(0.1f);
        Assert.False(cup.isDrinkReady);
    }

    [Fact]
    public void Job13_serving_a_customer_ticks_the_order_and_bills_it()
    {
        start();
        start_level(1);
        Activated_Customer_Manager customer = customer_at_counter();
        // The expected bill is 5 per cola (id 1) and 10 per burger, summed over one or two orders.
        // For example, a cola and a burger give 15.
        int bill = (customer.order_ID_1 == 1 ? 5 : 10) + (customer.total_NoOfOrder == 2 ? (customer.order_ID_2 == 1 ? 5 : 10) : 0);
        serve(customer);
        Assert.True(customer.is_order_1_done);
        Assert.True(customer.tick_1.activeSelf);
        Assert.Equal(bill, customer.totalCoins);
        // The burger and drink counters together must grow by exactly the number of orders served.
        Assert.Equal(customer.total_NoOfOrder, Achivement_Manager.instance.get_noOfBurgerSold() + Achivement_Manager.instance.get_noOfDrinkSold());
    }

    [Fact]
    public void Job14_an_item_dropped_on_the_bin_is_thrown_away_and_its_slot_freed()
    {
        start();
        start_level(1);
        host.tap("Burger");
        host.drag("Burger_1", "Dustbin");
        Assert.False(shown("Burger_1"));
        // Binning Burger_1 puts tray slot 0 back to 0, so the next tap reuses Burger_1 and not a
        // later slot.
        Assert.Equal(0, component<Tray_Manager>("tray").tray_available_pos[0]);
        host.tap("Burger");
        Assert.True(shown("Burger_1"));
    }

    [Fact]
    public void Job15_a_cooked_patty_waits_in_the_warmer_and_goes_onto_a_burger_later()
    {
        // Seeds machine index 3 as one active machine at level 1. The level 5 rules test shows
        // that index 3 is the warmer.
        start(prefs: set => { set("mat_activatedTotal3", 1); set("mat_current_level3", 1); });
        start_level(1);
        host.tap("Petty");
        wait_until(() => !component<Slider_Oven_Manager>("oven_1").isGreen);
        host.drag("oven_1_obj/petty", "attemperator_1_centre");
        Assert.True(shown("attemperator_1_centre/petty"));
        // Moving the patty into the warmer sets pan slot 0 back to 0. Taking it out onto the
        // burger then leaves the warmer available again.
        Assert.Equal(0, component<Oven_Manager>("oven").oven_available_pos[0]);
        host.tap("Burger");
        host.drag("attemperator_1_centre/petty", "Burger_1");
        Assert.True(shown("Burger_1/3_petty"));
        Assert.False(shown("attemperator_1_centre/petty"));
        Assert.True(Attemperator_Manager.instance.is_attemperator_available());
    }

    [Fact]
    public void Job16_a_served_customer_leaves_a_coin_whose_tap_pays_the_level()
    {
        start();
        start_level(1);
        Activated_Customer_Manager customer = customer_at_counter();
        serve(customer);
        // The coin object appears only after the customer is served, and its coin count equals the
        // bill. Tapping it moves coins and tips into the level totals. For level 1, stars follow
        // the coin total: above 10 gives 1, above 14 gives 2, above 17 gives 3. For example, 15
        // coins earn 2 stars.
        wait_until(() => shown(customer.coinTipObj.name + "/coin"));
        coinTip coin = customer.coinTipObj.transform.GetChild(0).GetComponent<coinTip>();
        Assert.Equal(customer.totalCoins, coin.noOfCoin);
        host.tap(customer.coinTipObj.name + "/coin");
        host.wait(1);
        Assert.Equal(coin.noOfCoin, level.get_noOfCoins());
        Assert.Equal(coin.noOfTip, level.get_noOfTips());
        Assert.Equal(coin.noOfCoin > 17 ? 3 : coin.noOfCoin > 14 ? 2 : coin.noOfCoin > 10 ? 1 : 0, level.get_noOfStars());
    }

    [Fact]
    public void Job17_serving_every_customer_completes_the_level()
    {
        // rateUsDone set to 1 skips the rate prompt, so the complete page follows the level's end
        // directly.
        start(dimonds: 1, prefs: set => set("rateUsDone", 1));
        play_level_1_to_its_end();
        host.wait(3);
        Assert.True(shown("complete_panel"));
        Assert.Equal(2, Game_Manager.unlockLevel);
        Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
        // Completing level 1 for the first time raises the 1 seeded diamond to 3, unlocks level 2
        // in memory and in prefs, and saves at least 2 stars. The level's coins go to the game
        // total, which started at 0, so the two must be equal.
        Assert.Equal(3, game.get_dimond());
        Assert.True(PlayerPrefs.GetInt("level_star0") >= 2);
        Assert.Equal(level.get_noOfCoins(), game.get_coin());
        Assert.Equal(level.get_noOfCoins().ToString(), component<Text>("complete_box/coin_earned").text);
        Assert.True(shown("complete_box/stars/star_2/on"));
        host.wait(12);
        // Twelve seconds after completion, deco_front holds 100 children.
        Assert.Equal(100, find("deco_front").transform.childCount);
    }

    [Fact]
    public void Job18_pause_continue_restart_and_home()
    {
        start();
        start_level(1);
        press("UI_Manager.pauseBtnClicked_gamePlay");
        Assert.Equal(Game_Status.pause, Game_Manager.gameStatus);
        press("UI_Manager.continueBtnClicked_pause");
        Assert.Equal(Game_Status.playing, Game_Manager.gameStatus);
        Assert.False(shown("pause_panel"));
        host.wait(3);
        press("UI_Manager.pauseBtnClicked_gamePlay");
        // A restart from pause returns to the target page with the timer back at 01:30 and no
        // character active. Home then unloads the kitchen and sets the status to menu.
        press("UI_Manager.restartBtnClicked_pause");
        host.wait(1);
        Assert.True(shown("target_panel"));
        Assert.Equal("01:30", component<Text>("timer_txt").text);
        Assert.DoesNotContain(game.get_all_characters(), c => c.activeSelf);
        press("UI_Manager.playBtnClicked_target");
        press("UI_Manager.pauseBtnClicked_gamePlay");
        press("UI_Manager.homeBtnClicked_pause");
        host.wait(0.5f);
        Assert.True(shown("mainMenu_panel"));
        Assert.False(shown("kitchen"));
        Assert.Equal(Game_Status.menu, Game_Manager.gameStatus);
    }

    [Fact]
    public void Job19_an_ingredient_is_selected_and_upgraded_for_coins_and_diamonds()
    {
        start(coins: 500, dimonds: 10);
        open_shop();
        press("UI_Manager.ingredientBtnClicked_burgerShop");
        // Ingredient button 2 selects the Petty, which is stored at ingredient index 1. One
        // upgrade costs 100 coins and 2 diamonds (500 to 400, 10 to 8) and raises it to level 2.
        // The page then shows "7 + 2" as the unit price and 200 as the next coin cost, and
        // ing_dimond1 is saved as 4.
        press("UI_Manager.ingredientSelected", 2);
        Assert.Equal("Petty", component<Text>("ingredient_page/name_txt").text);
        press("UI_Manager.ingredientUpgradeBtnClicked");
        Items petty = game.get_all_ingredient()[1].GetComponent<Items>();
        Assert.Equal(400, game.get_coin());
        Assert.Equal(8, game.get_dimond());
        Assert.Equal(2, petty.get_current_level());
        Assert.Equal("7 + 2", component<Text>("ingredient_page/unit_price_txt").text);
        Assert.Equal("200", component<Text>("ingredient_page/coin_required_txt").text);
        Assert.Equal(4, PlayerPrefs.GetInt("ing_dimond1"));
        Assert.Equal("fill_level", find("ingredient_2/pips").transform.GetChild(1).GetComponent<Image>().sprite.name);
        // Restarts without clearing prefs, to prove the spent coins and diamonds were saved.
        host.start();
        Assert.Equal(400, game.get_coin());
        Assert.Equal(8, game.get_dimond());
    }

    [Fact]
    public void Job20_a_machine_is_selected_and_upgraded()
    {
        start(coins: 500, dimonds: 10);
        open_shop();
        press("UI_Manager.matchineBtnClicked_burgerShop");
        // Machine button 3 is the FryingPan, whose keys use index 2. Its upgrade costs 150 coins
        // (500 to 350), makes three pans active and cuts the prepare time from the default 6 to 5.
        // spendDimond must equal however many diamonds the upgrade took.
        press("UI_Manager.matchineSelected", 3);
        Assert.Equal("FryingPan", component<Text>("matchine_page/name_txt").text);
        press("UI_Manager.matchineUpgradeBtnClicked");
        Assert.Equal(3, game.get_fryPan_matchine_unlocked());
        Assert.Equal(5, game.get_fryPan_matchine_prepair_time());
        Assert.Equal("3 + 1", component<Text>("number_txt").text);
        Assert.Equal(350, game.get_coin());
        Assert.Equal(3, PlayerPrefs.GetInt("mat_activatedTotal2"));
        Assert.Equal(150, PlayerPrefs.GetInt("spendCoins"));
        Assert.Equal(10 - game.get_dimond(), PlayerPrefs.GetInt("spendDimond"));
    }

    [Fact]
    public void Job21_only_the_first_extra_can_be_selected()
    {
        start();
        open_shop();
        press("UI_Manager.extraBtnClicked_burgerShop");
        press("UI_Manager.extraSelected", 1);
        Assert.Equal("selected", component<Image>("extra_1").sprite.name);
        press("UI_Manager.extraSelected", 2);
        // Selecting locked extra 2 enables the animator inside the extras page and leaves extra 2
        // with the plain button sprite, so extra 1 stays selected.
        Assert.True(find("extra_page").transform.GetChild(1).GetChild(2).GetComponent<Animator>().enabled);
        Assert.Equal("button", component<Image>("extra_2").sprite.name);
    }

    [Fact]
    public void Job22_upgrades_and_spending_are_counted_and_a_reached_achievement_is_claimed()
    {
        start(coins: 500, dimonds: 10);
        open_shop();
        press("UI_Manager.ingredientBtnClicked_burgerShop");
        press("UI_Manager.ingredientSelected", 1);
        // One ingredient upgrade adds 1 to upgradeIngredient and records 100 coins and 2 diamonds
        // as spent. After that, claiming achievement 3 finishes it, saves it as 1 and adds 1 XP,
        // shown as "1 / 7".
        press("UI_Manager.ingredientUpgradeBtnClicked");
        Assert.Equal(1, PlayerPrefs.GetInt("upgradeIngredient"));
        Assert.Equal(100, PlayerPrefs.GetInt("spendCoins"));
        Assert.Equal(2, PlayerPrefs.GetInt("spendDimond"));
        press("UI_Manager.crossBtnClicked_burgerShop");
        press("UI_Manager.achivementBtnClicked_mainMenu");
        press("UI_Manager.claimBtnClicked_achivement", 3);
        Assert.True(component<Achivement>("achivement_3").get_isFinished());
        Assert.Equal(1, PlayerPrefs.GetInt("achivement_3"));
        Assert.Equal(1, game.get_xp());
        Assert.Equal("1 / 7", component<Text>("xp_slider_txt").text);
    }

    [Fact]
    public void Job23_a_menu_reward_button_counts_videos_down_and_pays_at_the_last()
    {
        start(dimonds: 1);
        press("UI_Manager.inAppDimondBtnClicked_mainMenu");
        // The first watch on diamond button 1 saves 1 in Dimond_1 and shows it as two digits. The
        // second watch pays 5 diamonds (1 to 6), and the counter reads 02.
        press("UI_Manager.rewardedClickedDimond", 1);
        Assert.Equal("01", UI_Manager.instance.rewardedNoOfVideoWatch_Dimond[1].text);
        Assert.Equal(1, PlayerPrefs.GetInt("Dimond_1"));
        press("UI_Manager.rewardedClickedDimond", 1);
        host.wait(0.5f);
        Assert.Equal(6, game.get_dimond());
        Assert.Equal("02", UI_Manager.instance.rewardedNoOfVideoWatch_Dimond[1].text);
        Assert.Equal(2, PlayerPrefs.GetInt("Dimond_1"));
        Assert.Contains("ad shown: rewarded_video", Engine.records);
    }

    [Fact]
    public void Job24_the_reward_video_on_the_fail_page_gives_two_diamonds()
    {
        start();
        start_level(1);
        // Level 1 left unserved runs out within 150 s and shows the fail page. Its video then adds
        // 2 diamonds to both the game total and the saved Dimond.
        wait_until(() => shown("fail_panel"), 150);
        press("UI_Manager.rewardedBtnClicked_fail");
        host.wait(0.5f);
        Assert.Equal(2, game.get_dimond());
        Assert.Equal(2, PlayerPrefs.GetInt("Dimond"));
    }

    [Fact]
    public void Job25_the_tutorial_runs_step_by_step_and_its_end_starts_the_customers()
    {
        start(tutorial: true);
        // Replays the recorded session commands, skipping blank lines and lines that start with #.
        // It stops before the set_isDamo_end line, so the end step can be pressed and checked on
        // its own. At that point damo_19 is shown and the level holds 15 coins.
        foreach (string line in System.IO.File.ReadAllLines("session.txt").TakeWhile(l => !l.StartsWith("Damo_Manager.set_isDamo_end")))
            if (line != "" && !line.StartsWith("#")) host.command(line);
        Assert.True(shown("damo_19"));
        Assert.Equal(15, level.get_noOfCoins());
        // The end step must clear isDamo both in memory and in prefs, and customers must start
        // arriving 1.5 s later.
        press("Damo_Manager.set_isDamo_end");
        Assert.False(Damo_Manager.isDamo);
        Assert.Equal(0, PlayerPrefs.GetInt("isDamo"));
        host.wait(1.5f);
        Assert.True(shown("customer_2"));
    }

    [Fact]
    public void Job26_the_back_key_opens_and_closes_the_quit_prompt_and_yes_quits()
    {
        start();
        // The back key handler toggles the quit prompt, and no closes it. yes is pressed with the
        // prompt hidden and still sets quit_requested.
        press("UI_Manager.Quit");
        Assert.True(shown("quit_panel"));
        press("UI_Manager.Quit");
        Assert.False(shown("quit_panel"));
        press("UI_Manager.Quit");
        press("UI_Manager.noBtnClicked_quit");
        Assert.False(shown("quit_panel"));
        press("UI_Manager.yesBtnClicked_quit");
        Assert.True(Application.quit_requested);
    }

    [Fact]
    public void Job27_rate_us_comes_before_the_complete_page_and_the_links_open()
    {
        start();
        play_level_1_to_its_end();
        // Without rateUsDone, level 1's end shows the rate prompt and holds back the complete
        // page. "Now" saves rateUsDone as 1 and shows the complete page 1 s later.
        Assert.True(shown("rateUs_panel"));
        Assert.False(shown("complete_panel"));
        press("UI_Manager.nowBtnClicked_rateUs");
        host.wait(1);
        Assert.True(shown("complete_panel"));
        Assert.Equal(1, PlayerPrefs.GetInt("rateUsDone"));
        press("UI_Manager.shareBtnClicked");
        press("UI_Manager.privacyPolicyBtnClicked");
        press("UI_Manager.gameInstallLink", "https://promo.example");
        // Each of the three link buttons logs one url record. One of them also starts an activity
        // through the Android player activity.
        Assert.Equal(3, Engine.records.Count(r => r.StartsWith("url")));
        Assert.Contains("android com.unity3d.player.UnityPlayer.currentActivity.startActivity", Engine.records);
    }

    [Fact]
    public void Job28_purchase_panels_open_from_the_menu_and_close()
    {
        start();
        press("UI_Manager.inAppCoinBtnClicked_mainMenu");
        Assert.True(shown("purchase_coin_panel"));
        press("UI_Manager.crossBtnClicked_purchaseCoin");
        Assert.False(shown("purchase_coin_panel"));
        press("UI_Manager.inAppDimondBtnClicked_mainMenu");
        press("UI_Manager.crossBtnClicked_purchaseDimond");
        Assert.False(shown("purchase_dimond_panel"));
    }

    [Fact]
    public void Job29_after_the_first_completed_level_the_pause_page_shows_its_ads()
    {
        // Seeds AdsReadyToShow as 1, the key the rules test sees being set by a completed level.
        // The records are cleared first, so only ads shown by the pause are counted: an
        // interstitial, a top-left banner and a bottom-right native banner.
        start(prefs: set => set("AdsReadyToShow", 1));
        start_level(1);
        Engine.records.Clear();
        press("UI_Manager.pauseBtnClicked_gamePlay");
        host.wait(0.5f);
        Assert.Contains("ad shown: interstitial", Engine.records);
        Assert.Contains("ad shown: banner at TopLeft", Engine.records);
        Assert.Contains("ad shown: native_banner at BottomRight", Engine.records);
    }
}
