/*
 * Registers one builder callback with Engine for each scene index, and each builder creates
 * objects through the small static helpers, attaches the game's components and writes the
 * references between them before the scripts read them. The game-scene builder clears and refills
 * panels and panel_animators and replaces door, so after it runs these three hold only that
 * build's objects. Host's frame reads panel_animators and door, and its status line reads panels.
 * The game scene is put together in a fixed order: managers first, then sound clips, menu, shop,
 * game panels and kitchen, and the RayCast info text last.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the Unity editor's part: builds the loading scene (0) and the game scene (1) with every
/// object, component and reference the scripts look up, at the child paths they read. Positions are
/// screen pixels; the kitchen's colliders are placed apart so that a touch lands on one.
/// </summary>
public class Scene_Builder
{
    /// <summary>The panels by name, for the status line.</summary>
    public readonly Dictionary<string, GameObject> panels = new Dictionary<string, GameObject>();
    /// <summary>The animators whose close animation ends with their panel hidden.</summary>
    public readonly List<Animator> panel_animators = new List<Animator>();
    /// <summary>
    /// Stays null until the game scene's menu is built. Host checks for null before it looks in
    /// this Animator's triggers for DoorOpen.
    /// </summary>
    public Animator door;

    /// <summary>
    /// Only hands the two builders to Engine. Host.start loads index 0 right after this call.
    /// </summary>
    public void register_scenes()
    {
        // Index 0 is the scene Host.start loads first.
        Engine.register_scene(0, build_loading_scene);
        Engine.register_scene(1, build_game_scene);
    }

    //Helpers ......
    static GameObject make(string name, GameObject parent, float x = 0, float y = 0, bool active = true)
    {
        // Every object gets an explicit position, and children are given the same x and y as the
        // parent they belong to, so the numbers passed here are the screen pixels the object ends
        // up at. The default 0,0 goes to objects that need no place on screen.
        GameObject go = new GameObject(name);
        // With a null parent the object is a root of the scene.
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.position = new Vector3(x, y);
        // Activity is set last, after parent and position, so an object asked for as inactive is
        // still fully placed when it is switched off.
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Adds a collider of the given size, in pixels. A tag is written only when one is passed, so
    /// an untagged call leaves the object's tag as it was.
    /// </summary>
    static BoxCollider2D box(GameObject go, float width, float height, string tag = null)
    {
        BoxCollider2D collider = go.AddComponent<BoxCollider2D>();
        collider.size = new Vector2(width, height);
        if (tag != null) go.tag = tag;
        return collider;
    }

    static Text text(string name, GameObject parent, string value = "")
    {
        // The Text lives on its own new child object named name, not on the parent.
        Text t = make(name, parent).AddComponent<Text>();
        t.text = value;
        return t;
    }

    /// <summary>
    /// The max defaults to 1; the menu's xp slider is made with a max of 0.
    /// </summary>
    static Slider slider(string name, GameObject parent, float max = 1)
    {
        Slider s = make(name, parent).AddComponent<Slider>();
        s.maxValue = max;
        return s;
    }

    static SpriteRenderer sprite_renderer(GameObject go, string sprite)
    {
        SpriteRenderer r = go.AddComponent<SpriteRenderer>();
        r.sprite = new Sprite(sprite);
        return r;
    }

    /// <summary>
    /// Names are 1-based: sprites("face", 4) gives face_1, face_2, face_3 and face_4 at indexes 0
    /// to 3.
    /// </summary>
    static Sprite[] sprites(string name, int count)
    {
        Sprite[] all = new Sprite[count];
        for (int i = 0; i < count; i++) all[i] = new Sprite(name + "_" + (i + 1));
        return all;
    }

    // A panel whose child 0 holds the Animator that closes it.
    GameObject panel(string name, GameObject parent, string box_name, bool active = false)
    {
        // Panels start inactive unless active is passed as true.
        GameObject p = make(name, parent, 0, 0, active);
        // The status name drops the suffix: "checkIn_panel" is listed as "checkIn".
        panels[name.Replace("_panel", "")] = p;
        // This child is the panel's first child, so callers read it back with GetChild(0). Host
        // hides this Animator's parent, the panel itself, when its isReverse is set.
        panel_animators.Add(make(box_name, p).AddComponent<Animator>());
        return p;
    }

    // Three stars, each with its lit child.
    static GameObject star_row(GameObject parent)
    {
        // Each star_i holds an inactive child named "on"; the row is returned so callers can keep
        // it.
        GameObject row = make("stars", parent);
        for (int i = 1; i <= 3; i++) make("on", make("star_" + i, row), 0, 0, false);
        return row;
    }

    //Loading scene ......
    void build_loading_scene()
    {
        // The ads object is made first, before the loading screen that sits beside it at the root.
        make("AdsManager", null).AddComponent<AdsManager>();
        GameObject screen = make("loading_screen", null);
        Loading loading = screen.AddComponent<Loading>();
        // Only this Loading gets startUp; the game scene's loading panel keeps the default type.
        loading.loadingType = Loading_type.startUp;
        // The same loading_box/loading_Slider path as the game scene's loading panel.
        slider("loading_Slider", make("loading_box", screen));
    }

    //Game scene ......
    void build_game_scene()
    {
        // Without these two clears a rebuild would leave earlier panels and animators in place,
        // and Host would go on hiding and listing objects of a scene no longer shown.
        panels.Clear();
        panel_animators.Clear();

        // The managers wake in this order: Prefrences reads the others.
        Game_Manager game = make("Game_Manager", null).AddComponent<Game_Manager>();
        UI_Manager ui = make("UI_Manager", null).AddComponent<UI_Manager>();
        GameObject sound_obj = make("Sound_Manager", null);
        // The two source children are made before Sound_Manager is added, so they exist when it is
        // attached.
        sound_obj.AddComponent<AudioListener>();
        make("sound_source", sound_obj).AddComponent<AudioSource>();
        make("music_source", sound_obj).AddComponent<AudioSource>();
        Sound_Manager sound = sound_obj.AddComponent<Sound_Manager>();
        make("Achivement_Manager", null).AddComponent<Achivement_Manager>();
        Prefrences prefrences = make("Prefrences", null).AddComponent<Prefrences>();
        GameObject damo_obj = make("Damo_Manager", null);
        // Twenty-seven inactive steps, damo_1 to damo_27, are made before Damo_Manager is added.
        // Host's status line shows the first active child's index plus one, so an active damo_3
        // prints "step 3".
        for (int i = 1; i <= 27; i++) make("damo_" + i, damo_obj, 0, 0, false);
        Damo_Manager damo = damo_obj.AddComponent<Damo_Manager>();
        make("Order_Manager", null).AddComponent<Order_Manager>();
        RayCast ray_cast = make("RayCast", null).AddComponent<RayCast>();
        // The camera sits on its own object named Main Camera, and RayCast holds it.
        ray_cast.camera = make("Main Camera", null).AddComponent<Camera>();

        GameObject canvas = make("canvas", null);
        // The canvas is a root object that every panel below hangs from.
        game.canvas = canvas;

        // Clips are filled before the menu's sound controls are wired to the same Sound_Manager.
        build_sound_clips(sound);
        build_menu(ui, game, sound, prefrences, canvas);
        build_shop(ui, game, prefrences, canvas);
        build_game_panels(ui, sound, canvas);
        build_kitchen(ui, game, damo);
        // Made last, so it is the canvas's last child.
        ray_cast.info = text("info", canvas);
    }

    static void build_sound_clips(Sound_Manager sound)
    {
        // Each public AudioClip field gets a clip named after the field, and each AudioClip[]
        // field gets two clips whose names end in _1 and _2; fields of other types are left
        // untouched.
        foreach (var f in typeof(Sound_Manager).GetFields())
        {
            if (f.FieldType == typeof(AudioClip)) f.SetValue(sound, new AudioClip(f.Name));
            else if (f.FieldType == typeof(AudioClip[])) f.SetValue(sound, new[] { new AudioClip(f.Name + "_1"), new AudioClip(f.Name + "_2") });
        }
    }

    void build_menu(UI_Manager ui, Game_Manager game, Sound_Manager sound, Prefrences prefrences, GameObject canvas)
    {
        GameObject menu = make("mainMenu_panel", canvas);
        // Made with make, not panel, so the menu starts active and has no closing Animator in
        // panel_animators.
        panels["mainMenu"] = ui.mainMenu_panel = menu;
        // UI_Manager holds arrays of these texts; the menu gives each array one element.
        ui.coin_all_txt = new[] { text("coin_txt", menu) };
        ui.dimond_all_txt = new[] { text("dimond_txt", menu) };
        // Made with a max of 0, unlike the other sliders.
        ui.xp_Slider = new[] { slider("xp_slider", menu, 0) };
        ui.xp_slider_txt = new[] { text("xp_slider_txt", menu) };
        ui.total_unlocked_txt = text("total_unlocked_txt", menu);
        ui.unlockLevel_txt_menu = text("unlockLevel_txt", menu);
        door = make("door", menu).AddComponent<Animator>();
        // Disabled: Host does the door's work by watching its triggers and opening the burger shop
        // one second of game time after DoorOpen.
        door.enabled = false;

        // The buildings sit in the lower screen, far enough apart for a swipe from one to the other.
        SwipeManager swipe = make("swipe", menu).AddComponent<SwipeManager>();
        // The two buildings are 500 pixels apart on the same row, y 600.
        swipe.building = make("building", menu, 300, 600).GetComponent<RectTransform>();
        swipe.backBuilding = make("backBuilding", menu, 800, 600).GetComponent<RectTransform>();
        GameObject stars = make("shining_stars", menu);
        RectTransform[] star_list = new RectTransform[8];
        // Eight stars, shining_star_1 to shining_star_8, handed to the shinging_star component as
        // one array.
        for (int i = 0; i < 8; i++) star_list[i] = make("shining_star_" + (i + 1), stars).GetComponent<RectTransform>();
        stars.AddComponent<shinging_star>().stars = star_list;

        // Check-in: child i of the box is day i, its child 2 the claim button.
        ui.checkIn_panel = panel("checkIn_panel", canvas, "checkIn_box");
        // Child 0 of a panel is the box that panel() made and that holds its Animator.
        GameObject check_in_box = ui.checkIn_panel.transform.GetChild(0).gameObject;
        // The title is made first, so day i lands at child index i: day_1 at 1, day_7 at 7.
        make("title", check_in_box);
        for (int i = 1; i <= 7; i++)
        {
            GameObject day = make("day_" + i, check_in_box);
            make("day_txt", day);
            make("reward_txt", day);
            // Claim buttons start hidden.
            make("claim_btn", day, 0, 0, false);
        }

        // Settings, and the same sound controls on the pause panel.
        ui.setting_panel = panel("setting_panel", canvas, "setting_box");
        // Settings and pause boxes are built the same way so the same child names appear in both.
        GameObject setting_box = ui.setting_panel.transform.GetChild(0).gameObject;
        ui.pause_panel = panel("pause_panel", canvas, "pause_box");
        GameObject pause_box = ui.pause_panel.transform.GetChild(0).gameObject;
        sound.sound_btn = make("sound_btn", setting_box);
        sound.music_btn = make("music_btn", setting_box);
        // The pause copies use the same names as the settings ones, so a name lookup does not tell
        // them apart.
        sound.sound_btn_pause = make("sound_btn", pause_box);
        sound.music_btn_pause = make("music_btn", pause_box);
        // Each of the four buttons gets an inactive "muted" child.
        foreach (GameObject button in new[] { sound.sound_btn, sound.music_btn, sound.sound_btn_pause, sound.music_btn_pause })
            make("muted", button, 0, 0, false);
        sound.soundSlider = slider("sound_slider", setting_box);
        sound.musicSlider = slider("music_slider", setting_box);
        sound.soundSlider_pause = slider("sound_slider", pause_box);
        sound.musicSlider_pause = slider("music_slider", pause_box);
        // The chained assignment puts one handler on both sliders; it drops the new value v and
        // just calls the volume method.
        sound.soundSlider.onValueChanged = sound.soundSlider_pause.onValueChanged = v => sound.change_sound_Vol();
        sound.musicSlider.onValueChanged = sound.musicSlider_pause.onValueChanged = v => sound.change_music_Vol();

        // The rewarded-video buttons: videos still to watch and the amount they pay.
        ui.purchase_dimond_panel = panel("purchase_dimond_panel", canvas, "purchase_dimond_box");
        ui.purchase_coin_panel = panel("purchase_coin_panel", canvas, "purchase_coin_box");
        // Index i of each pair of arrays is one row: videos to watch and the amount paid. For
        // diamonds, index 3 asks for 5 videos and pays 15, shown as "x15"; for coins, index 3 asks
        // for 8 videos and pays 1000.
        ui.rewardedMaxVideos_Dimond = new[] { 1, 2, 3, 5, 8, 10, 15 };
        ui.rewardedMaxVideosCoin = new[] { 1, 3, 5, 8, 16, 25, 50 };
        int[] dimond_amounts = { 2, 5, 8, 15, 25, 35, 60 };
        int[] coin_amounts = { 100, 350, 600, 1000, 2200, 3500, 8000 };
        ui.rewardedNoOfVideoWatch_Dimond = new Text[7];
        ui.rewardedNoOf_Dimond = new Text[7];
        ui.rewardedNoOfVideoWatch_Coin = new Text[7];
        ui.rewardedNoOf_Coin = new Text[7];
        for (int i = 0; i < 7; i++)
        {
            // Rows go under the panel's child 0 box, dimond_video_1 to dimond_video_7 and
            // coin_video_1 to coin_video_7.
            GameObject dimond_row = make("dimond_video_" + (i + 1), ui.purchase_dimond_panel.transform.GetChild(0).gameObject);
            ui.rewardedNoOfVideoWatch_Dimond[i] = text("videos", dimond_row);
            ui.rewardedNoOf_Dimond[i] = text("amount", dimond_row, "x" + dimond_amounts[i]);
            GameObject coin_row = make("coin_video_" + (i + 1), ui.purchase_coin_panel.transform.GetChild(0).gameObject);
            ui.rewardedNoOfVideoWatch_Coin[i] = text("videos", coin_row);
            ui.rewardedNoOf_Coin[i] = text("amount", coin_row, "x" + coin_amounts[i]);
        }

        // Achievements: one row for each Achivement_Manager counter.
        ui.achivement_panel = panel("achivement_panel", canvas, "achivement_box");
        GameObject achivement_box = ui.achivement_panel.transform.GetChild(0).gameObject;
        // Title and close come first, so the scroll is the box's third child.
        make("title", achivement_box);
        make("close", achivement_box);
        GameObject achivements = make("achivements", make("scroll", achivement_box));
        // The row index is cast to Achivement_type, so the order here sets each row's type:
        // achivement_5 gets type 4 and needs 100.
        int[] required = { 10, 10, 1, 1, 100, 4, 5 };
        for (int i = 0; i < required.Length; i++)
        {
            Achivement row = make("achivement_" + (i + 1), achivements).AddComponent<Achivement>();
            row.achivementType = (Achivement.Achivement_type)i;
            row.value_required = required[i];
        }
        // Game_Manager and Prefrences share the same parent object.
        game.achivements_parent = prefrences.achivement_parent = achivements;

        ui.quit_panel = panel("quit_panel", canvas, "quit_box");
        // Made with make, not panel, so it has no closing Animator and Host never hides it for
        // isReverse.
        ui.rateUs_panel = make("rateUs_panel", canvas, 0, 0, false);
        panels["rateUs"] = ui.rateUs_panel;
    }

    void build_shop(UI_Manager ui, Game_Manager game, Prefrences prefrences, GameObject canvas)
    {
        ui.burger_shop_panel = panel("burger_shop_panel", canvas, "burger_shop_box");
        GameObject shop_box = ui.burger_shop_panel.transform.GetChild(0).gameObject;
        GameObject left = make("left", shop_box);
        GameObject right = make("right", shop_box);
        // The shop component sits on the box that is the panel's child 0.
        BurgerShop_UI_Manager shop = shop_box.AddComponent<BurgerShop_UI_Manager>();
        shop.left_parent = left;
        shop.right_parent = right;
        // Chained assignments share one Sprite object between the shop component and UI_Manager.
        shop.transparent_BG = ui.transparent_img = new Sprite("transparent");
        shop.selected_BG = ui.selected_img = new Sprite("selected");
        ui.button_img = new Sprite("button");
        ui.left_burgerShop = new Image[4];
        string[] tabs = { "levels", "ingredient", "matchine", "extra" };
        // Tab index i matches tabs[i]: 0 levels, 1 ingredient, 2 matchine, 3 extra.
        for (int i = 0; i < 4; i++) ui.left_burgerShop[i] = make(tabs[i] + "_tab", left).AddComponent<Image>();
        ui.child_level = make("levels_page", right);
        ui.child_ingredient = make("ingredient_page", right);
        ui.child_matchine = make("matchine_page", right);
        ui.child_extra = make("extra_page", right);

        // Levels 1 to 20: serving every customer earns more than 80% of the target.
        GameObject levels = make("levels", ui.child_level);
        // Values grow with i: level 1 has 3 customers, a target of 18 coins and a time of 90;
        // level 5 has 7 customers, a target of 42 and a time of 130.
        for (int i = 1; i <= 20; i++)
        {
            GameObject button = make("level_" + i, levels);
            button.AddComponent<Image>();
            Levels level = button.AddComponent<Levels>();
            level.noOfLevel = i;
            level.noOfCustomers = 2 + i;
            level.target_coin = 6 * (2 + i);
            level.time = 80 + 10 * i;
        }
        game.level_parent = prefrences.level_parent = levels;

        // Ingredients, in the order the scripts index them: bun, patty, cola, chicken, tomato,
        // salad, cheese.
        Ingredient_UI_Upgrade ingredient_page = ui.child_ingredient.AddComponent<Ingredient_UI_Upgrade>();
        // The order here is the index the scripts use, so moving an entry changes which ingredient
        // each index means.
        Item_type[] types = { Item_type.HamBurg, Item_type.Petty, Item_type.Cola, Item_type.Chicken, Item_type.Tomatto, Item_type.Salad, Item_type.Chees };
        GameObject ingredients = make("ingredients", ui.child_ingredient);
        ingredient_page.ingredient_item = new GameObject[types.Length];
        ingredient_page.ingredient_level_parent = new GameObject[types.Length];
        ui.right_ingredient = new Image[types.Length];
        for (int i = 0; i < types.Length; i++)
        {
            GameObject item = make("ingredient_" + (i + 1), ingredients);
            Items data = item.AddComponent<Items>();
            data.itemType = types[i];
            data.total_levels = 5;
            // The first three items start at level 1 and the rest at 0.
            data.current_level = i < 3 ? 1 : 0;
            data.coin_to_upgrade = 100;
            data.dimond_to_upgrade = 2;
            data.xp_level_to_upgrade = 1;
            data.unit_price = 5;
            data.unit_price_to_add_next = 2;
            ingredient_page.ingredient_item[i] = item;
            // The pips object is kept as this item's level parent.
            ingredient_page.ingredient_level_parent[i] = upgrade_item_children(item);
            ui.right_ingredient[i] = item.AddComponent<Image>();
            // Only the first item is larger, 220 by 220 against 180 by 180 for the others.
            item.GetComponent<RectTransform>().sizeDelta = i == 0 ? new Vector2(220, 220) : new Vector2(180, 180);
        }
        ingredient_page.empty_level = new Sprite("empty_level");
        ingredient_page.fill_level = new Sprite("fill_level");
        ingredient_page.xp_text = text("xp_txt", ui.child_ingredient);
        ingredient_page.name_txt = text("name_txt", ui.child_ingredient);
        ingredient_page.unit_price_txt = text("unit_price_txt", ui.child_ingredient);
        ingredient_page.dimond_required_txt = text("dimond_required_txt", ui.child_ingredient);
        ingredient_page.coin_required_txt = text("coin_required_txt", ui.child_ingredient);
        // Game_Manager gets the same array, not a copy, so the page and the game see the same
        // items.
        game.ingredient_item = ingredient_page.ingredient_item;
        game.ingredient_UI_upgrade_gamePlay = ui.child_ingredient;
        prefrences.ingredient_parent = ingredients;

        // Machines: cola, table (tray), fry pan, warmer; the warmer is unlocked on reaching level 5.
        Matchine_UI_Upgrade matchine_page = ui.child_matchine.AddComponent<Matchine_UI_Upgrade>();
        Matchine_type[] kinds = { Matchine_type.ColaMatchine, Matchine_type.MakingTable, Matchine_type.FryingPan, Matchine_type.Attemperator };
        // Index i of activated and prepair belongs to kinds[i]: the cola machine has 1 and 7, the
        // table 2 and 0, the fry pan 2 and 6, the warmer 0 and 0.
        int[] activated = { 1, 2, 2, 0 };
        int[] prepair = { 7, 0, 6, 0 };
        GameObject matchines = make("matchines", ui.child_matchine);
        matchine_page.matchine_item = new GameObject[4];
        matchine_page.matchine_level_parent = new GameObject[4];
        ui.right_matchine = new Image[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject item = make("matchine_" + (i + 1), matchines);
            Matchine data = item.AddComponent<Matchine>();
            data.matchineType = kinds[i];
            data.total_levels = 3;
            // A machine with no activated count starts at level 0; here that is only the warmer.
            data.current_level = activated[i] > 0 ? 1 : 0;
            data.price_to_upgrade_coin = 150;
            data.price_to_upgrade_dimond = 4;
            data.xp_level_to_upgrade = 1;
            data.prepair_time = prepair[i];
            // The amount taken off per level is 1 only where there is a time to shorten, so the
            // table and the warmer get 0.
            data.prepair_time_to_subtract_next = prepair[i] > 0 ? 1 : 0;
            data.activated_total = activated[i];
            data.activated_total_to_add_next = 1;
            matchine_page.matchine_item[i] = item;
            matchine_page.matchine_level_parent[i] = upgrade_item_children(item);
            ui.right_matchine[i] = item.AddComponent<Image>();
        }
        // The machine page reuses the ingredient page's sprite objects.
        matchine_page.empty_level = ingredient_page.empty_level;
        matchine_page.fill_level = ingredient_page.fill_level;
        matchine_page.xp_text = text("xp_txt", ui.child_matchine);
        matchine_page.icon_matchine = make("icon", ui.child_matchine).AddComponent<Image>();
        matchine_page.name_txt = text("name_txt", ui.child_matchine);
        matchine_page.prePair_time_txt = text("prepair_time_txt", ui.child_matchine);
        matchine_page.number_txt = text("number_txt", ui.child_matchine);
        matchine_page.dimond_required_txt = text("dimond_required_txt", ui.child_matchine);
        matchine_page.coin_required_txt = text("coin_required_txt", ui.child_matchine);
        // Each set has four sprites, named from _1 to _4.
        matchine_page.matchine_Img = sprites("matchine", 4);
        matchine_page.cola_lock_unlock_sprite = sprites("cola", 4);
        matchine_page.tray_lock_unlock_sprite = sprites("tray", 4);
        matchine_page.oven_lock_unlock_sprite = sprites("oven", 4);
        matchine_page.attemperator_lock_unlock_sprite = sprites("attemperator", 4);
        matchine_page.matchineScrollRect = make("scroll", ui.child_matchine).AddComponent<ScrollRect>();
        // Indexes follow kinds: 0 cola, 1 table, 2 fry pan, 3 warmer.
        game.matchine_cola = matchine_page.matchine_item[0];
        game.matchine_table = matchine_page.matchine_item[1];
        game.matchine_fryPan = matchine_page.matchine_item[2];
        game.matchine_attemperator = matchine_page.matchine_item[3];
        game.matchine_UI_upgrade_gamePlay = ui.child_matchine;
        prefrences.matchine_parent = matchines;

        // Three extra items get the same children as the others but no Items or Matchine
        // component.
        ui.right_extra = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject extra = make("extra_" + (i + 1), ui.child_extra);
            upgrade_item_children(extra);
            ui.right_extra[i] = extra.AddComponent<Image>();
        }
    }

    // An upgrade item's children: its icon, its level pips (returned) and the lock that shakes.
    static GameObject upgrade_item_children(GameObject item)
    {
        // Child 0 is the icon, child 1 the pips and child 2 the lock.
        make("icon", item);
        GameObject pips = make("pips", item);
        // Five pips for every item, also for machines whose total_levels is 3.
        for (int i = 1; i <= 5; i++) make("pip_" + i, pips).AddComponent<Image>();
        // The lock starts hidden, with its Animator disabled.
        make("lock", item, 0, 0, false).AddComponent<Animator>().enabled = false;
        return pips;
    }

    void build_game_panels(UI_Manager ui, Sound_Manager sound, GameObject canvas)
    {
        // The level's HUD.
        GameObject hud = make("gamePlay_panel", canvas, 0, 0, false);
        // The HUD starts inactive; Host's status adds level details only while this object is
        // active.
        panels["gamePlay"] = ui.gamePlay_panel = hud;
        Playing_Level playing = hud.AddComponent<Playing_Level>();
        playing.remainCustomer = text("remain_customer_txt", hud);
        playing.plaingLevel = text("level_txt", hud);
        playing.coin_txt = text("level_coin_txt", hud);
        playing.coin_slider = slider("coin_slider", hud);
        playing.parent_star = star_row(hud);
        playing.timer_txt = text("timer_txt", hud);
        // The timer's Animator is disabled.
        playing.timer_txt.gameObject.AddComponent<Animator>().enabled = false;
        ui.reward_parent = make("rewards", hud);
        // One reward, reward_1, starts hidden under the rewards parent.
        make("reward_1", ui.reward_parent, 0, 0, false);

        ui.target_panel = make("target_panel", canvas, 0, 0, false);
        panels["target"] = ui.target_panel;
        ui.target_txt_targetPanel = text("target_txt", ui.target_panel);
        ui.target_heading = text("target_heading", ui.target_panel);

        // Complete: child 1 holds the star row; fail: child 0 does.
        ui.complete_panel = make("complete_panel", canvas, 0, 0, false);
        // The title is child 0, so the box with the star row is child 1.
        panels["complete"] = ui.complete_panel;
        make("title", ui.complete_panel);
        GameObject complete_box = make("complete_box", ui.complete_panel);
        star_row(complete_box);
        ui.fail_panel = make("fail_panel", canvas, 0, 0, false);
        panels["fail"] = ui.fail_panel;
        GameObject fail_box = make("fail_box", ui.fail_panel);
        star_row(fail_box);
        // In these three arrays index 0 is the complete page and index 1 the fail page.
        ui.customer_served = new[] { text("customer_served", complete_box), text("customer_served", fail_box) };
        ui.tip_earned = new[] { text("tip_earned", complete_box), text("tip_earned", fail_box) };
        ui.coin_earned = new[] { text("coin_earned", complete_box), text("coin_earned", fail_box) };

        // Confetti on the complete page, spawned from a piece kept outside the scene's tree.
        Decoration_Manager decoration = make("decoration", ui.complete_panel).AddComponent<Decoration_Manager>();
        // The front layer is a plain child of the complete panel.
        decoration.deco_front = make("deco_front", ui.complete_panel);
        decoration.deco_sprite = sprites("confetti", 3);
        // The template's parent is an inactive root, so the template stays inactive in the
        // hierarchy.
        GameObject piece = make("confetti", make("prefabs", null, 0, 0, false));
        piece.AddComponent<Image>();
        piece.AddComponent<Rigidbody2D>();
        piece.AddComponent<Decoration_items>();
        decoration.deco_prefeb = piece;

        GameObject loading = make("loading_panel", canvas, 0, 0, false);
        panels["loading"] = ui.loading_panel = loading;
        // This Loading keeps its default loadingType.
        loading.AddComponent<Loading>();
        slider("loading_Slider", make("loading_box", loading));

        // The ingredient unlock page: its image, and the name under it.
        ui.ingredient_unlock_panel = make("ingredient_unlock_panel", canvas, 0, 0, false);
        panels["ingredientUnlock"] = ui.ingredient_unlock_panel;
        GameObject unlock_box = make("unlock_box", ui.ingredient_unlock_panel);
        make("title", unlock_box);
        // The path is unlock_item, then unlock_image, with the name text as the image's child.
        GameObject unlock_image = make("unlock_image", make("unlock_item", unlock_box));
        unlock_image.AddComponent<Image>();
        text("unlock_name", unlock_image);
        // Five sprites and five names, paired by index: index 0 is Chicken and index 4
        // Attemperator.
        ui.ingredient_unlock_sprite = sprites("unlock", 5);
        ui.ingredient_unlock_name = new[] { "Chicken", "Tomatto", "Chees", "Salad", "Attemperator" };
    }

    void build_kitchen(UI_Manager ui, Game_Manager game, Damo_Manager damo)
    {
        // The kitchen starts inactive, and ui and game hold the same object.
        GameObject kitchen = make("kitchen", null, 0, 0, false);
        ui.kitchen = game.kitchen = kitchen;
        // The floor under the whole kitchen, made first so that every other collider wins the ray cast.
        box(make("BgCollider", kitchen, 540, 960), 1080, 1920);

        // Cheese, tomato and salad bowls: a touch hands out the bowl's grandchild.
        RawMaterial_Manager bowls = make("bowls", kitchen).AddComponent<RawMaterial_Manager>();
        // All three sizes are 1.
        bowls.size_X = bowls.size_Y = bowls.size_Z = 1;
        // The bowls share y 300 at x 200, 400 and 600.
        bowls.cheez_obj = bowl("Chees", "chees_noCollider", kitchen, 200);
        bowls.tomatto_obj = bowl("Tomatto", "tomatto_noCollider", kitchen, 400);
        bowls.salad_obj = bowl("Salad", "salad_noCollider", kitchen, 600);
        GameObject dustbin = make("Dustbin", kitchen, 900, 300);
        // The dustbin's collider is tagged Dustbin and is kept for the tutorial.
        BoxCollider2D dustbin_collider = box(dustbin, 150, 150, "Dustbin");
        make("bin", dustbin);
        // The highlight starts hidden, at the dustbin's own place.
        make("highlight", dustbin, 900, 300, false);

        // The tray: each slot's child 0 is its lock, child 1 holds its bun.
        Tray_Manager tray = make("tray", kitchen).AddComponent<Tray_Manager>();
        tray.tray_pos_arr = new GameObject[4];
        tray.tray_available_pos = new int[4];
        // Each name becomes one child of the burger and the sprite its renderer shows, made in
        // this order.
        string[] layers = { "1_bun", "2_chiken", "3_petty", "4_chees", "5_tomatto", "6_salad", "7_bun" };
        BoxCollider2D first_burger = null;
        for (int i = 0; i < 4; i++)
        {
            // Slots sit at x 150, 350, 550 and 750 on row y 500.
            float x = 150 + 200 * i;
            GameObject slot = make("tray_" + (i + 1), tray.gameObject, x, 500);
            tray.tray_pos_arr[i] = slot;
            make("lock", slot, x, 500);
            // The burger hangs under the slot's holder and starts hidden, so a slot shows no bun
            // until one is placed.
            GameObject burger = make("Burger_" + (i + 1), make("tray_" + (i + 1) + "_holder", slot, x, 500), x, 500, false);
            BoxCollider2D collider = box(burger, 150, 120, "moving_obj");
            // Only the first slot's burger collider is kept, for the tutorial.
            if (i == 0) first_burger = collider;
            sprite_renderer(burger, "bun");
            foreach (string layer in layers) sprite_renderer(make(layer, burger, x, 500), layer);
            burger.AddComponent<burger_ingredients_manager>();
        }
        // The bun source is not tagged, unlike the moving burgers.
        GameObject bun_source = make("Burger", kitchen, 950, 500);
        BoxCollider2D bun_collider = box(bun_source, 150, 120);

        // The pans: each slot's Slider_Oven_Manager holds the pan (lock, food, bar).
        Oven_Manager oven = make("oven", kitchen).AddComponent<Oven_Manager>();
        oven.oven_pos_arr = new GameObject[4];
        oven.oven_centre_obj = new GameObject[4];
        oven.oven_available_pos = new int[4];
        for (int i = 0; i < 4; i++)
        {
            float x = 150 + 200 * i;
            GameObject slot = make("oven_" + (i + 1), oven.gameObject, x, 750);
            GameObject pan = make("oven_" + (i + 1) + "_pan", slot, x, 750);
            make("lock", pan, x, 750);
            GameObject food = make("oven_" + (i + 1) + "_obj", pan, x, 750);
            // The bar starts hidden, 80 pixels above the pan.
            GameObject bar = make("oven_" + (i + 1) + "_bar", pan, x, 830, false);
            GameObject fill = make("fill", bar, x, 830);
            sprite_renderer(fill, "bar");
            Slider_Oven_Manager cook = slot.AddComponent<Slider_Oven_Manager>();
            cook.parent_obj = food;
            // The component gets the fill, not the bar; the fill carries the bar's sprite.
            cook.slider = fill;
            cook.final_petty = new Sprite("petty_cooked");
            cook.final_chiken = new Sprite("chiken_cooked");
            // Each pan's food object holds a hidden chicken and a hidden patty, each tagged
            // moving_obj, with slider_enable pointing back at the slot that holds the pan's
            // Slider_Oven_Manager.
            foreach (string name in new[] { "chiken", "petty" })
            {
                GameObject item = make(name, food, x, 750, false);
                box(item, 120, 120, "moving_obj");
                slider_enable enable = item.AddComponent<slider_enable>();
                enable.slider_obj = slot;
                enable.initial_sprite = new Sprite(name + "_raw");
                sprite_renderer(item, name + "_raw");
            }
            oven.oven_pos_arr[i] = slot;
            oven.oven_centre_obj[i] = food;
        }
        // The patty and chicken sources stand at y 700 and 850, 150 pixels apart, with boxes 100
        // pixels high.
        GameObject petty_source = make("Petty", kitchen, 950, 700);
        BoxCollider2D petty_collider = box(petty_source, 150, 100);
        GameObject chiken_source = make("Chiken", kitchen, 950, 850);
        BoxCollider2D chiken_collider = box(chiken_source, 150, 100);

        // The warmer: each slot's child 0 is the centre that takes food, child 1 its lock.
        Attemperator_Manager warmer = make("attemperator", kitchen).AddComponent<Attemperator_Manager>();
        warmer.attemperator_pos_arr = new GameObject[4];
        warmer.attemperator_centre_obj = new GameObject[4];
        warmer.attemperator_available_pos = new int[4];
        for (int i = 0; i < 4; i++)
        {
            float x = 150 + 200 * i;
            GameObject slot = make("attemperator_" + (i + 1), warmer.gameObject, x, 1000);
            GameObject centre = make("attemperator_" + (i + 1) + "_centre", slot, x, 1000);
            // The centre's collider is tagged Attemperator and starts disabled.
            box(centre, 150, 150, "Attemperator").enabled = false;
            make("lock", slot, x, 1000);
            foreach (string name in new[] { "chiken", "petty" })
            {
                // Each centre holds a hidden cooked chicken and a hidden cooked patty.
                GameObject item = make(name, centre, x, 1000, false);
                box(item, 120, 120, "moving_obj");
                sprite_renderer(item, name + "_cooked");
            }
            warmer.attemperator_pos_arr[i] = slot;
            warmer.attemperator_centre_obj[i] = centre;
        }
        // Game_Manager holds the warmer's parent object.
        game.matchine_attemperator_gamePlay = warmer.gameObject;

        // The cola machines: each fills its cup; a ready cup is served as a drink (value 1).
        Drink_Manager drinks = make("cola", kitchen).AddComponent<Drink_Manager>();
        // Three machines sit at x 150, 350 and 550 on row y 1200.
        drinks.drinks_matchines = new GameObject[3];
        BoxCollider2D first_cup = null;
        for (int i = 0; i < 3; i++)
        {
            float x = 150 + 200 * i;
            GameObject machine = make("cola_" + (i + 1), drinks.gameObject, x, 1200);
            GameObject cup = make("Cup", machine, x, 1200);
            BoxCollider2D collider = box(cup, 120, 150, "moving_obj");
            // Only the first cup's collider is kept, for the tutorial.
            if (i == 0) first_cup = collider;
            sprite_renderer(cup, "cup");
            make("drink", cup, x, 1200);
            burger_ingredients_manager drink = cup.AddComponent<burger_ingredients_manager>();
            drink.isBurger = false;
            drink.burger_value_index = 1;
            Cold_Drink_Manager cola = cup.AddComponent<Cold_Drink_Manager>();
            // Light and drop sit 100 pixels above the cup, under the machine, not under the cup.
            cola.drink_light = sprite_renderer(make("light", machine, x, 1300), "light");
            cola.drinkDropObj = make("drop", machine, x, 1300);
            drinks.drinks_matchines[i] = machine;
        }

        // Covers over the locked sources, in the order they are lifted: chicken (level 4),
        // tomato (6), cheese (8), salad (12). A cover takes the touch meant for its source.
        ui.ingredient_convers = new GameObject[4];
        // Each cover sits at its source's position: the chicken source at 950,850, then the
        // tomato, cheese and salad bowls at y 300.
        float[][] covered = { new float[] { 950, 850 }, new float[] { 400, 300 }, new float[] { 200, 300 }, new float[] { 600, 300 } };
        for (int i = 0; i < 4; i++)
        {
            ui.ingredient_convers[i] = make("cover_" + (i + 1), kitchen, covered[i][0], covered[i][1]);
            box(ui.ingredient_convers[i], 150, 150);
        }

        // Customers go under the kitchen; the returned collider is the middle counter's coin.
        BoxCollider2D second_coin = build_customers(ui, game, kitchen);

        // The tutorial gets these colliders: the bun source, the patty source, the first cup, the
        // first tray burger and the middle coin.
        damo.burgerCollider = bun_collider;
        damo.pettyCollider = petty_collider;
        damo.colaCollider = first_cup;
        damo.emptyBurgerCollider = first_burger;
        damo.coinCollider = second_coin;
        // The warmer's tutorial uses the chicken source and the dustbin.
        damo.attemperatorDamoCollider = new[] { chiken_collider, dustbin_collider };
    }

    static GameObject bowl(string name, string item, GameObject kitchen, float x)
    {
        // The source is tagged create_moving_obj and is returned as the bowl.
        GameObject source = make(name, kitchen, x, 300);
        box(source, 150, 150, "create_moving_obj");
        // The topping hangs under a holder whose name swaps _noCollider for _hand;
        // "chees_noCollider" goes under "chees_hand". It starts hidden, tagged moving_obj, with a
        // sprite but no collider.
        GameObject topping = make(item, make(item.Replace("_noCollider", "_hand"), source, x, 300), x, 300, false);
        topping.tag = "moving_obj";
        sprite_renderer(topping, item);
        return source;
    }

    // Six customers, more than the three counter spots so that a replacement finds one while the
    // leaving customer still walks out, come from off screen to the spots; each spot has its coin below.
    static BoxCollider2D build_customers(UI_Manager ui, Game_Manager game, GameObject kitchen)
    {
        // Customers, start and end points, counters and coins all hang under one parent in the
        // kitchen.
        GameObject parent = make("customers", kitchen);
        ui.customer_parent = parent;
        Customers_Manager manager = make("Customers_Manager", null).AddComponent<Customers_Manager>();
        // Start and end points share positions at each side, x -300 and 1400, on the counter row y
        // 1600.
        manager.starting_position = new[] { make("start_left", parent, -300, 1600).transform, make("start_right", parent, 1400, 1600).transform };
        manager.ending_position = new[] { make("end_left", parent, -300, 1600).transform, make("end_right", parent, 1400, 1600).transform };
        manager.waiting_position = new Transform[3];
        manager.waiting_position_status = new bool[3];
        manager.CoinTip = new GameObject[3];
        BoxCollider2D second_coin = null;
        for (int i = 0; i < 3; i++)
        {
            // Counters sit at x 200, 540 and 880; each coin sits 230 pixels below at y 1370.
            float x = 200 + 340 * i;
            manager.waiting_position[i] = make("counter_" + (i + 1), parent, x, 1600).transform;
            // The coin holder starts hidden; Host's status lists only active holders as coins out.
            GameObject coin_tip = make("coin_tip_" + (i + 1), parent, x, 1370, false);
            GameObject coin = make("coin", coin_tip, x, 1370);
            BoxCollider2D collider = box(coin, 100, 100, "CoinTip");
            // Index 1, the middle counter at x 540, is the coin the tutorial uses.
            if (i == 1) second_coin = collider;
            coin.AddComponent<coinTip>();
            make("tip", coin, x, 1370);
            manager.CoinTip[i] = coin_tip;
        }
        // In unlock order, so that the first get_ingredients_to_unlock() orders of each level need
        // only what is unlocked by then: chicken at level 4, tomato at 6, cheese at 8, salad at 12.
        manager.orders = new[] { Order_Type.drink, Order_Type.petty, Order_Type.chiken, Order_Type.petty_tomatto, Order_Type.chiken_tomatto,
            Order_Type.petty_cheez, Order_Type.chiken_cheez, Order_Type.petty_tomatto_cheez, Order_Type.chiken_tomatto_cheez,
            Order_Type.petty_salad, Order_Type.chiken_salad, Order_Type.petty_tomatto_salad, Order_Type.petty_salad_cheez,
            Order_Type.chiken_tomatto_salad, Order_Type.chiken_salad_cheez, Order_Type.petty_tomatto_salad_cheez, Order_Type.chiken_tomatto_salad_cheez };
        // Each order's image is named after its enum value, at the same index.
        manager.orders_images = new Sprite[manager.orders.Length];
        for (int i = 0; i < manager.orders.Length; i++) manager.orders_images[i] = new Sprite(manager.orders[i].ToString());
        manager.transparent_img = new Sprite("transparent");

        manager.customers = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            // Customers start hidden off the left side, at the left start point.
            GameObject customer = make("customer_" + (i + 1), parent, -300, 1600, false);
            box(customer, 200, 300, "Customer");
            Activated_Customer_Manager person = customer.AddComponent<Activated_Customer_Manager>();
            // The mouth sits 50 pixels above the customer's own position.
            person.mouth = sprite_renderer(make("mouth", customer, -300, 1650), "mouth");
            person.mouth_expression = sprites("face", 4);
            person.waiting_bar = make("waiting_bar", customer, -300, 1760);
            // The bubble starts hidden; order_1 and order_2 sit 50 pixels either side of it, each
            // with a hidden tick.
            person.orger_BG = make("order_bg", customer, -300, 1800, false);
            person.orger_BG.AddComponent<Animator>();
            person.order_1 = sprite_renderer(make("order_1", person.orger_BG, -350, 1800), "order");
            person.order_2 = sprite_renderer(make("order_2", person.orger_BG, -250, 1800), "order");
            person.tick_1 = make("tick_1", person.orger_BG, -350, 1800, false);
            person.tick_2 = make("tick_2", person.orger_BG, -250, 1800, false);
            // Even indexes are male, so customer_1, customer_3 and customer_5 are male.
            person.isMale = i % 2 == 0;
            person.movingSpeed = 400;
            person.waitingSpeed = 0.01f;
            manager.customers[i] = customer;
        }
        // Game_Manager shares the manager's array, not a copy.
        game.characters = manager.customers;
        return second_coin;
    }
}
