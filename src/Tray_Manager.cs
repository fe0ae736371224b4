/*
 * Tracks which tray slots hold a burger and shows them. On enable it reads the unlocked count from
 * Game_Manager, clears every slot, and hides child 0 on each unlocked position. Add_burger claims
 * the lowest free unlocked slot and shows its burger. Remove_burger frees a slot by index. The
 * flag array and the static tray_occupied count are kept in step only through these methods.
 */
using UnityEngine;

public class Tray_Manager : MonoBehaviour
{
    private static Tray_Manager Instance;
    public GameObject[] tray_pos_arr;
    public int[] tray_available_pos;
    /// <summary>
    /// Static and shared; OnEnable overwrites it from the table unlock count.
    /// </summary>
    public static int tray_unlocked = 3;
    static private int tray_occupied = 0;

    public static Tray_Manager instance
    {
        get
        {
            if (Instance == null)
            {
                Instance = FindObjectOfType<Tray_Manager>();
            }
            return Instance;
        }
    }
    void OnEnable()
    {
        tray_unlocked = Game_Manager.instance.get_table_matchine_unlocked();
        reset_tray();
        tray_unlock_update();
    }
    void tray_unlock_update()
    {
        for (int i = 0; i < tray_pos_arr.Length; i++)
        {
            if (i < tray_unlocked)
            {
                tray_pos_arr[i].transform.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                break;
            }
        }
    }
    public void reset_tray()
    {
        for (int i = 0; i < tray_pos_arr.Length; i++)
        {
            // tray_available_pos needs at least as many entries as tray_pos_arr.
            tray_pos_arr[i].transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(false);
            tray_available_pos[i] = 0;         
            tray_occupied = 0;
        }
    }
    public bool is_tray_available()
    {
        if (tray_occupied < tray_unlocked)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Example: unlocked 2, flags {1,0,0} gives index 1 and sets tray_occupied to 2. A later call
    /// returns -1, because is_tray_available then fails.
    /// </summary>
    int next_available_position()
    {
        if (is_tray_available())
        {
            for (int i = 0; i < tray_unlocked; i++)
            {
                if (tray_available_pos[i] == 0)
                {
                    tray_available_pos[i] = 1;
                    tray_occupied++;
                    return i;
                }
            }
        }
        return -1;
    }
    public void Add_burger( )
    {
        int position = next_available_position();
        if (position > -1)
        {
            tray_pos_arr[position].transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// The caller must pass an occupied index; the count drops without any check.
    /// </summary>
    public void Remove_burger(int index)
    {
        tray_available_pos[index] = 0;
        tray_occupied--;
        tray_pos_arr[index].transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(false);
    }
}
