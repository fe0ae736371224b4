using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Does the host's part: starts the game from the loading scene, runs its frames at a fixed step,
/// and feeds it a player's touches and button presses. It also stands in for the animation clips
/// the scripts wait on: a panel whose Animator gets isReverse ends its close animation hidden, and
/// the main-menu door's DoorOpen ends by opening the burger shop.
/// </summary>
public class Host
{
    public const float frame_step = 0.02f;
    public readonly Scene_Builder scene = new Scene_Builder();
    double door_done_at = -1;

    /// <summary>Loads scene 0 with PlayerPrefs kept in the file (or in memory), then runs 1.5 s.</summary>
    public void start(string prefs_file = null)
    {
        Engine.reset();
        PlayerPrefs.keep_in_file(prefs_file);
        Application.quit_requested = false;
        door_done_at = -1;
        scene.register_scenes();
        Engine.load_scene(0);
        wait(1.5f);
    }

    public void frame()
    {
        Engine.step_frame(frame_step);
        foreach (Animator animator in scene.panel_animators)
        {
            if (!animator.GetBool("isReverse")) continue;
            animator.SetBool("isReverse", false);
            animator.transform.parent.gameObject.SetActive(false);
        }
        if (scene.door != null && scene.door.triggers.Remove("DoorOpen")) door_done_at = Engine.game_time + 1;
        if (door_done_at >= 0 && Engine.game_time >= door_done_at)
        {
            door_done_at = -1;
            UI_Manager.instance.burger_shop_show();
        }
    }

    public void wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / frame_step); i++) frame();
    }

    //Input ......
    public static GameObject find(string name)
    {
        GameObject found = GameObject.Find(name);
        if (found == null) throw new ArgumentException("no live object named " + name);
        return found;
    }

    void touch(TouchPhase phase, Vector2 at)
    {
        Input.set_touch(new Touch { phase = phase, position = at });
        frame();
    }

    void release()
    {
        Input.set_touch(null);
        frame();
    }

    public void tap(string name)
    {
        Vector2 at = find(name).transform.position;
        touch(TouchPhase.Began, at);
        touch(TouchPhase.Ended, at);
        release();
    }

    public void drag(string from, string to)
    {
        Vector2 start = find(from).transform.position;
        Vector2 end = find(to).transform.position;
        touch(TouchPhase.Began, start);
        touch(TouchPhase.Moved, end);
        touch(TouchPhase.Ended, end);
        release();
    }

    public void set(string name, float value)
    {
        find(name).GetComponent<Slider>().value = value;
        frame();
    }

    /// <summary>A button's onClick: calls Class.method on the scene's live component of that class.</summary>
    public void press(string call, string arg = null)
    {
        int dot = call.LastIndexOf('.');
        Type type = typeof(UI_Manager).Assembly.GetType(call.Substring(0, Math.Max(dot, 0)));
        if (type == null) throw new ArgumentException("no class " + call);
        MethodInfo method = type.GetMethods().FirstOrDefault(m => m.Name == call.Substring(dot + 1) && m.GetParameters().Length == (arg == null ? 0 : 1));
        if (method == null) throw new ArgumentException("no button " + call + (arg == null ? "" : " taking one argument"));
        Object target = Object.FindObjectOfType(type);
        if (target == null) throw new ArgumentException("no live " + type.Name);
        object[] args = arg == null ? new object[0] : new[] { argument(arg, method.GetParameters()[0].ParameterType) };
        try { method.Invoke(target, args); }
        catch (TargetInvocationException e) { Engine.log(e.InnerException, call); }
        frame();
    }

    static object argument(string arg, Type type)
    {
        if (typeof(Component).IsAssignableFrom(type)) return find(arg).GetComponent(type);
        return Convert.ChangeType(arg, type, System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>One command line: wait, tap, drag, set, or a button press.</summary>
    public void command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            case "wait": wait(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture)); break;
            case "tap": tap(words[1]); break;
            case "drag": drag(words[1], words[2]); break;
            case "set": set(words[1], float.Parse(words[2], System.Globalization.CultureInfo.InvariantCulture)); break;
            default: press(words[0], words.Length > 1 ? words[1] : null); break;
        }
    }

    //Status ......
    public string status()
    {
        Game_Manager game = Game_Manager.instance;
        if (game == null) return "loading";
        string line = "coins " + game.get_coin() + " diamonds " + game.get_dimond() + " xp " + game.get_xp()
            + " unlocked " + Game_Manager.unlockLevel + " level " + Game_Manager.currentLevel + " status " + Game_Manager.gameStatus;
        Playing_Level level = Playing_Level.instance;
        if (level != null && level.gameObject.activeSelf)
        {
            line += " | level coins " + level.get_noOfCoins() + " tips " + level.get_noOfTips() + " stars " + level.get_noOfStars()
                + " customers " + level.get_customer_served() + "/" + level.get_customer_total() + " time " + level.timer_txt.text;
            // Each customer at the counter with the orders its bubble shows, then the coins out to be tapped.
            Customers_Manager customers = Customers_Manager.instance;
            line += " | counter:" + string.Concat(customers.customers.Select(c => c.GetComponent<Activated_Customer_Manager>())
                .Where(c => c.gameObject.activeSelf && c.order_acceptable).Select(c => " " + c.name + " [" + order(c.order_1, c.tick_1)
                + (c.total_NoOfOrder > 1 ? ", " + order(c.order_2, c.tick_2) : "") + "]"));
            line += " | coins out:" + string.Concat(customers.CoinTip.Where(c => c.activeSelf).Select(c => " " + c.name + "/coin"));
        }
        line += " | panels: " + string.Join(", ", scene.panels.Where(p => p.Value.activeSelf).Select(p => p.Key));
        // The shop's and the warmer's steps also show after the first tutorial has ended.
        Transform steps = Damo_Manager.instance.transform;
        int shown = Enumerable.Range(0, steps.childCount).FirstOrDefault(i => steps.GetChild(i).gameObject.activeSelf, -1);
        if (Damo_Manager.isDamo || shown >= 0)
            line += " | tutorial: " + (shown < 0 ? "on" : "step " + (shown + 1));
        return line;
    }

    static string order(SpriteRenderer image, GameObject tick)
    {
        return image.sprite.name + (tick.activeSelf ? " ticked" : "");
    }

    /// <summary>The status line, then what the engine recorded since the last one.</summary>
    public void print_status(TextWriter output)
    {
        output.WriteLine(status());
        foreach (string record in Engine.take_records()) output.WriteLine("  " + record);
    }
}
