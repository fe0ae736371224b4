/*
 * Runs a step-by-step tutorial held as the children of this GameObject, shown one at a time.
 * Whether it runs is stored in PlayerPrefs under "isDamo" and mirrored in the static isDamo that
 * Customers_Manager reads. Showing certain steps turns on the collider the player must tap next,
 * and set_isDamo_end hides every step, saves the tutorial as done and starts normal customers.
 */
using UnityEngine;
using UnityEngine.UI;

public class Damo_Manager : MonoBehaviour
{
    
    private static Damo_Manager Instance;
    public static Damo_Manager instance
    {
        get
        {
            if (Instance == null)
            {
                Instance = FindObjectOfType<Damo_Manager>();
            }
            return Instance;
        }
    }

    public static bool isDamo = false;
    GameObject damoParent;
    [HideInInspector]
    public BoxCollider2D burgerCollider;
    [HideInInspector]
    public BoxCollider2D pettyCollider;
    public BoxCollider2D colaCollider;
    public BoxCollider2D emptyBurgerCollider;
    public BoxCollider2D coinCollider;
    public BoxCollider2D[] attemperatorDamoCollider;
    // Use this for initialization

    void Awake ()
    {
        // A missing key means a first launch: the tutorial is turned on and 1 is saved.
        if (PlayerPrefs.HasKey("isDamo"))
        {
            if (PlayerPrefs.GetInt("isDamo") == 1)
            {
                isDamo = true;
            }
            else
            {
                isDamo = false;
            }
        }
        else
        {
            PlayerPrefs.SetInt("isDamo", 1);
            isDamo = true;
        }

        damoParent = gameObject;
	}

    private void Start()
    {
        if (isDamo)
        {
            // Invoke calls by method name, so renaming start1stDamo would stop the first step from
            // appearing without any compile error.
            Invoke("start1stDamo", 1f);
        }
    }

    void start1stDamo()
    {
        showDamo(1);
    }

	/// <summary>
	/// Steps are 1-based: step n is child n-1. Example: showDamo(5) hides every step, shows child 4
	/// and enables burgerCollider. Colliders enabled here stay on until disableBurgerPettyCollider
	/// turns them off.
	/// </summary>
	public void showDamo(int index)
    {
        hide_allDamo();
        damoParent.transform.GetChild(index - 1).gameObject.SetActive(true);
        if(index ==5)
        {
            enableBurgerCollider();
        }
        else if(index == 14)
        {
            enableEmptyBurgerCollider();
        }
        else if(index == 16)
        {
            enableColaCollider();
        }
        else if (index == 18)
        {
            enableCoinCollider();
        }

        
    }

    public void hide_allDamo()
    {
        for(int i =0;i<damoParent.transform.childCount;i++)
        {
            damoParent.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    public void set_isDamo_end()
    {
        hide_allDamo();
        isDamo = false;
        PlayerPrefs.SetInt("isDamo", 0);
        Customers_Manager.instance.activate_customer();
    }

    /// <summary>
    /// Uses the same 1-based numbering as showDamo.
    /// </summary>
    public bool isActivate_damo(int index)
    {
        if(damoParent.transform.GetChild(index-1).gameObject.activeSelf)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Turns off the five single colliders but not the attemperator ones, which have their own pair
    /// of methods.
    /// </summary>
    public void disableBurgerPettyCollider()
    {
        burgerCollider.enabled = false;
        pettyCollider.enabled = false;
        colaCollider.enabled = false;
        emptyBurgerCollider.enabled = false;
        coinCollider.enabled = false;
    }

    public void enableBurgerCollider()
    {
        burgerCollider.enabled = true;
    }

    public void enablePettyCollider()
    {
        pettyCollider.enabled = true;
    }

    public void enableColaCollider()
    {
        colaCollider.enabled = true;
    }

    public void enableEmptyBurgerCollider()
    {
        emptyBurgerCollider.enabled = true;
    }

    public void enableCoinCollider()
    {
        coinCollider.enabled = true;
    }

    public void disableAttemperatorDamoCollider()
    {
        for(int i =0; i<attemperatorDamoCollider.Length;i++)
        {
            attemperatorDamoCollider[i].enabled = false;
        }
    }
    
    public void enableAttemperatorDamoCollider()
    {
        for (int i = 0; i < attemperatorDamoCollider.Length; i++)
        {
            attemperatorDamoCollider[i].enabled = true;
        }
    }
}
