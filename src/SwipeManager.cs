/*
 * Turns a one-finger drag in the lower screen into a swipe direction and tilts two buildings on
 * horizontal swipes. Update runs DetectSwipe only while UI_Manager allows menu rotation and demo
 * mode is off. The Began position is stored and each Moved position is measured against it; drags
 * longer than minSwipeLength set the static swipeDirection. OnEnable resets both buildings to no
 * rotation.
 */
using System;
using UnityEngine;

public class SwipeManager : MonoBehaviour
{
	public RectTransform building;

	public RectTransform backBuilding;

	public float minSwipeLength = 200f;

	private Vector2 firstPressPos;

	private Vector2 secondPressPos;

	private Vector2 currentSwipe;

	/// <summary>
	/// Static, so every instance shares it; it holds the last direction until no finger touches the
	/// screen.
	/// </summary>
	public static Swipe swipeDirection;

	private Rect rect;

	/// <summary>
	/// With width_share at 1, the area spans the full width from x 0. It covers the lower 75% of
	/// the screen, since touch positions start at the bottom.
	/// </summary>
	private void Start()
	{
		float width_share = 1f;
		float height_share = 0.75f;
		rect.x = Screen.width * (1f - width_share) / 2f;
		rect.y = 0f;
		rect.width = Screen.width * width_share;
		rect.height = Screen.height * height_share;
	}

	private void Update()
	{
		if (UI_Manager.instance.isMenuRotateAble() && !Damo_Manager.isDamo)
		{
			DetectSwipe();
		}
	}

	public void DetectSwipe()
	{
		if (Input.touches.Length > 0)
		{
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Began)
			{
				if (rect.Contains(touch.position))
				{
					// A touch that begins outside the area leaves firstPressPos at the value from
					// an earlier touch.
					firstPressPos = new Vector2(touch.position.x, touch.position.y);
				}
			}
			else if (touch.phase == TouchPhase.Moved)
			{
				if (rect.Contains(touch.position))
				{
					secondPressPos = new Vector2(touch.position.x, touch.position.y);
					currentSwipe = new Vector3(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
					// Example: a drag of (300, 100) is about 316 long, over the default 200, and
					// normalizes to about (0.95, 0.32), which fails the Up and Down tests and ends
					// as Right.
					if (currentSwipe.magnitude > minSwipeLength)
					{
						currentSwipe.Normalize();
						// After normalizing, |x| < 0.5 implies |y| > 0.87, so a diagonal such as
						// (0.6, 0.8) matches no test and swipeDirection keeps its old value.
						if (currentSwipe.y > 0f && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
						{
							swipeDirection = Swipe.Up;
						}
						else if (currentSwipe.y < 0f && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
						{
							swipeDirection = Swipe.Down;
						}
						else if (currentSwipe.x < 0f && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
						{
							swipeDirection = Swipe.Left;
							float building_z = building.rotation.z;
							building_z += 3f;
							// This runs on every Moved frame past the threshold, so the tilt keeps
							// growing while the finger moves.
							building.Rotate(new Vector3(building.rotation.x, building.rotation.y, Mathf.Lerp(building.rotation.z, building_z, Time.deltaTime * 30f)));
							float backBuilding_z = backBuilding.rotation.z;
							backBuilding_z -= 2f;
							backBuilding.Rotate(new Vector3(backBuilding.rotation.x, backBuilding.rotation.y, Mathf.Lerp(backBuilding.rotation.z, backBuilding_z, Time.deltaTime * 30f)));
						}
						else if (currentSwipe.x > 0f && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
						{
							swipeDirection = Swipe.Right;
							float building_z = building.rotation.z;
							building_z -= 3f;
							building.Rotate(new Vector3(building.rotation.x, building.rotation.y, Mathf.Lerp(building.rotation.z, building_z, Time.deltaTime * 30f)));
							float backBuilding_z = backBuilding.rotation.z;
							backBuilding_z += 2f;
							backBuilding.Rotate(new Vector3(backBuilding.rotation.x, backBuilding.rotation.y, Mathf.Lerp(backBuilding.rotation.z, backBuilding_z, Time.deltaTime * 30f)));
						}
					}
				}
			}
			else if (touch.phase == TouchPhase.Ended && rect.Contains(touch.position))
			{
				building.Rotate(new Vector3(building.rotation.x, building.rotation.y, building.rotation.z));
			}
		}
		else
		{
			swipeDirection = Swipe.None;
		}
	}

	private void OnEnable()
	{
		building.localRotation = Quaternion.identity;
		backBuilding.localRotation = Quaternion.identity;
	}
}
