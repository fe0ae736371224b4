using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps static state across scenes, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game through the example's host, as the start does, and drives it as a player would.
/// Every test ends by checking that no exception was logged.
/// </summary>
public abstract class Game_Test : IDisposable
{
    protected readonly Host host = new Host();

    /// <summary>A known start: PlayerPrefs hold these values, no check-in today, tutorial off.</summary>
    protected void start(int coins = 0, int dimonds = 0, int unlocked = 1, bool tutorial = false, Action<Action<string, int>> prefs = null)
    {
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(7);
        PlayerPrefs.SetInt("Coin", coins);
        PlayerPrefs.SetInt("Dimond", dimonds);
        PlayerPrefs.SetInt("Xp", 0);
        PlayerPrefs.SetInt("unlockLevel", unlocked);
        PlayerPrefs.SetInt("isDamo", tutorial ? 1 : 0);
        PlayerPrefs.SetInt("lastDate", DateTime.Now.Day);
        PlayerPrefs.SetInt("lastMonth", DateTime.Now.Month);
        PlayerPrefs.SetInt("currentDay", 0);
        foreach (string counter in new[] { "noOfBurgerSold", "noOfDrinkSold", "upgradeIngredient", "upgradeMatchine", "spendCoins", "spendDimond", "playTime" })
            PlayerPrefs.SetInt(counter, 0);
        if (prefs != null) prefs(PlayerPrefs.SetInt);
        host.start();
    }

    public void Dispose()
    {
        Assert.True(Engine.exceptions.Count == 0, string.Join("\n", Engine.exceptions));
    }

    protected static GameObject find(string name) { return Host.find(name); }
    protected static T component<T>(string name) { return Host.find(name).GetComponent<T>(); }
    protected void press(string call, object arg = null) { host.press(call, arg == null ? null : arg.ToString()); }
    protected static bool shown(string name) { return GameObject.Find(name) != null; }
    protected static Game_Manager game { get { return Game_Manager.instance; } }
    protected static Playing_Level level { get { return Playing_Level.instance; } }

    /// <summary>Runs frames until the condition holds, at most the given game seconds.</summary>
    protected void wait_until(Func<bool> condition, float seconds = 30)
    {
        for (int i = 0; i < seconds / Host.frame_step && !condition(); i++) host.frame();
        Assert.True(condition(), "waited " + seconds + " s");
    }

    /// <summary>Play on the menu: the door opens, then the shop.</summary>
    protected void open_shop()
    {
        press("UI_Manager.playBtnClicked_mainMenu", "door");
        host.wait(1.2f);
    }

    /// <summary>From the menu: the level's loading, then its target page.</summary>
    protected void enter_level(int number)
    {
        press("UI_Manager.levelSelected_burgerShop", number);
        host.wait(1.5f);
    }

    protected void start_level(int number)
    {
        enter_level(number);
        press("UI_Manager.playBtnClicked_target");
    }

    protected Activated_Customer_Manager customer_at_counter()
    {
        Activated_Customer_Manager found = null;
        wait_until(() => (found = game.get_all_characters().Select(c => c.GetComponent<Activated_Customer_Manager>())
            .FirstOrDefault(c => c.gameObject.activeSelf && c.order_acceptable)) != null);
        return found;
    }

    /// <summary>A burger with a cooked patty on tray slot 1.</summary>
    protected void make_petty_burger()
    {
        host.tap("Burger");
        host.tap("Petty");
        wait_until(() => !component<Slider_Oven_Manager>("oven_1").isGreen);
        host.frame();
        host.drag("oven_1_obj/petty", "Burger_1");
    }

    /// <summary>Serves each open order of the customer: a cola, or a patty burger (level 1's orders).</summary>
    protected void serve(Activated_Customer_Manager customer)
    {
        for (int order = 1; order <= customer.total_NoOfOrder; order++)
        {
            if (order == 1 ? customer.is_order_1_done : customer.is_order_2_done) continue;
            if ((order == 1 ? customer.order_ID_1 : customer.order_ID_2) == 1)
            {
                wait_until(() => component<Cold_Drink_Manager>("cola_1/Cup").isDrinkReady);
                host.drag("cola_1/Cup", customer.name);
            }
            else
            {
                make_petty_burger();
                host.drag("Burger_1", customer.name);
            }
        }
    }

    /// <summary>Plays level 1 serving every customer and collecting every coin, to its end.</summary>
    protected void play_level_1_to_its_end()
    {
        start_level(1);
        for (int i = 0; i < 200 && Game_Manager.gameStatus == Game_Status.playing; i++)
        {
            Activated_Customer_Manager customer = game.get_all_characters().Select(c => c.GetComponent<Activated_Customer_Manager>())
                .FirstOrDefault(c => c.gameObject.activeSelf && c.order_acceptable && c.done_NoOfOrder < c.total_NoOfOrder);
            if (customer != null) serve(customer);
            foreach (string coin in new[] { "coin_tip_1/coin", "coin_tip_2/coin", "coin_tip_3/coin" })
                if (shown(coin)) host.tap(coin);
            host.wait(0.5f);
        }
        host.wait(1);
    }
}
