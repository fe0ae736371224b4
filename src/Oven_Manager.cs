/*
 * Tracks which oven slots hold a chicken or a patty and draws them. On enable it reads the
 * unlocked slot count from Game_Manager, empties every slot, and then hides an overlay on each
 * unlocked position. Add_Chiken_OR_Petty claims the lowest free unlocked slot, shows the matching
 * food and that slot's timer object (child 2 of the centre object's parent), and plays the frying
 * sound. Remove_Chiken_OR_Petty frees a slot by index. The flags in oven_available_pos and the
 * static oven_occupied count must stay in step, so all changes go through these methods.
 */
using UnityEngine;

public class Oven_Manager : MonoBehaviour
{
    private static Oven_Manager Instance;
    public GameObject[] oven_pos_arr;
    public GameObject[] oven_centre_obj;
    public int[] oven_available_pos;
    /// <summary>
    /// Static, so every instance shares it; OnEnable overwrites it before it is used.
    /// </summary>
    public static int oven_unlocked = 3;
    static private int oven_occupied = 0;

    void OnEnable()
    {
        // The count must be read first, because reset_oven and oven_unlock_update both depend on
        // it.
        oven_unlocked = Game_Manager.instance.get_fryPan_matchine_unlocked();
        reset_oven();
        oven_unlock_update();
    }
    public static Oven_Manager instance
    {
        get
        {
            if (Instance == null)
            {
                Instance = FindObjectOfType<Oven_Manager>();
            }
            return Instance;
        }
    }
    /// <summary>
    /// Hides the first child of child 0 on each position below oven_unlocked. The loop breaks at
    /// the first locked index, and it stops at the array length even if the unlocked count is
    /// larger.
    /// </summary>
    void oven_unlock_update()
    {
        for (int i=0;i<oven_pos_arr.Length;i++)
        {
            if(i< oven_unlocked)
            {
                oven_pos_arr[i].transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                break;
            }
        }
    }
    public void reset_oven()
    {
      
        // oven_centre_obj and oven_available_pos need at least as many entries as oven_pos_arr, or
        // this loop indexes past their ends.
        for (int i = 0; i < oven_pos_arr.Length; i++)
        {
            oven_centre_obj[i].transform.GetChild(0).gameObject.SetActive(false);
            oven_centre_obj[i].transform.GetChild(1).gameObject.SetActive(false);
            oven_centre_obj[i].transform.parent.GetChild(2).gameObject.SetActive(false);

            oven_available_pos[i] = 0;
            oven_occupied = 0;
        }
    }
    public bool is_oven_available()
    {
        if(oven_occupied< oven_unlocked)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Scans only the first oven_unlocked flags and claims the lowest free one. Example: unlocked
    /// 3, flags {1,0,0} gives index 1, sets flags to {1,1,0} and raises oven_occupied to 2. It
    /// returns -1 when every unlocked slot is full.
    /// </summary>
    int next_available_position()
    {
        if(is_oven_available())
        {
            for(int i=0;i< oven_unlocked; i++)
            {
                if(oven_available_pos[i]==0)
                {
                    oven_available_pos[i] = 1;
                    oven_occupied++;
                    return i;
                }
            }
        }
        return -1;
    }
    public void Add_Chiken_OR_Petty(bool isChiken)
    {
        int position = next_available_position();
        if(position>-1)
        {
            if(isChiken)
            {
                oven_centre_obj[position].transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                oven_centre_obj[position].transform.GetChild(1).gameObject.SetActive(true);
            }
            oven_centre_obj[position].transform.parent.GetChild(2).gameObject.SetActive(true);
            Sound_Manager.instance.play_frying_sound();

        }
    }
    /// <summary>
    /// The caller must pass an occupied index: the flag is cleared and oven_occupied is decremented
    /// without any check.
    /// </summary>
    public void Remove_Chiken_OR_Petty(int index)
    {
        oven_available_pos[index] = 0;
        oven_occupied--;
        oven_centre_obj[index].transform.GetChild(0).gameObject.SetActive(false);
        oven_centre_obj[index].transform.GetChild(1).gameObject.SetActive(false);
        oven_centre_obj[index].transform.parent.GetChild(2).gameObject.SetActive(false);
    }
}
