/*
 * Keeps a camera behind and above a target, easing its yaw and height toward the target's each
 * frame and letting a drag shift both. Update reads mouse drags in the editors or single touches
 * elsewhere, ignoring presses inside the screen rects or while inCraneControl. It turns the drag
 * into angle_offsetX and height_offsetY and raises the damping while dragging. LateUpdate then
 * eases toward the target's yaw plus angle_offsetX and the target's height plus height_offsetY,
 * places the camera distance units behind, and aims it at the target. isPaused stops both methods,
 * and Start must run before the rects hold screen sizes.
 */
using System;
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
[Serializable]
public class SmoothFollowOld : MonoBehaviour
{
	public Transform target;
	public float distance;
	public float height;
	public float heightDamping;
	public float rotationDamping;
	[HideInInspector]
	public bool isPaused;
	float wantedRotationAngle;
	float wantedHeight;
	private Quaternion currentRotation;
	float currentRotationAngle;
	float currentHeight;
	float angle_offsetX;
	float height_offsetY;
	public int platform;
	private Vector3 touch1;
	private Vector3 touch2;
	public Rect rect1;
	public Rect rect2;
	public Rect rect3;
	public Rect rect4;
	public bool inCraneControl;
	public float w;
	public float h;
	public SmoothFollowOld()
	{
		this.distance = 5f;
		this.height = 5f;
		this.heightDamping = 5f;
		this.rotationDamping = 2f;
	}
	public virtual void Start()
	{
		this.w = Screen.width;
		this.h = Screen.height;
		this.platform = (int)Application.platform;
		// Rects are laid out on a 960 by 640 reference screen and scaled by getX and getY, so on a
		// 1920 by 1280 screen rect1 becomes x 1000, width 1920, height 500.
		this.rect1 = new Rect(this.getX(500f), this.getY(0f), this.getX(960f), this.getY(250f));
		this.rect2 = new Rect(this.getX(0f), this.getY(0f), this.getX(300f), this.getY(640f));
		this.rect3 = new Rect(this.getX(600f), this.getY(0f), this.getX(400f), this.getY(640f));
	}
	/// <summary>
	/// Resets the yaw offset to zero and starts the height offset at the current height, so a new
	/// target is first viewed straight from behind.
	/// </summary>
	public virtual void SetTarget(Transform obj)
	{
		this.target = obj;
		this.angle_offsetX = 0f;
		this.height_offsetY = this.height;
	}
	public virtual void Update()
	{
		if (this.isPaused)
		{
			return;
		}
		this.height += 0.01f;
		int startX = 0;
		int currentX = 0;
		int startY = 0;
		int currentY = 0;
		// Screen rects use a top-left origin while mouse positions start at the bottom-left, so y
		// is flipped before each test. Only the editors read the mouse; every other platform goes to
		// the touch branch below.
		if ((this.platform == (int)RuntimePlatform.OSXEditor || this.platform == (int)RuntimePlatform.WindowsEditor) && !this.rect1.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)) && !this.rect2.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)) && !this.rect3.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)) && !this.rect4.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)) && !this.inCraneControl)
		{
			if (Input.GetMouseButtonDown(0))
			{
				this.touch1 = Input.mousePosition;
				this.touch2 = Input.mousePosition;
			}
			if (Input.GetMouseButton(0))
			{
				startX = (int)this.touch1.x;
				currentX = (int)Input.mousePosition.x;
				startY = (int)this.touch2.y;
				currentY = (int)Input.mousePosition.y;
				// Yaw turns by half the pixel delta, and the integer division drops the remainder,
				// so moving 5 pixels adds 2 degrees. touch1 and touch2 are reset to the current
				// point below, so each delta covers one frame, not the whole drag.
				this.angle_offsetX += (currentX - startX) / 2;
				// Dragging up by 20 pixels lowers the height offset by 1, and the result is
				// clamped to the range -1 through 4.5.
				this.height_offsetY -= (currentY - startY) / 20f;
				if (this.height_offsetY < -1f)
				{
					this.height_offsetY = -1f;
				}
				if (this.height_offsetY > 4.5f)
				{
					this.height_offsetY = 4.5f;
				}
				// Faster damping while dragging makes the camera follow input closely; release
				// restores the slower damping.
				this.rotationDamping = 6;
				this.heightDamping = 6;
				this.touch1 = Input.mousePosition;
				this.touch2 = Input.mousePosition;
			}
			if (Input.GetMouseButtonUp(0))
			{
				this.rotationDamping = 2;
				this.heightDamping = 2f;
			}
		}
		else if (this.platform != (int)RuntimePlatform.OSXEditor && this.platform != (int)RuntimePlatform.WindowsEditor)
		{
			// The body acts only while exactly one finger is down; with two or more touches every
			// pass of the loop does nothing.
			for (int i = 0; i < Input.touchCount; i++)
			{
				if (Input.touchCount == 1)
				{
					Touch touch = Input.GetTouch(i);
					if (!this.rect1.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)) && !this.rect2.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)) && !this.rect4.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)) && !this.rect3.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)) && !this.inCraneControl)
					{
						if (touch.phase == TouchPhase.Began)
						{
							this.touch1 = touch.position;
							this.touch2 = touch.position;
						}
						if (touch.phase == TouchPhase.Moved)
						{
							startX = (int)this.touch1.x;
							currentX = (int)Input.mousePosition.x;
							startY = (int)this.touch2.y;
							currentY = (int)Input.mousePosition.y;
							this.angle_offsetX += (currentX - startX) / 2;
							// Here upward movement raises the height offset, and the clamp range
							// is 0 through 4.5.
							this.height_offsetY += (currentY - startY) / 20f;
							if (this.height_offsetY < 0f)
							{
								this.height_offsetY = 0f;
							}
							if (this.height_offsetY > 4.5f)
							{
								this.height_offsetY = 4.5f;
							}
							this.touch1 = touch.position;
							this.touch2 = touch.position;
							this.rotationDamping = 6;
							this.heightDamping = 6;
						}
						if (touch.phase == TouchPhase.Ended)
						{
							this.rotationDamping = 2;
							this.heightDamping = 2f;
						}
					}
				}
			}
		}
	}
	public virtual void LateUpdate()
	{
		if (this.isPaused)
		{
			return;
		}
		if (!this.target)
		{
			return;
		}
		this.wantedRotationAngle = this.target.eulerAngles.y + this.angle_offsetX;
		this.wantedHeight = this.target.position.y + this.height_offsetY;
		this.currentRotationAngle = base.transform.eulerAngles.y;
		this.currentHeight = base.transform.position.y;
		// The lerp fraction is damping times frame time, so with damping 2 at 60 fps the gap
		// closes by about 3.3 percent per frame; LerpAngle takes the shorter way around 360
		// degrees.
		this.currentRotationAngle = Mathf.LerpAngle(this.currentRotationAngle, this.wantedRotationAngle, this.rotationDamping * Time.deltaTime);
		this.currentHeight = Mathf.Lerp(this.currentHeight, this.wantedHeight, this.heightDamping * Time.deltaTime);
		this.currentRotation = Quaternion.Euler(0f, this.currentRotationAngle, 0f);
		// The position starts at the target and moves back along the eased yaw by distance. Its y
		// is then replaced by the eased height, so distance is measured horizontally only.
		base.transform.position = this.target.position;
		base.transform.position -= this.currentRotation * Vector3.forward * this.distance;
		Vector3 newPosition = base.transform.position;
		newPosition.y = this.currentHeight;
		base.transform.position = newPosition;
		base.transform.LookAt(this.target);
	}
	public virtual void OnGUI()
	{
	}
	/// <summary>
	/// The percent steps cancel, so this equals valX / 960 * Screen.width; 480 maps to half the
	/// screen width.
	/// </summary>
	public virtual float getX(float valX)
	{
		float percent = valX / 960f * 100f;
		return percent / 100f * Screen.width;
	}
	/// <summary>
	/// Same scaling as getX, against a reference height of 640 pixels.
	/// </summary>
	public virtual float getY(float valY)
	{
		float percent = valY / 640f * 100f;
		return percent / 100f * Screen.height;
	}
}
