/*
 * Drives the timer bar for one oven slot. OnEnable hides the slot's chicken (child 0), patty
 * (child 1) and the timer object (child 2 of the parent), and picks a fill speed from the prep
 * time in Game_Manager. Start records the full bar height and collapses the bar. Each frame during
 * play, while a food child is active and no longer moving, the bar fills green to full height,
 * then refills red. On the first red frame the food's sprite becomes its cooked sprite. When the
 * red fill is complete, the food is tinted black and the slider stops until it is enabled again.
 */
using UnityEngine;

public class Slider_Oven_Manager : MonoBehaviour
{
    public GameObject parent_obj;
    public GameObject slider;
    private float max_slider_value_Y;
    /// <summary>
    /// Static, so the last value set by any slot's OnEnable applies to every slot.
    /// </summary>
    public static float speed=0.1f;
    public Sprite final_petty;
    public Sprite final_chiken;
    int index = 0;
    public bool isSliderWork = true;
    public bool isGreen = true;
    void OnEnable()
    {
        parent_obj.transform.GetChild(0).gameObject.SetActive(false);
        parent_obj.transform.GetChild(1).gameObject.SetActive(false);
        parent_obj.transform.parent.GetChild(2).gameObject.SetActive(false);
        isGreen = true;
        isSliderWork = true;
        // A higher prep time gives a slower fill. Example: prep time 5 sets 0.13 per second, so a
        // bar of full height 1 takes about 7.7 seconds per phase. Below 3 no branch matches, and
        // the previous speed is kept.
        if (Game_Manager.instance.get_fryPan_matchine_prepair_time() >= 6)
        {
            speed = 0.11f;
        }
        else if (Game_Manager.instance.get_fryPan_matchine_prepair_time() >= 5)
        {
            speed = 0.13f;
        }
        else if (Game_Manager.instance.get_fryPan_matchine_prepair_time() >= 4)
        {
            speed = 0.16f;
        }
        else if (Game_Manager.instance.get_fryPan_matchine_prepair_time() >= 3)
        {
            speed = 0.2f;
        }
    }
    void Start()
    {
        // Recorded once, in Start. OnEnable does not touch the bar's scale, so later re-enables
        // keep whatever height and colour the bar had.
        max_slider_value_Y = slider.transform.localScale.y;
        slider.transform.localScale = new Vector3(slider.transform.localScale.x, 0);
        slider.GetComponent<SpriteRenderer>().color = Color.green;
    }

    void Update()
    {
        check_slider_workable();
    }
    void check_slider_workable()
    {
        if(isSliderWork && Game_Manager.gameStatus==Game_Status.playing)
        {
            // Food counts only when its child is active and its slider_enable component reports it
            // is not moving, so the timer waits until placement finishes.
            if ((parent_obj.transform.GetChild(0).gameObject.activeSelf && !(parent_obj.transform.GetChild(0).gameObject.GetComponent<slider_enable>().isMoving)) ||
                (parent_obj.transform.GetChild(1).gameObject.activeSelf && !(parent_obj.transform.GetChild(1).gameObject.GetComponent<slider_enable>().isMoving)))
            {
                parent_obj.transform.parent.GetChild(2).gameObject.SetActive(true);
                if (isGreen)
                {
                    slider.GetComponent<SpriteRenderer>().color = Color.green;
                    // The bar grows by speed times deltaTime each frame until it reaches the
                    // height recorded in Start.
                    if (slider.transform.localScale.y < max_slider_value_Y)
                    {
                        slider.transform.localScale = new Vector3(slider.transform.localScale.x, slider.transform.localScale.y+ speed * Time.deltaTime);
                    }
                    else
                    {
                        // The bar restarts at zero in red, and the next frame takes the red
                        // branch.
                        isGreen = false;
                        slider.transform.localScale = new Vector3(slider.transform.localScale.x, 0);
                        slider.GetComponent<SpriteRenderer>().color = Color.red;
                    }
                }
                else if (!isGreen)
                {
                    // In this demo step, and with attemperatorBoolean set to 1, the food is held
                    // as cooked and the burn phase never advances.
                    if(Damo_Manager.isDamo  && Damo_Manager.instance.isActivate_damo(12))
                    {
                        parent_obj.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite=final_petty;
                        return;
                    }
                    if (PlayerPrefs.GetInt("attemperatorBoolean", 0) == 1)
                    {
                        // The tutorial step is shown only if it is not already active. The cooked
                        // sprite is then set once, and the early return keeps the bar from
                        // growing, so the food never reaches the black state.
                        if (!Damo_Manager.instance.isActivate_damo(27))
                        {
                            Damo_Manager.instance.showDamo(27);
                        }
                        // Chicken (child 0) or patty (child 1) turns cooked once, with the ready sound.
                        int food = parent_obj.transform.GetChild(0).gameObject.activeSelf ? 0 : 1;
                        Sprite cooked = food == 0 ? final_chiken : final_petty;
                        if (parent_obj.transform.GetChild(food).gameObject.GetComponent<SpriteRenderer>().sprite != cooked)
                        {
                            parent_obj.transform.GetChild(food).gameObject.GetComponent<SpriteRenderer>().sprite = cooked;
                            Sound_Manager.instance.play_ready_petty_chiken_drink_sound();
                        }
                        return;
                    }
                    slider.GetComponent<SpriteRenderer>().color = Color.red;
                    if (slider.transform.localScale.y < max_slider_value_Y)
                    {
                        slider.transform.localScale = new Vector3(slider.transform.localScale.x, slider.transform.localScale.y + speed * Time.deltaTime);
                        // This runs only on the first red frame: the sprite is swapped and the
                        // ready sound plays once. After that the sprite already matches, so
                        // neither happens again. Chicken is checked before patty.
                        if (parent_obj.transform.GetChild(0).gameObject.activeSelf && parent_obj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite!= final_chiken)
                        {
                            parent_obj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite=final_chiken;
                            Sound_Manager.instance.play_ready_petty_chiken_drink_sound();
                        }
                        else if(parent_obj.transform.GetChild(1).gameObject.activeSelf && parent_obj.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite != final_petty)
                        {
                            parent_obj.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite =final_petty;
                            Sound_Manager.instance.play_ready_petty_chiken_drink_sound();
                        }
                    }
                    else
                    {
                        // Clearing isSliderWork stops all later Update work for this slot until
                        // OnEnable sets it back to true. The bar is hidden and reset to zero and
                        // green.
                        isSliderWork = false;
                        parent_obj.transform.parent.GetChild(2).gameObject.SetActive(false);
                        slider.transform.localScale = new Vector3(slider.transform.localScale.x, 0);
                        slider.GetComponent<SpriteRenderer>().color = Color.green;
                        if (parent_obj.transform.GetChild(0).gameObject.activeSelf && parent_obj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color!= Color.black)
                        {
                            parent_obj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color=Color.black;
                        }
                        else if (parent_obj.transform.GetChild(1).gameObject.activeSelf && parent_obj.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color != Color.black)
                        {
                            parent_obj.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color = Color.black;
                        }
                    }
                }
            }
            else
            {
                // With no settled food, only the timer object is hidden. The bar keeps its height
                // and phase.
                parent_obj.transform.parent.GetChild(2).gameObject.SetActive(false);
            }
        }
        index++;
    }
}
