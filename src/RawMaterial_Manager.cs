/*
 * Restores the cheese, tomato and salad objects each time this component is enabled. Each object
 * is set back to the inspector scale, and its first child is reset to unit scale and hidden.
 */
using UnityEngine;

public class RawMaterial_Manager : MonoBehaviour
{
    private static RawMaterial_Manager Instance;
    public GameObject cheez_obj;
    public GameObject tomatto_obj;
    public GameObject salad_obj;
    /// <summary>
    /// One target scale is shared by all three objects, which are set from size_X, size_Y and
    /// size_Z together.
    /// </summary>
    public float size_X;
    public float size_Y; 
    public float size_Z;
    public static RawMaterial_Manager instance
    {
        get
        {
            if (Instance == null)
            {
                Instance = FindObjectOfType<RawMaterial_Manager>();
            }
            return Instance;
        }
    }
    void OnEnable()
    {
        reset_Raw_Material();
    }
    public void reset_Raw_Material()
    {
        cheez_obj.transform.localScale=new Vector3(size_X, size_Y, size_Z);
        tomatto_obj.transform.localScale=new Vector3(size_X, size_Y, size_Z);
        salad_obj.transform.localScale=new Vector3(size_X, size_Y, size_Z);
        // Child scales are reset before the children are hidden, so they show at default size the
        // next time they are activated.
        cheez_obj.transform.GetChild(0).localScale=Vector3.one;
        tomatto_obj.transform.GetChild(0).localScale=Vector3.one;
        salad_obj.transform.GetChild(0).localScale=Vector3.one;
        cheez_obj.transform.GetChild(0).gameObject.SetActive(false); 
        tomatto_obj.transform.GetChild(0).gameObject.SetActive(false); 
        salad_obj.transform.GetChild(0).gameObject.SetActive(false);      

    }
}
