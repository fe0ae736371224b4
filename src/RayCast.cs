/*
 * Lets the player drag kitchen items with a single touch and drop them on burgers, customers, a
 * dustbin or an attemperator, while the game status is playing. Each frame Update turns the
 * pointer position into a world point and raycasts there, storing the hit in a field that every
 * helper reads. On touch began it picks up an item, on move and stationary it keeps the item under
 * the finger, and on touch ended it chooses a drop handler by what the ray hit. Picking up
 * enlarges the item and raises its sorting order, and every return path undoes both. The held item
 * stays in movingObj until a frame with no touches sends it back and clears it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RayCast : MonoBehaviour {

    /// <summary>
    /// Converts the pointer's screen position into world space for the raycast.
    /// </summary>
    public Camera camera;
    public Text info;
    /// <summary>
    /// The item currently carried by the finger, or null when the hand is empty; pickup only
    /// happens while it is null.
    /// </summary>
    GameObject movingObj;
    /// <summary>
    /// World position of the pointer this frame; the carried item is drawn 0.3 left and 0.3 above
    /// it.
    /// </summary>
    Vector2 worldPoint;
    /// <summary>
    /// Result of this frame's raycast, shared with every helper below, which all read hit.collider
    /// instead of taking it as a parameter.
    /// </summary>
    RaycastHit2D hit;

    /// <summary>
    /// Local scale of the item at pickup, kept so it can be restored when the item is dropped or
    /// returned.
    /// </summary>
    Vector3 temp_Size;

    /// <summary>
    /// The dustbin whose highlight child is on while an item hovers over it, or null when none is
    /// highlighted.
    /// </summary>
    GameObject temp_Dustbin;

    /// <summary>
    /// Runs each frame and does nothing unless the game is playing, so a paused game neither picks
    /// up nor drops items.
    /// </summary>
    void Update()
    {
        if (Game_Manager.gameStatus == Game_Status.playing)
        {
            // Input.mousePosition is read even though the branch is keyed on touches; the touch
            // phase decides what to do with the point.
            if (Input.touchCount > 0)
            {
                worldPoint = camera.ScreenToWorldPoint(Input.mousePosition);
                // A zero-length direction makes the ray test only the colliders that overlap the
                // point itself.
                hit = Physics2D.Raycast(worldPoint, Vector2.zero);
                
                // Touch began
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    // Picks up or spawns an item under the finger and runs any tap action for the
                    // hit object's name.
                    hit_movingObj();
                    // Snaps the new item beside the finger at once, so it does not sit at its slot
                    // for a frame.
                    if (movingObj != null)
                        movingObj.transform.position = new Vector3(worldPoint.x - 0.3f, worldPoint.y + 0.3f);
                }
                
                // Touch moved
                else if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    if (movingObj != null)
                    {
                        movingObj.transform.position = new Vector3(worldPoint.x - 0.3f, worldPoint.y + 0.3f);

                        // Over a dustbin with a droppable item, the bin's second child is shown as
                        // a highlight and the bin is remembered so the highlight can be turned off
                        // later.
                        if (hit.collider.gameObject.tag == "Dustbin" && movingObj.tag == "moving_obj")
                        {
                            hit.collider.gameObject.transform.GetChild(1).gameObject.SetActive(true);
                            temp_Dustbin = hit.collider.gameObject;
                        }
                        else if (hit.collider.gameObject.tag != "Dustbin" && temp_Dustbin != null)
                        {
                            temp_Dustbin.transform.GetChild(1).gameObject.SetActive(false);
                            temp_Dustbin = null;
                        }

                        // Items sitting on an oven have a slider_enable flag that is set while
                        // they are being dragged.
                        if (movingObj.transform.parent.gameObject.name.Contains("oven_"))
                            movingObj.GetComponent<slider_enable>().isMoving = true;
                    }
                }
                
                // Touch stationary
                else if (Input.GetTouch(0).phase == TouchPhase.Stationary)
                {
                    // Stationary touches keep repositioning too, because the world point can still
                    // change when the camera moves.
                    if (movingObj != null)
                    {
                        movingObj.transform.position = new Vector3(worldPoint.x - 0.3f, worldPoint.y + 0.3f);
                    }
                }

                // Touch ended
                else if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    if (movingObj != null)
                    {

                        // Drop handlers are tried in order and only the first match runs:
                        // ingredient on a burger, burger or cup on a customer, item in the
                        // dustbin, food on an attemperator, background, then the fallback return.
                        // Handlers other than the background and fallback return the item without
                        // clearing movingObj; the next frame with no touches clears it.
                        if (hit.collider.name.Contains("Burger_") && movingObj.tag == "moving_obj" && !movingObj.name.Contains("Burger_"))
                            hit_Burger_AND_moving_tag_MovingObj_AND_notName_Burger_(movingObj);

                        else if (hit.collider.tag == "Customer" && (movingObj.name.Contains("Burger_") || movingObj.name.Contains("Cup")))
                            hit_Customer_nameContain_Burger_OR_Cup(movingObj);
                            

                        else if (hit.collider.gameObject.tag == "Dustbin" && movingObj.tag == "moving_obj")
                            hit_Dustbin_AND_movingObj(movingObj);
                        
                        else if (hit.collider.tag == "Attemperator" && movingObj.tag == "moving_obj" && !movingObj.name.Contains("Burger_") 
                            && movingObj.GetComponent<SpriteRenderer>().color != Color.black)
                            hit_Attemperator_AND_movingObj_AND_notBurger(movingObj);

                        else if (hit.collider.gameObject.name == "BgCollider" && movingObj.tag == "moving_obj")
                        {
                            StopCoroutine(change_scale(movingObj, Mathf.FloorToInt(temp_Size.x)));
                            // Dropping on the background sends the item back to its slot and
                            // clears movingObj once it arrives.
                            StartCoroutine(translate_position(movingObj, Vector3.zero, true));
                        }

                        else
                        {
                            // Fallback drop: the oven drag flag is cleared, then the item goes
                            // back to its slot.
                            if (movingObj.transform.parent.gameObject.name.Contains("oven_"))
                                movingObj.GetComponent<slider_enable>().isMoving = false;

                            StopCoroutine(change_scale(movingObj, Mathf.FloorToInt(temp_Size.x)));
                            StartCoroutine(translate_position(movingObj, Vector3.zero, true));
                        }

                        // Undoes the +10 sorting order given at pickup, whichever handler ran, so
                        // the order goes back to its resting value.
                        Sprite_order_in_Layer(movingObj, false);
                    }

                    else if(movingObj == null && hit.collider.tag == "CoinTip" && hit.collider.name == "coin")
                    {
                        Playing_Level.instance.add_noOfCoin(hit.collider.gameObject.GetComponent<coinTip>().noOfCoin);
                        Playing_Level.instance.add_noOfTips(hit.collider.gameObject.GetComponent<coinTip>().noOfTip);
                        hit.collider.transform.parent.gameObject.SetActive(false);

                        // Damo step 18 leads on to step 19 once a coin is collected.
                        if(Damo_Manager.isDamo && Damo_Manager.instance.isActivate_damo(18))
                        {
                            Damo_Manager.instance.showDamo(19);
                        }
                    }
                }
            }
            else if(Input.touchCount <= 0)
            {
                // With no touches, an item still held is sent back and movingObj is cleared; this
                // also finishes drops whose handlers did not clear it.
                if (movingObj != null)
                {
                    StopCoroutine(change_scale(movingObj, Mathf.FloorToInt(temp_Size.x)));
                    StartCoroutine(translate_position(movingObj, Vector3.zero, true));
                }
            }
        }
    }

    /// <summary>
    /// Picks up an existing item, spawns a new one from a source, or clears movingObj, then runs a
    /// tap action by the hit object's name. An item on an oven whose Slider_Oven_Manager, three
    /// parents up, reports isGreen cannot be taken, and a Cup cannot be taken until its drink is
    /// ready.
    /// </summary>
    void hit_movingObj()
    {
        if (hit.collider.tag == "moving_obj")
        {
            if (hit.collider.gameObject.transform.parent.gameObject.name.Contains("oven_") && hit.collider.gameObject.transform.parent.transform.parent.transform.parent.gameObject.GetComponent<Slider_Oven_Manager>().isGreen)
                return;
            else if (hit.collider.gameObject.name == "Cup" && !hit.collider.gameObject.GetComponent<Cold_Drink_Manager>().isDrinkReady)
                return;
            else if (movingObj == null)
            {
                // Pickup stores the original scale first, since change_scale and
                // translate_position restore from temp_Size.
                movingObj = hit.collider.gameObject;
                temp_Size = hit.collider.gameObject.transform.localScale;
                // Passes twice the x scale, floored; change_scale maps this to 2 when above 1,
                // else 1. Example: x = 1 gives 2 and scale 2; x = 0.8 gives 1 and scale 1.
                StartCoroutine(change_scale(movingObj, Mathf.FloorToInt(temp_Size.x + temp_Size.x)));
                Sprite_order_in_Layer(movingObj, true);

                // These items lose their own collider while carried, so rays at the finger go past
                // them to the target below; translate_position turns it back on.
                if (movingObj.name.Contains("Burger_") || movingObj.name.Contains("chiken") || movingObj.name.Contains("petty") || movingObj.name.Contains("Cup"))
                    movingObj.GetComponent<BoxCollider2D>().enabled = false;
            }
        }
        else if(hit.collider.tag == "create_moving_obj")
        {
            // Tapping a source activates its first child's first child and carries that as a new
            // item.
            if (movingObj == null)
            {
                movingObj = hit.collider.transform.GetChild(0).transform.GetChild(0).gameObject;
                movingObj.SetActive(true);

                temp_Size = hit.collider.transform.GetChild(0).transform.GetChild(0).gameObject.transform.localScale;
                StartCoroutine(change_scale(movingObj, Mathf.FloorToInt(temp_Size.x + temp_Size. x)));
                Sprite_order_in_Layer(movingObj, true);
            }
        }
        else
           movingObj = null;
        

        // Tap actions run after the pickup logic and depend only on the exact name of the hit
        // collider; names not listed do nothing.
        switch (hit.collider.name)
        {
            case "Burger":
                // Tapping the burger source adds a burger to the tray, and during Damo step 5
                // moves on to step 6 and enables the petty collider.
                Tray_Manager.instance.Add_burger();
                if(Damo_Manager.isDamo && Damo_Manager.instance.isActivate_damo(5))
                {
                    Damo_Manager.instance.showDamo(6);
                    Damo_Manager.instance.enablePettyCollider();
                }
                break;
            case "Petty":
                // Passing false to Add_Chiken_OR_Petty adds a petty; the "Chiken" case passes
                // true.
                Oven_Manager.instance.Add_Chiken_OR_Petty(false);

                if(Damo_Manager.isDamo)
                {
                    // During Damo step 6, step 7 is shown after one second; during step 11, step
                    // 12 after 0.4 seconds and the empty-burger collider is enabled.
                    if (Damo_Manager.instance.isActivate_damo(6))
                        StartCoroutine(showDamoLater(1,7));
                    else if (Damo_Manager.instance.isActivate_damo(11))
                    {
                        StartCoroutine(showDamoLater(0.4f, 12));
                        Damo_Manager.instance.enableEmptyBurgerCollider();
                    }
                }

                // This check is not guarded by isDamo: if step 26 is active, all Damo steps are
                // hidden and the attemperatorBoolean preference is set to 1.
                if (Damo_Manager.instance.isActivate_damo(26))
                {
                    Damo_Manager.instance.hide_allDamo();
                    PlayerPrefs.SetInt("attemperatorBoolean", 1);
                }

                break;
            case "Chiken":
                Oven_Manager.instance.Add_Chiken_OR_Petty(true);
                break;
            case "Chees":

                break;
            case "Tomatto":

                break;
            case "Salad":

                break;
        }
    }

    /// <summary>
    /// Waits the given seconds and then shows the given Damo step, so a step appears after the
    /// player's action has settled.
    /// </summary>
    IEnumerator showDamoLater(float time,int DamoIndex)
    {
        yield return new WaitForSeconds(time);
        Damo_Manager.instance.showDamo(DamoIndex);
    }

    /// <summary>
    /// Adds the carried ingredient to the burger under the finger and, if it was used, hides it and
    /// frees the oven or attemperator slot it came from. The item is always sent back to its slot
    /// afterwards, and movingObj stays set.
    /// </summary>
    void hit_Burger_AND_moving_tag_MovingObj_AND_notName_Burger_(GameObject movingObj)
    {
        bool move = false;
        GameObject parentObj = movingObj.transform.parent.gameObject;
        int index = -1;

        // Toppings named with "_noCollider" are added only when that topping is not yet shown on
        // the burger, so a topping cannot be added twice.
        if (movingObj.name.Contains("_noCollider"))
        {
            if (movingObj.name.Contains("chees_") && !hit.collider.gameObject.transform.Find("4_chees").gameObject.activeSelf)
            {
                hit.collider.gameObject.transform.Find("4_chees").gameObject.SetActive(true);
                hit.collider.gameObject.GetComponent<burger_ingredients_manager>().burger_ingredient_update();

                move = true;
            }
            else if (movingObj.name.Contains("tomatto_") && !hit.collider.gameObject.transform.Find("5_tomatto").gameObject.activeSelf)
            {
                hit.collider.gameObject.transform.Find("5_tomatto").gameObject.SetActive(true);
                hit.collider.gameObject.GetComponent<burger_ingredients_manager>().burger_ingredient_update();

                move = true;

            }
            else if (movingObj.name.Contains("salad_") && !hit.collider.gameObject.transform.Find("6_salad").gameObject.activeSelf)
            {
                hit.collider.gameObject.transform.Find("6_salad").gameObject.SetActive(true);
                hit.collider.gameObject.GetComponent<burger_ingredients_manager>().burger_ingredient_update();

                move = true;
            }
        }

        else if (movingObj.name == "chiken" && !hit.collider.gameObject.transform.Find("2_chiken").gameObject.activeSelf 
            && !hit.collider.gameObject.transform.Find("3_petty").gameObject.activeSelf && movingObj.GetComponent<SpriteRenderer>().color != Color.black)
        {
            hit.collider.gameObject.transform.Find("2_chiken").gameObject.SetActive(true);
            hit.collider.gameObject.GetComponent<burger_ingredients_manager>().burger_ingredient_update();

            move = true;

            // The slot index comes from the parent's exact name, 0 to 3 for slots 1 to 4; any
            // other name leaves it at -1 and -1 is still passed on.
            if (parentObj.name.Contains("oven_"))
            {
                if (parentObj.name == "oven_1_obj")
                    index = 0;
                else if (parentObj.name == "oven_2_obj")
                    index = 1;
                else if (parentObj.name == "oven_3_obj")
                    index = 2;
                else if (parentObj.name == "oven_4_obj")
                    index = 3;

                Oven_Manager.instance.Remove_Chiken_OR_Petty(index);
            }

           else if(parentObj.name.Contains("attemperator_"))
            {
                if (parentObj.name == "attemperator_1_centre")
                    index = 0;
                else if (parentObj.name == "attemperator_2_centre")
                    index = 1;
                else if (parentObj.name == "attemperator_3_centre")
                    index = 2;
                else if (parentObj.name == "attemperator_4_centre")
                    index = 3;

                Attemperator_Manager.instance.Remove_Chiken_OR_Petty(index);
                // The attemperator slot's collider is turned back on so another item can be
                // dropped onto the freed slot.
                parentObj.GetComponent<BoxCollider2D>().enabled = true;
            }
        }
        else if (movingObj.name == "petty" && !hit.collider.gameObject.transform.Find("3_petty").gameObject.activeSelf 
            && !hit.collider.gameObject.transform.Find("2_chiken").gameObject.activeSelf && movingObj.GetComponent<SpriteRenderer>().color != Color.black )
        {
            hit.collider.gameObject.transform.Find("3_petty").gameObject.SetActive(true);
            hit.collider.gameObject.GetComponent<burger_ingredients_manager>().burger_ingredient_update();

            move = true;

            if (parentObj.name.Contains("oven_"))
            {
                if (parentObj.name == "oven_1_obj")
                    index = 0;
                else if (parentObj.name == "oven_2_obj")
                    index = 1;
                else if (parentObj.name == "oven_3_obj")
                    index = 2;
                else if (parentObj.name == "oven_4_obj")
                    index = 3;

                Oven_Manager.instance.Remove_Chiken_OR_Petty(index);

                // During Damo step 12, taking a petty from an oven onto a burger shows step 13.
                if(Damo_Manager.isDamo && Damo_Manager.instance.isActivate_damo(12))
                    StartCoroutine(showDamoLater(0.3f, 13));
            }
            else if(parentObj.name.Contains("attemperator_"))
            {
                if (parentObj.name == "attemperator_1_centre")
                    index = 0;
                else if (parentObj.name == "attemperator_2_centre")
                    index = 1;
                else if (parentObj.name == "attemperator_3_centre")
                    index = 2;
                else if (parentObj.name == "attemperator_4_centre")
                    index = 3;

                Attemperator_Manager.instance.Remove_Chiken_OR_Petty(index);
                parentObj.GetComponent<BoxCollider2D>().enabled = true;
            }
            
        }
        else if (movingObj.transform.parent.gameObject.name.Contains("oven_"))
        {
            movingObj.GetComponent<slider_enable>().isMoving = false;
        }

        // A used ingredient is hidden before it is moved back, so it vanishes rather than showing
        // the return.
        if (move)
        {
            movingObj.SetActive(false);
        }
        
        StopCoroutine(change_scale(movingObj, Mathf.FloorToInt(temp_Size.x)));
        StartCoroutine(translate_position(movingObj, Vector3.zero));
    }

    /// <summary>
    /// Hands a burger or cup to a customer when it matches an open order and the customer accepts
    /// orders. A match hides the item, plays a sound, credits the price to the customer's
    /// totalCoins, shows that order's tick and counts it done; any other case sends the item back.
    /// A burger is also taken off the tray, while a drink's price comes from the third entry of the
    /// ingredient list.
    /// </summary>
    void hit_Customer_nameContain_Burger_OR_Cup(GameObject movingObj)
    {
        GameObject customerObj = hit.collider.gameObject;
        GameObject burger = movingObj.gameObject;

        // Customers with one order: only order 1 is checked, and only while it is not done.
        if(customerObj.GetComponent<Activated_Customer_Manager>().total_NoOfOrder == 1 && customerObj.GetComponent<Activated_Customer_Manager>().order_acceptable)
        {
            if (!customerObj.GetComponent<Activated_Customer_Manager>().is_order_1_done)
            {
                if (customerObj.GetComponent<Activated_Customer_Manager>().order_ID_1 == burger.GetComponent<burger_ingredients_manager>().burger_value_index)
                {
                    movingObj.SetActive(false);
                    StopCoroutine(change_scale(movingObj, Mathf.FloorToInt(temp_Size.x)));
                    StartCoroutine(translate_position(movingObj, Vector3.zero));

                    Sound_Manager.instance.play_accept_order_item_sound();

                    if (burger.GetComponent<burger_ingredients_manager>().isBurger)
                    {
                        int index = -1;
                        // The tray slot comes from the first of "_1" to "_4" found in the name;
                        // for example "Burger_3" gives slot 2.
                        if (movingObj.name.Contains("_1"))
                            index = 0;
                        else if (movingObj.name.Contains("_2"))
                            index = 1;
                        else if (movingObj.name.Contains("_3"))
                            index = 2;
                        else if (movingObj.name.Contains("_4"))
                            index = 3;

                        Tray_Manager.instance.Remove_burger(index);
                        Achivement_Manager.instance.add_noOfBurgerSold(1);
                        customerObj.GetComponent<Activated_Customer_Manager>().totalCoins += burger.GetComponent<burger_ingredients_manager>().burger_price;
                    }
                    else
                    {
                        Achivement_Manager.instance.add_noOfDrinkSold(1);
                        customerObj.GetComponent<Activated_Customer_Manager>().totalCoins += Game_Manager.instance.get_all_ingredient()[2].GetComponent<Items>().get_unit_price();
                    }

                    customerObj.GetComponent<Activated_Customer_Manager>().tick_1.SetActive(true);
                    customerObj.GetComponent<Activated_Customer_Manager>().is_order_1_done = true;
                    customerObj.GetComponent<Activated_Customer_Manager>().done_NoOfOrder += 1;
                }
                else
                {
                    StopCoroutine(change_scale(movingObj, Mathf.FloorToInt(temp_Size.x)));
                    StartCoroutine(translate_position(movingObj, Vector3.zero));
                }
            }
            
        }

        else if (customerObj.GetComponent<Activated_Customer_Manager>().total_NoOfOrder == 2 && customerObj.GetComponent<Activated_Customer_Manager>().order_acceptable)
        {
            // Set once the item fills an order, so one item never fills both orders; if both
            // orders want the same item, the first drop fills order 1 and the next fills order 2.
            bool done = false;

            if (!customerObj.GetComponent<Activated_Customer_Manager>().is_order_1_done && customerObj.GetComponent<Activated_Customer_Manager>().order_ID_1 == burger.GetComponent<burger_ingredients_manager>().burger_value_index)
            {
                movingObj.SetActive(false);
                StopCoroutine(change_scale(movingObj, Mathf.FloorToInt(temp_Size.x)));
                StartCoroutine(translate_position(movingObj, Vector3.zero));

                Sound_Manager.instance.play_accept_order_item_sound();

                if (burger.GetComponent<burger_ingredients_manager>().isBurger)
                {
                    int index = -1;
                    if (movingObj.name.Contains("_1"))
                        index = 0;
                    else if (movingObj.name.Contains("_2"))
                        index = 1;
                    else if (movingObj.name.Contains("_3"))
                        index = 2;
                    else if (movingObj.name.Contains("_4"))
                        index = 3;

                    Tray_Manager.instance.Remove_burger(index);
                    Achivement_Manager.instance.add_noOfBurgerSold(1);
                    customerObj.GetComponent<Activated_Customer_Manager>().totalCoins += burger.GetComponent<burger_ingredients_manager>().burger_price;
                    // During Damo step 14, handing over a burger shows step 15 after 0.3 seconds.
                    if (Damo_Manager.isDamo && Damo_Manager.instance.isActivate_damo(14))
                        StartCoroutine(showDamoLater(0.3f, 15));

                   
                }
                else
                {
                    Achivement_Manager.instance.add_noOfDrinkSold(1);
                    customerObj.GetComponent<Activated_Customer_Manager>().totalCoins += Game_Manager.instance.get_all_ingredient()[2].GetComponent<Items>().get_unit_price();
                }

                customerObj.GetComponent<Activated_Customer_Manager>().tick_1.SetActive(true);
                done = true;
                customerObj.GetComponent<Activated_Customer_Manager>().is_order_1_done = true;
                customerObj.GetComponent<Activated_Customer_Manager>().done_NoOfOrder += 1;
                
            }

            if (!customerObj.GetComponent<Activated_Customer_Manager>().is_order_2_done && !done && customerObj.GetComponent<Activated_Customer_Manager>().order_ID_2 == burger.GetComponent<burger_ingredients_manager>().burger_value_index)
            {
                movingObj.SetActive(false);
                StopCoroutine(change_scale(movingObj, Mathf.FloorToInt(temp_Size.x)));
                StartCoroutine(translate_position(movingObj, Vector3.zero));

                Sound_Manager.instance.play_accept_order_item_sound();

                if (burger.GetComponent<burger_ingredients_manager>().isBurger)
                {
                    int index = -1;
                    if (movingObj.name.Contains("_1"))
                        index = 0;
                    else if (movingObj.name.Contains("_2"))
                        index = 1;
                    else if (movingObj.name.Contains("_3"))
                        index = 2;
                    else if (movingObj.name.Contains("_4"))
                        index = 3;

                    Tray_Manager.instance.Remove_burger(index);
                    Achivement_Manager.instance.add_noOfBurgerSold(1);
                    customerObj.GetComponent<Activated_Customer_Manager>().totalCoins += burger.GetComponent<burger_ingredients_manager>().burger_price;

                    
                }
                else
                {
                    Achivement_Manager.instance.add_noOfDrinkSold(1);
                    customerObj.GetComponent<Activated_Customer_Manager>().totalCoins += Game_Manager.instance.get_all_ingredient()[2].GetComponent<Items>().get_unit_price();

                    // During Damo step 16, a drink that fills order 2 shows step 17 after 0.3
                    // seconds.
                    if(Damo_Manager.isDamo && Damo_Manager.instance.isActivate_damo(16))
                        StartCoroutine(showDamoLater(0.3f, 17));
                }

                customerObj.GetComponent<Activated_Customer_Manager>().tick_2.SetActive(true);
                done = true;
                customerObj.GetComponent<Activated_Customer_Manager>().is_order_2_done = true;
                customerObj.GetComponent<Activated_Customer_Manager>().done_NoOfOrder ++;
            }

            // An item that matched no open order goes back to its slot.
            if (!done)
            {
                StopCoroutine(change_scale(movingObj, Mathf.FloorToInt(temp_Size.x)));
                StartCoroutine(translate_position(movingObj, Vector3.zero));
            }
        }
        else
        {
            StopCoroutine(change_scale(movingObj, Mathf.FloorToInt(temp_Size.x)));
            StartCoroutine(translate_position(movingObj, Vector3.zero));
        }
    }
    
    /// <summary>
    /// Throws the carried item away: hides it, turns off the bin highlight, plays the dustbin sound
    /// and frees the slot it came from, a tray slot for burgers or an oven or attemperator slot
    /// otherwise.
    /// </summary>
    void hit_Dustbin_AND_movingObj(GameObject movingObj)
    {
        movingObj.SetActive(false);
        temp_Dustbin = null;
        // The highlight is turned off on the bin actually hit, and temp_Dustbin is cleared so the
        // move branch does not try to turn it off again.
        hit.collider.gameObject.transform.GetChild(1).gameObject.SetActive(false);

        StopCoroutine(change_scale(movingObj, Mathf.FloorToInt(temp_Size.x)));
        StartCoroutine(translate_position(movingObj, Vector3.zero));

        Sound_Manager.instance.play_dustbin_sound();

        if (movingObj.name.Contains("Burger_"))
        {
            int index = -1;
            if (movingObj.name.Contains("_1"))
                index = 0;
            else if (movingObj.name.Contains("_2"))
                index = 1;
            else if (movingObj.name.Contains("_3"))
                index = 2;
            else if (movingObj.name.Contains("_4"))
                index = 3;

            Tray_Manager.instance.Remove_burger(index);
        }
        else if(!movingObj.name.Contains("Burger_"))
        {
            GameObject parentObj = movingObj.transform.parent.gameObject;
            int index = -1;

            if (parentObj.name.Contains("oven_"))
            {
                if (parentObj.name == "oven_1_obj")
                    index = 0;
                else if (parentObj.name == "oven_2_obj")
                    index = 1;
                else if (parentObj.name == "oven_3_obj")
                    index = 2;
                else if (parentObj.name == "oven_4_obj")
                    index = 3;

                Oven_Manager.instance.Remove_Chiken_OR_Petty(index);

                // In Damo mode, binning an item from an oven always shows step 10.
                if(Damo_Manager.isDamo)
                    Damo_Manager.instance.showDamo(10);
            }

            if (parentObj.name.Contains("attemperator_"))
            {
                if (parentObj.name == "attemperator_1_centre")
                    index = 0;
                else if (parentObj.name == "attemperator_2_centre")
                    index = 1;
                else if (parentObj.name == "attemperator_3_centre")
                    index = 2;
                else if (parentObj.name == "attemperator_4_centre")
                    index = 3;

                Attemperator_Manager.instance.Remove_Chiken_OR_Petty(index);
                parentObj.GetComponent<BoxCollider2D>().enabled = true;
            }
        }
    }

    /// <summary>
    /// Moves chicken or petty from an oven to the attemperator slot under the finger. Only items
    /// whose parent is an oven are moved; others just go back, and the item itself always goes back
    /// to its slot afterwards.
    /// </summary>
    void hit_Attemperator_AND_movingObj_AND_notBurger(GameObject movingObj)
    {
        GameObject parentObj = movingObj.transform.parent.gameObject;
        int index = -1;

        if (parentObj.name.Contains("oven_"))
        {
            if (parentObj.name == "oven_1_obj")
                index = 0;
            else if (parentObj.name == "oven_2_obj")
                index = 1;
            else if (parentObj.name == "oven_3_obj")
                index = 2;
            else if (parentObj.name == "oven_4_obj")
                index = 3;

            // The oven slot is freed before the attemperator slot is filled.
            Oven_Manager.instance.Remove_Chiken_OR_Petty(index);


            GameObject hittedObj = hit.collider.gameObject;
            int attemperator_index = -1;

            // The target slot index comes from the hit collider's exact name, 0 to 3, or -1 for
            // any other name.
            if (hittedObj.name.Contains("attemperator_"))
            {
                if (hittedObj.name == "attemperator_1_centre")
                    attemperator_index = 0;
                else if (hittedObj.name == "attemperator_2_centre")
                    attemperator_index = 1;
                else if (hittedObj.name == "attemperator_3_centre")
                    attemperator_index = 2;
                else if (hittedObj.name == "attemperator_4_centre")
                    attemperator_index = 3;

                if (movingObj.name == "chiken")
                {
                    Attemperator_Manager.instance.Add_Chiken_OR_Petty(true, attemperator_index);
                    // The slot's collider is turned off so the slot cannot take a second item;
                    // removing its item later turns it back on.
                    hittedObj.GetComponent<BoxCollider2D>().enabled = false;
                }
                else if (movingObj.name == "petty")
                {
                    Attemperator_Manager.instance.Add_Chiken_OR_Petty(false, attemperator_index);
                    hittedObj.GetComponent<BoxCollider2D>().enabled = false;
                }

                // Damo step 27 is checked without the isDamo guard: if active, all steps are
                // hidden, two preferences are written and the attemperator Damo collider is
                // enabled.
                if(Damo_Manager.instance.isActivate_damo(27))
                {
                    Damo_Manager.instance.hide_allDamo();
                    PlayerPrefs.SetInt("attemperatorDamo", 1);
                    PlayerPrefs.SetInt("attemperatorBoolean", 0);
                    Damo_Manager.instance.enableAttemperatorDamoCollider();
                }
            }
        }

        StopCoroutine(change_scale(movingObj, Mathf.FloorToInt(temp_Size.x)));
        StartCoroutine(translate_position(movingObj, Vector3.zero));
    }

    /// <summary>
    /// Returns an item to its slot: restores the pickup scale, moves it to local position pos,
    /// restores visibility and collider, and optionally clears movingObj.
    /// </summary>
    IEnumerator translate_position(GameObject obj, Vector3 pos,bool isMovingObjFalse = false)
    {
        obj.transform.localScale = new Vector3(temp_Size.x, temp_Size.y, temp_Size.z);

        while (obj.transform.localPosition != pos)
        {
            // Mathf.Lerp clamps t to 1, so t = 2 lands straight on the target and the loop ends
            // after one step; z is set to 0, which matches the Vector3.zero used by every caller
            // here.
            obj.transform.localPosition = new Vector3(Mathf.Lerp(obj.transform.localPosition.x, pos.x, 2f), 
                Mathf.Lerp(obj.transform.localPosition.y, pos.y, 2f));
            yield return new WaitForSeconds(0.001f);
        }

        // Cups come back visible and "_noCollider" toppings are hidden, so a topping copy vanishes
        // once returned.
        if (obj.name.Contains("Cup"))
            obj.SetActive(true);
        else if (obj.name.Contains("_noCollider"))
            obj.SetActive(false);

        // The returned item's own collider comes back on.
        if (obj.name.Contains("Burger_") || obj.name.Contains("chiken") || obj.name.Contains("petty") || obj.name.Contains("Cup"))
        {
            obj.GetComponent<BoxCollider2D>().enabled = true;
            if (obj.GetComponent<slider_enable>() != null)
                obj.GetComponent<slider_enable>().isMoving = false;
        }

        // Only callers passing true clear movingObj; the others leave the item held until a frame
        // with no touches sends it back again with true.
        if (isMovingObjFalse)
            movingObj = null;

    }

    /// <summary>
    /// Sets the carried item to a uniform scale of 2 or 1 and stops early, restoring temp_Size, if
    /// the first touch has ended.
    /// </summary>
    IEnumerator change_scale(GameObject obj, int scale)
    {
        if (scale > 1)
            scale = 2;
        else
            scale = 1;

        // The loop sets the scale in one step; the next check sees x equal to the target and
        // exits.
        while (obj.transform.localScale.x != scale)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                obj.transform.localScale = new Vector3(temp_Size.x, temp_Size.y, temp_Size.z);
                break;
            }

            // The two-argument Vector3 sets z scale to 0, which does not affect a flat sprite.
            obj.transform.localScale = new Vector3(scale, scale);
            yield return new WaitForSeconds(0.00001f);
        }
    }

    /// <summary>
    /// Shifts the sorting order of the object and its direct children by 10, up when isIncrese is
    /// true and down otherwise, so the carried item draws above the scene. Raise and lower must be
    /// paired, as each call shifts by 10 and does not reset, and grandchildren are not shifted.
    /// </summary>
    void Sprite_order_in_Layer(GameObject obj, bool isIncrese)
    {
        // An object with no SpriteRenderer of its own is left alone, children included.
        if (obj.GetComponent<SpriteRenderer>() != null)
        {
            if (isIncrese)
                obj.GetComponent<SpriteRenderer>().sortingOrder = obj.GetComponent<SpriteRenderer>().sortingOrder + 10;
            else
                obj.GetComponent<SpriteRenderer>().sortingOrder = obj.GetComponent<SpriteRenderer>().sortingOrder - 10;

            if (obj.transform.childCount > 0)
            {
                for (int i = 0; i < obj.transform.childCount; i++)
                {
                    if (obj.transform.GetChild(i).GetComponent<SpriteRenderer>() != null)
                    {
                        if (isIncrese)
                            obj.transform.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = obj.transform.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder + 10;
                        else
                            obj.transform.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = obj.transform.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder - 10;
                    }
                }
            }
        }
    }

}
