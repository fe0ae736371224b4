/*
 * Maps each Order_Type to a fixed integer ID, which Customers_Manager stores on a customer as
 * order_ID_1 and order_ID_2.
 */
using UnityEngine;

public class Order_Manager : MonoBehaviour
{


    // Singleton class
    private static Order_Manager Instance;
    /// <summary>
    /// Looked up with FindObjectOfType on first access and cached; with none in the scene it stays
    /// null and the search repeats on each call.
    /// </summary>
    public static Order_Manager instance
    {
        get
        {
            if (Instance == null)
            {
                Instance = FindObjectOfType<Order_Manager>();
            }
            return Instance;
        }
    }

    /// <summary>
    /// Every listed combination has its own value; none and any value not listed both return 0.
    /// Changing a number here changes the ID given to every customer set up afterwards.
    /// </summary>
    public int get_Order_ID(Order_Type order_type)
    {
        switch(order_type)
        {
            case Order_Type.drink:
                return 1;
            case Order_Type.petty:
                return 27;
            case Order_Type.chiken:
                return 8;
            case Order_Type.petty_tomatto:
                return 152;
            case Order_Type.petty_salad:
                return 243;
            case Order_Type.petty_cheez:
                return 91;
            case Order_Type.chiken_tomatto:
                return 133;
            case Order_Type.chiken_salad:
                return 224;
            case Order_Type.chiken_cheez:
                return 72;
            case Order_Type.petty_tomatto_salad:
                return 368;
            case Order_Type.petty_tomatto_cheez:
                return 216;
            case Order_Type.petty_salad_cheez:
                return 307;
            case Order_Type.chiken_tomatto_salad:
                return 349;
            case Order_Type.chiken_tomatto_cheez:
                return 197;
            case Order_Type.chiken_salad_cheez:
                return 288;
            case Order_Type.petty_tomatto_salad_cheez:
                return 432;
            case Order_Type.chiken_tomatto_salad_cheez:
                return 413;
            case Order_Type.none:
                return 0;
            default:
                return 0;
        }
    }
}
