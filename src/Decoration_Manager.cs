/*
 * Fills the screen with flying decoration sprites while enabled. OnEnable starts a one-off drop of
 * 100 items from above the screen into deco_front and an endless fountain that launches items
 * upward from near the top into this object, and OnDisable destroys every item under both parents.
 * Each item gets a random sprite, three random values passed to Decoration_items.set_items and a
 * random sideways push.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Decoration_Manager : MonoBehaviour
{
    public Sprite[] deco_sprite;
    public GameObject deco_prefeb;
    public GameObject deco_front;
    /// <summary>
    /// Counts fountain items toward the next long pause; it is not reset in OnEnable, so after
    /// re-enabling the first burst may be shorter than 50.
    /// </summary>
    int counter;
	void OnEnable ()
    {
        StartCoroutine(create_decoration_first_time());
        StartCoroutine(create_decoration());
        
    }

    IEnumerator create_decoration()
    {
        while (true)
        {
            // Positions are in screen pixels: x spans the middle three fifths with integer
            // division, e.g. width 1080 gives 216 up to 863, and y sits at nine tenths of the
            // height.
            GameObject obj = Instantiate(deco_prefeb, new Vector3(Random.Range(Screen.width / 5, Screen.width / 5 * 4),
            Screen.height / 10 * 9, 0), Quaternion.identity);

            obj.GetComponent<Image>().sprite = deco_sprite[Random.Range(0, deco_sprite.Length)];
            obj.GetComponent<Decoration_items>().set_items(Random.Range(1f, 4f), Random.Range(0.5f, 5f), Random.Range(0.4f, 0.8f));
            obj.transform.parent = transform;
            obj.GetComponent<Rigidbody2D>().AddForce(transform.up * Random.Range(2000, 3000));

            obj.transform.parent = transform;
            int rand = Random.Range(0, 100);
            // An even rand, half the cases, pushes right, otherwise left.
            if (rand % 2 == 0)
            {
                obj.GetComponent<Rigidbody2D>().AddForce(transform.right * Random.Range(1000, 2000));
            }
            else
            {
                obj.GetComponent<Rigidbody2D>().AddForce(-transform.right * Random.Range(1000, 2000));
            }
            counter++;
            // Items come every 0.1 s in bursts of 50, then a 1 s pause before the next burst.
            if (counter < 50)
            {
                yield return new WaitForSeconds(0.1f);
            }
            else
            {
                counter = 0;
                yield return new WaitForSeconds(1f);
            }
        }
        
    }

    /// <summary>
    /// Drops items from just above the screen into deco_front and stops after 100 items. It keeps
    /// its own count, apart from the fountain's counter.
    /// </summary>
    IEnumerator create_decoration_first_time()
    {
        int first_counter = 0;
        while (true)
        {
            GameObject obj = Instantiate(deco_prefeb, new Vector3(Random.Range(Screen.width / 5, Screen.width / 5 * 4),
                    Screen.height + (Screen.height / 10), 0), Quaternion.identity);

            obj.GetComponent<Image>().sprite = deco_sprite[Random.Range(0, deco_sprite.Length)];
            obj.GetComponent<Decoration_items>().set_items(Random.Range(1f, 4f), Random.Range(0.5f, 5f), Random.Range(0.4f, 0.7f));
            obj.GetComponent<Rigidbody2D>().AddForce(-transform.up * Random.Range(10000, 15000));
            obj.transform.parent = deco_front.transform;
            int rand = Random.Range(0, 100);
            if (rand % 2 == 0)
            {
                obj.GetComponent<Rigidbody2D>().AddForce(transform.right * Random.Range(1000, 2000));
            }
            else
            {
                obj.GetComponent<Rigidbody2D>().AddForce(-transform.right * Random.Range(1000, 2000));
            }

            first_counter++;
            if (first_counter < 100)
            {
                yield return new WaitForSeconds(0.1f);
            }
            else
            {
                break;
            }

        }

    }
    /// <summary>
    /// Destroy is deferred to the end of the frame, so childCount stays fixed during the loop and
    /// every index stays valid.
    /// </summary>
    private void OnDisable()
    {
        for(int i =0; i<transform.childCount;i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < deco_front.transform.childCount; i++)
        {
            Destroy(deco_front.transform.GetChild(i).gameObject);
        }
    }
}
