/*
 * Checks the rules and branches beneath the jobs, often by calling game setters or writing
 * Game_Manager's static fields directly instead of playing through, so that one branch can be
 * reached quickly. Each test starts from the base class's known state, mixes presses of UI
 * handlers with direct calls such as set_coin, set_timer or set_level_UI, and checks texts,
 * PlayerPrefs and manager getters. Several tests repeat an action to prove it takes effect only
 * once. Others call start or host.start again to see what persists across a restart.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class Rules_Test : Game_Test
{
    [Fact]
    public void Every_order_id_is_the_value_of_the_burger_named_after_it_and_of_the_drink()
    {
        start();
        start_level(1);
        host.tap("Burger");
        burger_ingredients_manager burger = component<burger_ingredients_manager>("Burger_1");
        foreach (Order_Type order in Enum.GetValues(typeof(Order_Type)))
        {
            if (order == Order_Type.drink || order == Order_Type.none) continue;
            // Each enum name, with cheez spelled chees as in the burger's child names, is split on
            // underscores. Children 1 to 5 are shown exactly when their name minus the first two
            // characters is one of the parts. For example, petty_tomatto_cheez turns on 3_petty,
            // the tomatto child and 4_chees, and hides the rest.
            string[] parts = order.ToString().Replace("cheez", "chees").Split('_');
            for (int i = 1; i <= 5; i++)
                burger.transform.GetChild(i).gameObject.SetActive(parts.Contains(burger.transform.GetChild(i).name.Substring(2)));
            // Recomputes the value index from the children now shown. The id of every burger order
            // must then match the index of the burger built from its name.
            burger.burger_ingredient_update();
            Assert.Equal(Order_Manager.instance.get_Order_ID(order), burger.burger_value_index);
        }
        // The cup carries the drink's id as its value index, and none maps to 0.
        Assert.Equal(Order_Manager.instance.get_Order_ID(Order_Type.drink), component<burger_ingredients_manager>("cola_1/Cup").burger_value_index);
        Assert.Equal(0, Order_Manager.instance.get_Order_ID(Order_Type.none));
    }

    [Fact]
    public void An_ingredient_upgrade_short_of_either_currency_opens_its_purchase_panel_and_the_top_level_or_a_locked_one_changes_nothing()
    {
        // Ingredient button 1 is index 0, at level 1. Index 1, the Petty, is seeded at level 5. An
        // upgrade costs 100 coins and 2 diamonds, as in the spending job. So 100 coins with 1
        // diamond opens the diamond panel, and 99 coins with 10 diamonds opens the coin panel.
        // Neither attempt changes the level.
        start(coins: 100, dimonds: 1, prefs: set => set("ing_current_level1", 5));
        open_shop();
        press("UI_Manager.ingredientBtnClicked_burgerShop");
        press("UI_Manager.ingredientSelected", 1);
        press("UI_Manager.ingredientUpgradeBtnClicked");
        Assert.True(shown("purchase_dimond_panel"));
        press("UI_Manager.crossBtnClicked_purchaseDimond");
        game.set_dimond(10);
        game.set_coin(99);
        press("UI_Manager.ingredientUpgradeBtnClicked");
        Assert.True(shown("purchase_coin_panel"));
        press("UI_Manager.crossBtnClicked_purchaseCoin");
        Assert.Equal(1, game.get_all_ingredient()[0].GetComponent<Items>().get_current_level());
        game.set_coin(1000);
        press("UI_Manager.ingredientSelected", 2);
        // The Petty at level 5 does not upgrade even with 1000 coins, and the coins are untouched.
        press("UI_Manager.ingredientUpgradeBtnClicked");
        Assert.Equal(1000, game.get_coin());
        Assert.Equal(5, game.get_all_ingredient()[1].GetComponent<Items>().get_current_level());
        press("UI_Manager.ingredientSelected", 4);
        // Locked ingredient 4 shakes through its animator, and the selection stays at 2.
        Assert.True(find("ingredient_4").transform.GetChild(2).GetComponent<Animator>().enabled);
        Assert.Equal(2, UI_Manager.selected_indredient);
    }

    [Fact]
    public void A_machine_upgrade_short_of_coins_opens_the_coin_panel_and_a_locked_machine_shakes()
    {
        // 149 coins do not cover the cola machine's upgrade, so the coin panel opens and the cola
        // count stays at 1.
        start(coins: 149, dimonds: 10);
        open_shop();
        press("UI_Manager.matchineBtnClicked_burgerShop");
        press("UI_Manager.matchineSelected", 1);
        press("UI_Manager.matchineUpgradeBtnClicked");
        Assert.True(shown("purchase_coin_panel"));
        Assert.Equal(1, game.get_cola_matchine_unlocked());
        press("UI_Manager.matchineSelected", 4);
        // Locked machine 4 shakes, and the selection stays at machine 1.
        Assert.True(find("matchine_4").transform.GetChild(2).GetComponent<Animator>().enabled);
        Assert.Equal(1, UI_Manager.selected_matchine);
    }

    [Fact]
    public void Each_check_in_day_pays_its_amount_once_a_run()
    {
        // Days 1 to 7 pay 100, 200, 400, 800, 0, 1500 and 4000 coins, and day 5 pays 30 diamonds
        // instead.
        int[] coins = { 100, 200, 400, 800, 0, 1500, 4000 };
        for (int day = 1; day <= 7; day++)
        {
            // Each round restarts one month back with currentDay set to day - 1, so that day's
            // claim button is the open one. The claim is pressed twice, and the total must still
            // hold only one payment.
            start(prefs: set => { set("lastMonth", DateTime.Now.Month == 1 ? 12 : DateTime.Now.Month - 1); set("currentDay", day - 1); });
            Assert.True(shown("day_" + day + "/claim_btn"));
            press("UI_Manager.ClaimBtnClicked_checkIn", day);
            press("UI_Manager.ClaimBtnClicked_checkIn", day);
            host.wait(3);
            Assert.Equal(coins[day - 1], game.get_coin());
            Assert.Equal(day == 5 ? 30 : 0, game.get_dimond());
        }
    }

    [Fact]
    public void A_new_day_is_a_later_date_or_another_month_also_when_the_year_turns()
    {
        start();
        int day = game.get_current_day();
        // 31 January to 1 February is another month, so it counts as a new day. The second call
        // with the same fields returns false, so the check stores the current date as the last
        // one.
        Game_Manager.lastDate = 31; Game_Manager.lastMonth = 1; Game_Manager.currentDate = 1; Game_Manager.currentMonth = 2;
        Assert.True(game.isNextDay());
        Assert.False(game.isNextDay());
        // 30 November to January is still another month, even though the year has turned. 20 to 19
        // within the same month is not a new day.
        Game_Manager.lastMonth = 11; Game_Manager.lastDate = 30; Game_Manager.currentMonth = 1;
        Assert.True(game.isNextDay());
        Game_Manager.lastDate = 20; Game_Manager.currentDate = 19;
        Assert.False(game.isNextDay());
        // The two true results raise the current day by exactly 2, and the last month saved is 1.
        Assert.Equal(day + 2, game.get_current_day());
        Assert.Equal(1, PlayerPrefs.GetInt("lastMonth"));
    }

    [Fact]
    public void Stars_follow_the_coin_bar_above_60_80_and_95_percent()
    {
        start();
        start_level(1);
        // The last argument, 125, is shown as 02:05, so it is read as seconds. The additions add
        // up to 60, 61, 80, 81, 95 and 96 coins, which give 0, 1, 1, 2, 2 and 3 stars. Each
        // threshold is therefore passed only when the total goes above it.
        level.set_level_UI(3, 1, 0, 100, 0, 125);
        Assert.Equal("02:05", component<Text>("timer_txt").text);
        int[] adds = { 60, 1, 19, 1, 14, 1 };
        int[] stars = { 0, 1, 1, 2, 2, 3 };
        for (int i = 0; i < adds.Length; i++)
        {
            level.add_noOfCoin(adds[i]);
            // Before the stars are read, the wait allows one frame step per added coin plus 0.1 s.
            host.wait(adds[i] * Host.frame_step + 0.1f);
            Assert.Equal(stars[i], level.get_noOfStars());
        }
        Assert.True(shown("gamePlay_panel/stars/star_3/on"));
    }

    [Fact]
    public void The_timer_counts_down_with_a_sound_in_its_last_ten_seconds()
    {
        start();
        start_level(1);
        host.wait(1);
        Assert.DoesNotContain("sound timer_sound", Engine.records);
        // From 11 s, 2.5 s later the timer shows 00:08, and the timer sound has played exactly
        // twice. Nine more seconds bring it to 00:00 and no lower.
        level.set_timer(11);
        host.wait(2.5f);
        Assert.Equal("00:08", component<Text>("timer_txt").text);
        Assert.Equal(2, Engine.records.Count(r => r == "sound timer_sound"));
        Assert.True(component<Animator>("timer_txt").enabled);
        host.wait(9);
        Assert.Equal("00:00", component<Text>("timer_txt").text);
    }

    [Fact]
    public void Orders_offered_grow_with_the_level()
    {
        start();
        // Levels 1 and 3 offer 2 orders, 4 offers 3, 6 offers 5, 8 offers 8 and 12 offers 10. Both
        // 16 and 20 offer 17, so the count stops growing there.
        int[] levels = { 1, 3, 4, 6, 8, 12, 16, 20 };
        int[] offered = { 2, 2, 3, 5, 8, 10, 17, 17 };
        for (int i = 0; i < levels.Length; i++)
        {
            game.set_currentLevel(levels[i]);
            Assert.Equal(offered[i], game.get_ingredients_to_unlock());
        }
    }

    [Fact]
    public void The_first_play_of_an_unlocking_level_shows_its_ingredient_and_its_cover_is_lifted()
    {
        start(unlocked: 6);
        enter_level(6);
        // The first entry into level 6 shows the unlock panel for Tomatto in place of the target
        // page. It also lifts cover_2 but not cover_3 and saves ing_current_level4 as 1. After
        // going home, a second entry goes straight to the target page.
        Assert.True(shown("ingredient_unlock_panel"));
        Assert.False(shown("target_panel"));
        Assert.Equal("Tomatto", component<Text>("unlock_name").text);
        Assert.False(shown("cover_2"));
        Assert.True(shown("cover_3"));
        Assert.Equal(1, PlayerPrefs.GetInt("ing_current_level4"));
        press("UI_Manager.ingredient_unlock_panel_hide");
        press("UI_Manager.target_show");
        press("UI_Manager.playBtnClicked_target");
        press("UI_Manager.pauseBtnClicked_gamePlay");
        press("UI_Manager.homeBtnClicked_pause");
        host.wait(0.5f);
        enter_level(6);
        Assert.True(shown("target_panel"));
    }

    [Fact]
    public void Tray_and_pan_slots_fill_in_order_among_the_unlocked_and_are_freed_on_removal()
    {
        start();
        start_level(1);
        // Three taps show only Burger_1 and Burger_2, so two tray slots are open at start. After
        // Burger_1 is binned, the next tap fills slot 1 again instead of slot 3. Three patties
        // likewise fill only two pans, and then no pan is available.
        for (int i = 0; i < 3; i++) host.tap("Burger");
        Assert.True(shown("Burger_2"));
        Assert.False(shown("Burger_3"));
        host.drag("Burger_1", "Dustbin");
        host.tap("Burger");
        Assert.True(shown("Burger_1"));
        Assert.False(shown("Burger_3"));
        for (int i = 0; i < 3; i++) host.tap("Petty");
        Assert.True(shown("oven_2_obj/petty"));
        Assert.False(shown("oven_3_obj/petty"));
        Assert.False(Oven_Manager.instance.is_oven_available());
    }

    [Fact]
    public void A_faster_fry_pan_cooks_sooner()
    {
        // A fry pan time of 4, against the default 6, leaves the patty past green by 5.2 s.
        start(prefs: set => set("mat_prepairTime2", 4));
        start_level(1);
        host.tap("Petty");
        host.wait(5.2f);
        Assert.False(component<Slider_Oven_Manager>("oven_1").isGreen);
    }

    [Fact]
    public void A_burger_takes_one_filling_and_each_topping_once()
    {
        start(unlocked: 12);
        start_level(1);
        make_petty_burger();
        host.drag("Salad", "Burger_1");
        int value = component<burger_ingredients_manager>("Burger_1").burger_value_index;
        // A second salad and a chicken on a burger that already has a patty and salad leave its
        // value unchanged. The chicken never appears on the burger and is back in the pan 0.2 s
        // later.
        host.drag("Salad", "Burger_1");
        host.tap("Chiken");
        wait_until(() => !component<Slider_Oven_Manager>("oven_1").isGreen);
        host.frame();
        host.drag("oven_1_obj/chiken", "Burger_1");
        Assert.Equal(value, component<burger_ingredients_manager>("Burger_1").burger_value_index);
        Assert.False(shown("Burger_1/2_chiken"));
        host.wait(0.2f);
        Assert.True(shown("oven_1_obj/chiken"));
    }

    [Fact]
    public void A_wrong_item_goes_back_and_ticks_nothing()
    {
        start();
        start_level(1);
        Activated_Customer_Manager customer = customer_at_counter();
        host.tap("Burger");
        // An empty bun matches no order. Nothing is counted or ticked, and the burger returns to
        // its tray origin.
        host.drag("Burger_1", customer.name);
        host.wait(0.1f);
        Assert.Equal(0, customer.done_NoOfOrder);
        Assert.False(customer.tick_1.activeSelf);
        Assert.Equal(Vector3.zero, find("Burger_1").transform.localPosition);
    }

    [Fact]
    public void Completed_and_failed_pages_count_up_customers_tips_and_coins_and_credit_the_coins()
    {
        start();
        // The arguments 22, 537 and 1234 count up over 4 s into the customers, tips and coins
        // texts. The 1234 coins are also credited in memory and saved.
        UI_Manager.instance.set_Fail_Comp_UI(22, 537, 1234);
        host.wait(4);
        Assert.Equal("22", UI_Manager.instance.customer_served[1].text);
        Assert.Equal("537", UI_Manager.instance.tip_earned[0].text);
        Assert.Equal("1234", UI_Manager.instance.coin_earned[1].text);
        Assert.Equal(1234, game.get_coin());
        Assert.Equal(1234, PlayerPrefs.GetInt("Coin"));
    }

    [Fact]
    public void A_coin_video_counts_down_pays_at_the_last_and_starts_again()
    {
        start();
        // One watch on coin button 2 saves and shows 4 and pays nothing. Three watches on button 1
        // pay 350 coins and leave that counter at 3.
        press("UI_Manager.rewardedClickedCoin", 2);
        Assert.Equal("04", UI_Manager.instance.rewardedNoOfVideoWatch_Coin[2].text);
        Assert.Equal(4, PlayerPrefs.GetInt("Coin_2"));
        Assert.Equal(0, game.get_coin());
        for (int video = 0; video < 3; video++) press("UI_Manager.rewardedClickedCoin", 1);
        host.wait(2.5f);
        Assert.Equal(350, game.get_coin());
        Assert.Equal("03", UI_Manager.instance.rewardedNoOfVideoWatch_Coin[1].text);
        Assert.Equal(3, PlayerPrefs.GetInt("Coin_1"));
    }

    [Fact]
    public void An_achievement_claimed_before_it_is_reached_gives_nothing_and_once_reached_pays_once()
    {
        start();
        press("UI_Manager.achivementBtnClicked_mainMenu");
        // Claiming at 0 burgers sold does nothing. After 10 burgers are sold it finishes, and the
        // repeated claim still leaves XP at 1.
        press("UI_Manager.claimBtnClicked_achivement", 1);
        Assert.False(component<Achivement>("achivement_1").get_isFinished());
        Assert.Equal(0, game.get_xp());
        Achivement_Manager.instance.add_noOfBurgerSold(10);
        press("UI_Manager.claimBtnClicked_achivement", 1);
        press("UI_Manager.claimBtnClicked_achivement", 1);
        Assert.True(component<Achivement>("achivement_1").get_isFinished());
        Assert.Equal(1, game.get_xp());
        Assert.Equal(10, PlayerPrefs.GetInt("noOfBurgerSold"));
    }

    [Fact]
    public void A_tip_follows_the_face_and_a_customer_leaving_unserved_pays_nothing()
    {
        start();
        start_level(1);
        Activated_Customer_Manager customer = customer_at_counter();
        host.wait(13);
        serve(customer);
        int paid = customer.totalCoins;
        wait_until(() => shown(customer.coinTipObj.name + "/coin"));
        // Served after 13 s, when the face has changed, the tip is the bill rounded down to an
        // even number. For example, a bill of 15 tips 14 and a bill of 10 tips 10.
        Assert.Equal(paid / 2 * 2, customer.coinTipObj.transform.GetChild(0).GetComponent<coinTip>().noOfTip);
        host.tap(customer.coinTipObj.name + "/coin");
        Activated_Customer_Manager next = customer_at_counter();
        // The next customer leaves unserved. Its coin object stays hidden, and the level still
        // holds only the first bill.
        wait_until(() => !next.gameObject.activeSelf, 60);
        Assert.False(next.coinTipObj.activeSelf);
        Assert.Equal(paid, level.get_noOfCoins());
    }

    [Fact]
    public void A_customer_served_on_the_last_face_tips_nothing_where_the_one_before_tipped()
    {
        start(unlocked: 3);
        start_level(3);
        Activated_Customer_Manager late;
        // Keeps serving until the customer at the counter finds a non-zero noOfTip already in its
        // tip object. The checks below then show that the value is not added again.
        while ((late = customer_at_counter()).coinTipObj.transform.GetChild(0).GetComponent<coinTip>().noOfTip == 0)
        {
            serve(late);
            wait_until(() => shown(late.coinTipObj.name + "/coin"));
            host.tap(late.coinTipObj.name + "/coin");
        }
        // Waits for mouth index 3, the last face, before serving. Coins then rise by the bill
        // while the tips stay the same.
        wait_until(() => late.mouth_expression_index == 3, 60);
        int coins = level.get_noOfCoins(), tips = level.get_noOfTips();
        serve(late);
        wait_until(() => shown(late.coinTipObj.name + "/coin"));
        host.tap(late.coinTipObj.name + "/coin");
        host.wait(1);
        Assert.Equal(coins + late.totalCoins, level.get_noOfCoins());
        Assert.Equal(tips, level.get_noOfTips());
    }

    [Fact]
    public void Completing_the_highest_level_unlocks_the_next_once_and_level_5_unlocks_the_warmer()
    {
        // rateUsDone set to 1 makes complete_show go straight to the complete page.
        start(unlocked: 4, prefs: set => { set("rateUsDone", 1); set("isPlayedLevel3", 1); });
        start_level(4);
        level.add_noOfCoin(35);
        host.wait(1);
        UI_Manager.instance.complete_show();
        host.wait(1);
        // Completing level 4, the highest unlocked, unlocks level 5 and adds 2 diamonds. It also
        // activates the first warmer (mat_activatedTotal3 is 1) and saves 3 stars from the 35
        // coins. Completing it again after a replay changes none of these.
        Assert.Equal(5, Game_Manager.unlockLevel);
        Assert.Equal(2, game.get_dimond());
        Assert.Equal(1, game.get_attemperator_matchine_unlocked());
        Assert.Equal(1, PlayerPrefs.GetInt("mat_activatedTotal3"));
        Assert.Equal(3, PlayerPrefs.GetInt("level_star3"));
        press("UI_Manager.replayBtnClicked_complete");
        host.wait(1);
        Assert.True(shown("target_panel"));
        press("UI_Manager.playBtnClicked_target");
        UI_Manager.instance.complete_show();
        host.wait(1);
        Assert.Equal(5, Game_Manager.unlockLevel);
        Assert.Equal(2, game.get_dimond());
        Assert.Equal(3, PlayerPrefs.GetInt("level_star3"));
        press("UI_Manager.nextBtnClicked_complete");
        host.wait(1.5f);
        // Next opens the burger shop after 1.5 s.
        Assert.True(shown("burger_shop_panel"));
    }

    [Fact]
    public void After_a_failed_level_retry_starts_it_again_and_home_returns_to_the_menu()
    {
        start();
        start_level(1);
        wait_until(() => shown("fail_panel"), 150);
        host.wait(0.5f);
        // A failed level leaves unlockLevel at 1 and shows 2 customers served. Retry resets the
        // timer to 01:30.
        Assert.Equal(1, PlayerPrefs.GetInt("unlockLevel"));
        Assert.Equal("2", UI_Manager.instance.customer_served[1].text);
        press("UI_Manager.retryBtnClicked_fail");
        host.wait(1);
        Assert.True(shown("target_panel"));
        Assert.Equal("01:30", component<Text>("timer_txt").text);
        press("UI_Manager.playBtnClicked_target");
        press("UI_Manager.pauseBtnClicked_gamePlay");
        press("UI_Manager.homeBtnClicked_pause");
        host.wait(0.5f);
        Assert.True(shown("mainMenu_panel"));
    }

    [Fact]
    public void The_rate_us_prompt_comes_once_a_run_and_never_after_rating()
    {
        start();
        start_level(1);
        UI_Manager.instance.complete_show();
        // In this run, the first completion shows the prompt and "later" leads on to the complete
        // page. The second completion skips the prompt. After rateUsDone is saved and the game is
        // restarted, the prompt stays away too.
        Assert.True(shown("rateUs_panel"));
        press("UI_Manager.laterBtnClicked_rateUs");
        Assert.True(shown("complete_panel"));
        press("UI_Manager.replayBtnClicked_complete");
        host.wait(1);
        press("UI_Manager.playBtnClicked_target");
        UI_Manager.instance.complete_show();
        Assert.False(shown("rateUs_panel"));
        PlayerPrefs.SetInt("rateUsDone", 1);
        host.start();
        start_level(1);
        UI_Manager.instance.complete_show();
        Assert.False(shown("rateUs_panel"));
        Assert.True(shown("complete_panel"));
    }

    [Fact]
    public void Ads_wait_for_the_first_completed_level()
    {
        start(prefs: set => set("rateUsDone", 1));
        start_level(1);
        press("UI_Manager.pauseBtnClicked_gamePlay");
        host.wait(0.5f);
        // Before any completion, a pause shows no ads. A completion saves AdsReadyToShow as 1.
        Assert.DoesNotContain(Engine.records, r => r.StartsWith("ad shown"));
        press("UI_Manager.continueBtnClicked_pause");
        UI_Manager.instance.complete_show();
        host.wait(0.5f);
        Assert.Equal(1, PlayerPrefs.GetInt("AdsReadyToShow"));
    }

    [Fact]
    public void The_buildings_do_not_tilt_while_a_pop_up_is_open_or_the_tutorial_runs()
    {
        start();
        press("UI_Manager.settingBtnClicked_mainMenu");
        // With the settings pop-up open, and again during the tutorial, the drag leaves the z
        // rotation at 0.
        host.drag("building", "backBuilding");
        Assert.Equal(0, find("building").transform.rotation.z);
        start(tutorial: true);
        host.drag("building", "backBuilding");
        Assert.Equal(0, find("building").transform.rotation.z);
    }

    [Fact]
    public void The_shop_tutorial_upgrades_the_table_then_the_fry_pan()
    {
        start(coins: 1000, dimonds: 20);
        open_shop();
        // The first shop visit shows damo_20. Machine button 2 is the table, and its upgrade saves
        // updateTable and makes 3 tables active. On the next visit the tutorial moves to the fry
        // pan (button 3), whose upgrade saves updateFryPan and hides damo_25.
        Assert.True(shown("damo_20"));
        press("UI_Manager.matchineBtnClicked_burgerShop");
        press("UI_Manager.matchineSelected", 2);
        Assert.True(shown("damo_22"));
        press("UI_Manager.matchineUpgradeBtnClicked");
        Assert.Equal(1, PlayerPrefs.GetInt("updateTable"));
        Assert.Equal(3, game.get_table_matchine_unlocked());
        press("UI_Manager.crossBtnClicked_burgerShop");
        open_shop();
        Assert.True(shown("damo_23"));
        press("UI_Manager.matchineBtnClicked_burgerShop");
        press("UI_Manager.matchineSelected", 3);
        Assert.True(shown("damo_25"));
        press("UI_Manager.matchineUpgradeBtnClicked");
        Assert.Equal(1, PlayerPrefs.GetInt("updateFryPan"));
        Assert.False(shown("damo_25"));
    }

    [Fact]
    public void The_warmer_tutorial_starts_with_level_5_and_holds_the_cooked_patty_until_it_is_put_in_the_warmer()
    {
        start(unlocked: 5, prefs: set => { set("mat_activatedTotal3", 1); set("mat_current_level3", 1); });
        enter_level(5);
        press("UI_Manager.ingredient_unlock_panel_hide");
        press("UI_Manager.target_show");
        press("UI_Manager.playBtnClicked_target");
        Assert.True(shown("damo_26"));
        // During the warmer tutorial the chicken's collider is off. Tapping Petty saves
        // attemperatorBoolean as 1.
        Assert.False(component<BoxCollider2D>("Chiken").enabled);
        host.tap("Petty");
        Assert.Equal(1, PlayerPrefs.GetInt("attemperatorBoolean"));
        wait_until(() => shown("damo_27"));
        host.wait(10);
        // Unlike the unheld patty in the cooking job, which is black by 14 s, the held patty does
        // not burn.
        Assert.NotEqual(Color.black, component<SpriteRenderer>("oven_1_obj/petty").color);
        host.drag("oven_1_obj/petty", "attemperator_1_centre");
        // Putting the patty into the warmer ends the step, saves attemperatorDamo and turns the
        // chicken's collider back on. After a restart, damo_26 no longer shows.
        Assert.False(shown("damo_27"));
        Assert.Equal(1, PlayerPrefs.GetInt("attemperatorDamo"));
        Assert.True(component<BoxCollider2D>("Chiken").enabled);
        press("UI_Manager.pauseBtnClicked_gamePlay");
        press("UI_Manager.restartBtnClicked_pause");
        host.wait(1);
        press("UI_Manager.playBtnClicked_target");
        Assert.False(shown("damo_26"));
    }
}
