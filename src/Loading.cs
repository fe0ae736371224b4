/*
 * Fills a loading slider over a short time, then acts on loadingType: startUp loads scene index 1,
 * and the other types call the matching UI_Manager method. Enabling the object resets the slider,
 * hides banner ads and starts the fill.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
	public Loading_type loadingType;
	Slider slider;
	public int time=15;
	// Use this for initialization
	void OnEnable()
	{
		if (slider==null)
		{
			// Found once under the first child and cached for later enables.
			slider = this.transform.GetChild(0).Find("loading_Slider").GetComponent<Slider>();
		}
		slider.value = 0;
		StartCoroutine(loading_coroutine());
		
		AdsManager.Instance.HideBanner();
		AdsManager.Instance.HideBannerAsNative_Admob();
	}

	public void set_loading_type(Loading_type type)
	{
		loadingType = type;
	}

	public Loading_type get_loading_type()
	{
		return loadingType;
	}

	public IEnumerator loading_coroutine()
	{
		while (slider.value < slider.maxValue)
		{
			// Each step adds deltaTime*time, and the tiny wait resumes about once a frame. With a
			// maxValue of 1 and time 15, the fill would take about a fifteenth of a second.
			slider.value+=Time.deltaTime*time;
			yield return new WaitForSeconds(0.0001f);
		}
		afterLoading_set_UI();
		
	}
	void afterLoading_set_UI()
	{
		if(loadingType==Loading_type.startUp)
		{
			SceneManager.LoadScene(1);
		}
		else if(loadingType==Loading_type.menu_to_gamePlay)
		{
			UI_Manager.instance.after_loading_menu_to_gamePlay();
		}
		else if(loadingType==Loading_type.gamePlay_to_menu)
		{
			UI_Manager.instance.after_loading_gamePlay_to_menu();
		}
		else if(loadingType==Loading_type.gamePlay_to_level)
		{
			UI_Manager.instance.after_loading_gamePlay_to_level();
		}
	}

}
