/*
 * Readies the oven slider when this object is enabled and stops it when disabled. OnEnable marks
 * the Slider_Oven_Manager on slider_obj as working and green, resets this sprite to initial_sprite
 * in white, and sets the shared static speed from demo state or the frying pan prepare time.
 * OnDisable stops the slider and collapses its height to zero.
 */
using UnityEngine;

public class slider_enable : MonoBehaviour
{
	public GameObject slider_obj;

	public bool isMoving;

	public Sprite initial_sprite;

	private void OnEnable()
	{
		isMoving = false;
		slider_obj.GetComponent<Slider_Oven_Manager>().isSliderWork = true;
		slider_obj.GetComponent<Slider_Oven_Manager>().isGreen = true;
		slider_obj.GetComponent<Slider_Oven_Manager>().slider.GetComponent<SpriteRenderer>().color = Color.green;
		GetComponent<SpriteRenderer>().sprite = initial_sprite;
		GetComponent<SpriteRenderer>().color = Color.white;
		if (Damo_Manager.isDamo)
		{
			if (Damo_Manager.instance.isActivate_damo(6) || Damo_Manager.instance.isActivate_damo(11))
			{
				Slider_Oven_Manager.speed = 2f;
			}
		}
		else if (Game_Manager.instance.get_fryPan_matchine_prepair_time() >= 10)
		{
			Slider_Oven_Manager.speed = 0.05f;
		}
		else if (Game_Manager.instance.get_fryPan_matchine_prepair_time() >= 8)
		{
			Slider_Oven_Manager.speed = 0.1f;
		}
		else if (Game_Manager.instance.get_fryPan_matchine_prepair_time() >= 6)
		{
			Slider_Oven_Manager.speed = 0.15f;
		}
		else if (Game_Manager.instance.get_fryPan_matchine_prepair_time() >= 4)
		{
			Slider_Oven_Manager.speed = 0.2f;
		}
	}

	private void OnDisable()
	{
		isMoving = false;
		slider_obj.GetComponent<Slider_Oven_Manager>().isSliderWork = false;
		slider_obj.GetComponent<Slider_Oven_Manager>().isGreen = true;
		slider_obj.GetComponent<Slider_Oven_Manager>().slider.GetComponent<SpriteRenderer>().color = Color.green;
		slider_obj.GetComponent<Slider_Oven_Manager>().slider.transform.localScale = new Vector3(slider_obj.GetComponent<Slider_Oven_Manager>().slider.transform.localScale.x, 0f);
	}
}
