/*
 * Spawns and sets up customers from a fixed array of GameObjects, each driven by an
 * Activated_Customer_Manager. activate_customer begins a round: in Damo mode it gives customers[0]
 * a fixed two-item order, otherwise it brings in customers[1] and, above level 2, customers[2]
 * after short delays. set_Customer_Values gives each arrival random start and end points, a free
 * waiting slot and one or two random orders, with waiting_position_status recording which slots
 * are taken. set_free_waitingIndex frees a leaving customer's slot and may bring in an inactive
 * customer while Playing_Level still has customers to serve and more than 5 on its timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Customers_Manager : MonoBehaviour
{
    public GameObject[] customers;
    public Transform[] starting_position;
    public Transform[] waiting_position;
    public Transform[] ending_position;
    /// <summary>
    /// True means the waiting slot at that index is free; it is read with the same index as
    /// waiting_position and CoinTip.
    /// </summary>
    public bool[] waiting_position_status;
    /// <summary>
    /// orders and orders_images are read with the same index, so entry i of each must match; up to
    /// 17 entries are read, as get_ingredients_to_unlock can return 17.
    /// </summary>
    public Order_Type[] orders;
    public Sprite[] orders_images;
    public Sprite transparent_img;
    public GameObject[] CoinTip;
    private static Customers_Manager Instance;
    public static Customers_Manager instance
    {
        get
        {
            if (Instance == null)
            {
                Instance = FindObjectOfType<Customers_Manager>();
            }
            return Instance;
        }
    }
    public void  activate_customer()
    {
        // All slots are marked free first, so each round starts with every waiting position open.
        available_waiting_status();
        if (Damo_Manager.isDamo)
        {
            set_damo_customer(customers[0]);
            customers[0].SetActive(true);
            Playing_Level.instance.add_customer_served();
        }
        else
        {
            // add_customer uses its argument both as the delay in seconds and as the array index:
            // customers[1] arrives after 1 s, customers[2] after 2 s.
            StartCoroutine(add_customer(1));
            if (Game_Manager.currentLevel > 2)
            {
                StartCoroutine(add_customer(2));
            }
            
        }
    }

    IEnumerator add_customer(int index)
    {
        yield return new WaitForSeconds(index);
        set_Customer_Values(customers[index]);
        customers[index].SetActive(true);
        Playing_Level.instance.add_customer_served();
    }
    public void available_waiting_status()
    {
        for (int i=0;i<waiting_position_status.Length;i++)
        {
            waiting_position_status[i] = true;
        }
    }

    private void set_Customer_Values(GameObject customer)
    {
        customer.GetComponent<Activated_Customer_Manager>().starting_position = starting_position[Random.Range(0, starting_position.Length)];
        customer.GetComponent<Activated_Customer_Manager>().ending_position = ending_position[Random.Range(0, ending_position.Length)];
        int randWaitIndex = get_waitingFreeIndex();
        customer.GetComponent<Activated_Customer_Manager>().waiting_position = waiting_position[randWaitIndex];
        customer.GetComponent<Activated_Customer_Manager>().waitingIndex = randWaitIndex;
        customer.GetComponent<Activated_Customer_Manager>().coinTipObj = CoinTip[randWaitIndex];
        
        // Integer Random.Range excludes its upper bound, so rand is 0 to 99 and an even value,
        // half the cases, adds a second order.
        int rand = Random.Range(0, 100);
        // Indices run from 0 to just below the level's order count; at level 3 the count is 2, so
        // only orders[0] or orders[1] can be picked, and both orders may be the same.
        int firstOrderIndex = Random.Range(0, Game_Manager.instance.get_ingredients_to_unlock());
        if (rand % 2 == 0)
        {
            int secondOrderIndex = Random.Range(0, Game_Manager.instance.get_ingredients_to_unlock());
            customer.GetComponent<Activated_Customer_Manager>().order_2.sprite = orders_images[secondOrderIndex];
            customer.GetComponent<Activated_Customer_Manager>().total_NoOfOrder = 2;
            customer.GetComponent<Activated_Customer_Manager>().order_ID_2 = Order_Manager.instance.get_Order_ID(orders[secondOrderIndex]);
        }
        else
        {
            customer.GetComponent<Activated_Customer_Manager>().order_2.sprite = transparent_img;
            customer.GetComponent<Activated_Customer_Manager>().total_NoOfOrder = 1;
        }
        
        customer.GetComponent<Activated_Customer_Manager>().order_1.sprite = orders_images[firstOrderIndex];
        // Reset because the same GameObjects are set up again each time they come back.
        customer.GetComponent<Activated_Customer_Manager>().done_NoOfOrder = 0;
        customer.GetComponent<Activated_Customer_Manager>().order_ID_1 = Order_Manager.instance.get_Order_ID(orders[firstOrderIndex]);
        
    }

    /// <summary>
    /// Always uses waiting slot 1 and CoinTip[1], and the order pair orders[1] then orders[0], so
    /// the Damo customer is the same every time.
    /// </summary>
    private void set_damo_customer(GameObject customer)
    {
        customer.GetComponent<Activated_Customer_Manager>().starting_position = starting_position[Random.Range(0, starting_position.Length)];
        customer.GetComponent<Activated_Customer_Manager>().ending_position = ending_position[Random.Range(0, ending_position.Length)];
        customer.GetComponent<Activated_Customer_Manager>().waiting_position = waiting_position[1];
        waiting_position_status[1] = false;
        customer.GetComponent<Activated_Customer_Manager>().waitingIndex = 1;
        customer.GetComponent<Activated_Customer_Manager>().coinTipObj = CoinTip[1];

        customer.GetComponent<Activated_Customer_Manager>().order_1.sprite = orders_images[1];
        customer.GetComponent<Activated_Customer_Manager>().done_NoOfOrder = 0;
        customer.GetComponent<Activated_Customer_Manager>().order_ID_1 = Order_Manager.instance.get_Order_ID(orders[1]);

        customer.GetComponent<Activated_Customer_Manager>().order_2.sprite = orders_images[0];
        customer.GetComponent<Activated_Customer_Manager>().total_NoOfOrder = 2;
        customer.GetComponent<Activated_Customer_Manager>().order_ID_2 = Order_Manager.instance.get_Order_ID(orders[0]);
    }

    private int get_waitingFreeIndex()
    {
        // Tries one random slot; if it is taken, takes the first free of slots 0, 1 and 2 in that
        // order. The chosen slot is marked taken before returning.
        int rand = Random.Range(0, waiting_position_status.Length);
        if (waiting_position_status[rand])
        {
            waiting_position_status[rand] = false;
        }
        else
        {
            if (waiting_position_status[0])
            {
                waiting_position_status[0] = false;
                rand = 0;
            }
            else if (waiting_position_status[1])
            {
                waiting_position_status[1] = false;
                rand = 1;
            }
            else if (waiting_position_status[2])
            {
                waiting_position_status[2] = false;
                rand = 2;
            }
        }
        return rand;
    }

    public void set_free_waitingIndex(int index)
    {
        waiting_position_status[index] = true;

        // The replacement is counted as served before it is set up, and the slot was freed first
        // so the newcomer may take the slot just left.
        if ((Playing_Level.instance.get_customer_total() > Playing_Level.instance.get_customer_served() && Playing_Level.instance.get_timer() > 5f))
        {
            Playing_Level.instance.add_customer_served();
            int rand = Random.Range(0, 100);
            // Half the time the array is scanned from the start, otherwise from the end; for 3
            // customers the backward scan checks 2, 1, then 0, taking the first inactive one.
            if (rand%2==0)
            {
                for (int i = 0; i < customers.Length; i++)
                {
                    if (!customers[i].activeSelf)
                    {
                        set_Customer_Values(customers[i]);
                        customers[i].SetActive(true);
                        break;
                    }

                }
            }
            else
            {
                for (int i = 0; i < customers.Length; i++)
                {

                    if (!customers[customers.Length-(1+i)].activeSelf)
                    {
                        set_Customer_Values(customers[customers.Length - (1 + i)]);
                        customers[customers.Length - (1 + i)].SetActive(true);
                        break;
                    }

                }
            }

        }

    }
}
