using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Lights a few random menu stars at start, and each of those schedules one more star to light
/// shortly after.
/// </summary>
public class shinging_star : MonoBehaviour
{
	public RectTransform[] stars;

	private static shinging_star Instance;

	public shinging_star()
	{
	}

	private void Awake()
	{
		for (int i = 0; i < this.stars.Length; i++)
		{
			this.stars[i].localScale = new Vector3(0f, 0f, 0f);
			this.stars[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Lights three distinct stars. Each one queues single_star_active 1 to 3 seconds later,
	/// because the int Random.Range excludes its max. That gives up to six lit stars.
	/// </summary>
	private IEnumerator enableStars()
	{
		int activated = 0;
		// The counter only advances when an inactive star is hit, so repeated picks cost a retry,
		// not a star.
		while (activated < 3)
		{
			int index = UnityEngine.Random.Range(0, this.stars.Length);
			if (!this.stars[index].gameObject.activeSelf)
			{
				this.stars[index].gameObject.SetActive(true);
				base.Invoke("single_star_active", (float)UnityEngine.Random.Range(1, 4));
				yield return new WaitForSeconds(UnityEngine.Random.Range(0.0005f, 0.01f));
				activated++;
			}
		}
	}

	/// <summary>
	/// Lazily finds and caches the scene instance. It stays null if none exists.
	/// </summary>
	public static shinging_star instance
	{
		get
		{
			if (shinging_star.Instance == null)
			{
				shinging_star.Instance = (UnityEngine.Object.FindObjectOfType(typeof(shinging_star)) as shinging_star);
			}
			return shinging_star.Instance;
		}
	}

	private void Start()
	{
		base.StartCoroutine(this.enableStars());
	}

	/// <summary>
	/// Picks random indices until it hits an inactive star, so each call lights exactly one more.
	/// </summary>
	public void single_star_active()
	{
		while (true)
		{
			int index = UnityEngine.Random.Range(0, this.stars.Length);
			if (!this.stars[index].gameObject.activeSelf)
			{
				this.stars[index].gameObject.SetActive(true);
				break;
			}
		}
	}
}
