/*
 * Tracks the attemperator machine's slots: how many are unlocked, which ones hold an item, and how
 * many are occupied. On enable it reads the unlocked count from Game_Manager, clears every slot
 * and unlocks the first slots up to that count. Add and Remove then fill or empty single slots,
 * while is_attemperator_available compares the occupied count with the unlocked count.
 */
using UnityEngine;

public class Attemperator_Manager : MonoBehaviour {

	public static Attemperator_Manager instance{
		get{
			if(Instance == null){
				// Resolved through Game_Manager's machine object instead of a scene search.
				Instance = Game_Manager.instance.matchine_attemperator_gamePlay.GetComponent<Attemperator_Manager>();
			}

			return Instance;
		}
	}

	public static int attemperator_unlocked = 3;
	static Attemperator_Manager Instance;
	public GameObject[] attemperator_pos_arr;
	public GameObject[] attemperator_centre_obj;
	public int[] attemperator_available_pos;
	static int attemperator_occupied;

	void OnEnable()
	{
		attemperator_unlocked = Game_Manager.instance.get_attemperator_matchine_unlocked ();
		reset_attemperator ();
		attemperator_unlock_update ();
	}

	void attemperator_unlock_update()
	{
		for (int i = 0; i < attemperator_pos_arr.Length; i++) {
			// Only the first attemperator_unlocked slots get their lock child hidden and their
			// collider enabled; the loop stops at the first locked slot.
			if(i < attemperator_unlocked){
				attemperator_pos_arr [i].transform.GetChild (1).gameObject.SetActive (false);
				attemperator_centre_obj [i].GetComponent<BoxCollider2D> ().enabled = true;
			}
			else{
				break;
			}
		}
	}
	public void reset_attemperator()
	{
		for (int i = 0; i < attemperator_centre_obj.Length; i++) {
			attemperator_centre_obj [i].transform.GetChild (0).gameObject.SetActive (false);
			attemperator_centre_obj [i].transform.GetChild (1).gameObject.SetActive (false);
			attemperator_available_pos [i] = 0;
		}
		attemperator_occupied = 0;
	}

	public bool is_attemperator_available()
	{
		if (attemperator_occupied<attemperator_unlocked) {
			return true;
		}
		return false;
	}
	public void Add_Chiken_OR_Petty(bool isChiken,int nextPosIndex)
	{
		// A filled slot is left unchanged, so the count is never raised twice for one slot. Child
		// 0 is shown when isChiken is true and child 1 otherwise.
		if (attemperator_available_pos [nextPosIndex] == 0) {
			if (isChiken) {
				attemperator_centre_obj [nextPosIndex].transform.GetChild (0).gameObject.SetActive (true);
			} else {
				attemperator_centre_obj [nextPosIndex].transform.GetChild (1).gameObject.SetActive (true);
			}
			attemperator_available_pos [nextPosIndex] = 1;
			attemperator_occupied++;
		}
	}

	public void Remove_Chiken_OR_Petty(int index)
	{
		// Decrements without checking the slot's flag, so the index must be one that
		// Add_Chiken_OR_Petty filled.
		attemperator_available_pos[index] = 0;
		attemperator_occupied--;
		attemperator_centre_obj [index].transform.GetChild (0).gameObject.SetActive (false);
		attemperator_centre_obj [index].transform.GetChild (1).gameObject.SetActive (false);
	}

}
