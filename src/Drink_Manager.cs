/*
 * Shows as many drink machines as Game_Manager reports unlocked, each time this object is enabled.
 */
using UnityEngine;

public class Drink_Manager : MonoBehaviour
{

    public static int drink_unlocked = 1;
    public GameObject[] drinks_matchines;
	// Use this for initialization
	
    void OnEnable () {
        drink_unlocked = Game_Manager.instance.get_cola_matchine_unlocked();
        drink_unlock_update();
    }

    private void drink_unlock_update()
    {
        // The first drink_unlocked machines are shown and the rest hidden; e.g. 2 unlocked of 3
        // shows machines 0 and 1.
        for(int i =0;i<drinks_matchines.Length;i++)
        {
            if(drink_unlocked>i)
            {
                drinks_matchines[i].SetActive(true);
            }
            else
            {
                drinks_matchines[i].SetActive(false);
            }
        }
    }
}
