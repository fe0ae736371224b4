/*
 * Reveals stars one by one at random. Awake hides every star at zero scale; Start runs
 * enableStars, which turns on three random inactive stars a moment apart and schedules
 * single_star_active for each, switching on one more random inactive star. The instance property
 * finds the component in the scene once and caches it.
 */
using System;
using System.Collections;
using UnityEngine;

public class shinging_star : MonoBehaviour
{
	public RectTransform[] stars;

	private static shinging_star Instance;

	private void Awake()
	{
		for (int i = 0; i < stars.Length; i++)
		{
			stars[i].localScale = new Vector3(0f, 0f, 0f);
			stars[i].gameObject.SetActive(false);
		}
	}

	private IEnumerator enableStars()
	{
		int activated = 0;
		while (activated < 3)
		{
			int index = UnityEngine.Random.Range(0, stars.Length);
			if (!stars[index].gameObject.activeSelf)
			{
				stars[index].gameObject.SetActive(true);
				// Integer Range excludes the upper bound, so the delay is 1, 2 or 3 seconds.
				Invoke("single_star_active", UnityEngine.Random.Range(1, 4));
				yield return new WaitForSeconds(UnityEngine.Random.Range(0.0005f, 0.01f));
				activated++;
			}
		}
	}

	public static shinging_star instance
	{
		get
		{
			if (Instance == null)
			{
				Instance = FindObjectOfType<shinging_star>();
			}
			return Instance;
		}
	}

	private void Start()
	{
		StartCoroutine(enableStars());
	}

	public void single_star_active()
	{
		while (true)
		{
			int index = UnityEngine.Random.Range(0, stars.Length);
			if (!stars[index].gameObject.activeSelf)
			{
				stars[index].gameObject.SetActive(true);
				break;
			}
		}
	}
}
