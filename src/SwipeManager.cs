using System;
using UnityEngine;

/// <summary>
/// Reads the first touch's swipes to tilt the menu building and report swipeDirection.
/// </summary>
public class SwipeManager : MonoBehaviour
{
	public RectTransform building;

	public RectTransform backBuilding;

	public float minSwipeLength = 200f;

	private Vector2 firstPressPos;

	private Vector2 secondPressPos;

	private Vector2 currentSwipe;

	public static Swipe swipeDirection;

	private Rect rect;

	public SwipeManager()
	{
	}

	/// <summary>
	/// With num at 1, the area spans the full width from x 0. It covers the lower 75% of the
	/// screen, since touch positions start at the bottom.
	/// </summary>
	private void Start()
	{
		float num = 1f;
		float num2 = 0.75f;
		this.rect.x = (float)Screen.width * (1f - num) / 2f;
		this.rect.y = 0f;
		this.rect.width = (float)Screen.width * num;
		this.rect.height = (float)Screen.height * num2;
	}

	private void Update()
	{
		// Swipes are ignored while the menu cannot rotate or the tutorial runs.
		if (UI_Manager.instance.isMenuRotateAble() && !Damo_Manager.isDamo)
		{
			this.DetectSwipe();
		}
	}

	public void DetectSwipe()
	{
		// Only the first touch counts. swipeDirection falls back to None once no finger is down.
		if (Input.touches.Length > 0)
		{
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Began)
			{
				if (this.rect.Contains(touch.position))
				{
					this.firstPressPos = new Vector2(touch.position.x, touch.position.y);
				}
			}
			else if (touch.phase == TouchPhase.Moved)
			{
				if (this.rect.Contains(touch.position))
				{
					this.secondPressPos = new Vector2(touch.position.x, touch.position.y);
					this.currentSwipe = new Vector3(this.secondPressPos.x - this.firstPressPos.x, this.secondPressPos.y - this.firstPressPos.y);
					// A drag must pass minSwipeLength pixels (200 by default) from the press point
					// before any direction is set.
					if (this.currentSwipe.magnitude > this.minSwipeLength)
					{
						this.currentSwipe.Normalize();
						// After normalizing, an x inside ±0.5 means within 30° of vertical, and a
						// y inside ±0.5 means within 30° of horizontal. Diagonals between 30° and
						// 60° set nothing and keep the last direction.
						if (this.currentSwipe.y > 0f && this.currentSwipe.x > -0.5f && this.currentSwipe.x < 0.5f)
						{
							SwipeManager.swipeDirection = Swipe.Up;
						}
						else if (this.currentSwipe.y < 0f && this.currentSwipe.x > -0.5f && this.currentSwipe.x < 0.5f)
						{
							SwipeManager.swipeDirection = Swipe.Down;
						}
						else if (this.currentSwipe.x < 0f && this.currentSwipe.y > -0.5f && this.currentSwipe.y < 0.5f)
						{
							SwipeManager.swipeDirection = Swipe.Left;
							// This runs on every Moved frame past the threshold, so the tilt keeps
							// growing while the finger moves. The front and back buildings turn
							// opposite ways.
							float z = this.building.rotation.z;
							z += 3f;
							this.building.Rotate(new Vector3(this.building.rotation.x, this.building.rotation.y, Mathf.Lerp(this.building.rotation.z, z, Time.deltaTime * 30f)));
							float z2 = this.backBuilding.rotation.z;
							z2 -= 2f;
							this.backBuilding.Rotate(new Vector3(this.backBuilding.rotation.x, this.backBuilding.rotation.y, Mathf.Lerp(this.backBuilding.rotation.z, z2, Time.deltaTime * 30f)));
						}
						else if (this.currentSwipe.x > 0f && this.currentSwipe.y > -0.5f && this.currentSwipe.y < 0.5f)
						{
							SwipeManager.swipeDirection = Swipe.Right;
							float z3 = this.building.rotation.z;
							z3 -= 3f;
							this.building.Rotate(new Vector3(this.building.rotation.x, this.building.rotation.y, Mathf.Lerp(this.building.rotation.z, z3, Time.deltaTime * 30f)));
							float z4 = this.backBuilding.rotation.z;
							z4 += 2f;
							this.backBuilding.Rotate(new Vector3(this.backBuilding.rotation.x, this.backBuilding.rotation.y, Mathf.Lerp(this.backBuilding.rotation.z, z4, Time.deltaTime * 30f)));
						}
					}
				}
			}
			else if (touch.phase == TouchPhase.Ended && this.rect.Contains(touch.position))
			{
				this.building.Rotate(new Vector3(this.building.rotation.x, this.building.rotation.y, this.building.rotation.z));
			}
		}
		else
		{
			SwipeManager.swipeDirection = Swipe.None;
		}
	}

	/// <summary>
	/// Clears any tilt left from the last visit to the menu.
	/// </summary>
	private void OnEnable()
	{
		this.building.localRotation = Quaternion.identity;
		this.backBuilding.localRotation = Quaternion.identity;
	}
}
