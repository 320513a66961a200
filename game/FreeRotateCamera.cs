using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
public class FreeRotateCamera : MonoBehaviour {

	// The target we are following
	public Transform target;

	public static bool isPaused = false;

	// The distance in the x-z plane to the target
	public float distance = 5.0f;
	// the height we want the camera to be above the target
	public float height = 5.0f;

	public float heightDamping = 5.0f;
	public float rotationDamping = 2.0f;


	// Place the script in the Camera-Control group in the component menu

	float wantedRotationAngle;
	float wantedHeight;
	
	Quaternion currentRotation;
	float currentRotationAngle;
	
	float currentHeight;
	
	/// <summary>
	/// Captured in Start, so these hold the screen size at that moment; the
	/// helpers below read Screen.width/height live instead.
	/// </summary>
	private float w,h;
	
	float angle_offsetX=0f;
	float height_offsetY=0f;

	Vector3 touch1;
	Vector3 touch2;

	Rect rect1,rect2,rect3,rect4;

	private bool inCraneControl=false;

	void Start()
	{	
		isPaused = false;
		w=Screen.width;
		h=Screen.height;
		// Layout is authored for a 960x640 reference screen; getX/getY scale it, e.g. on 1920x1080
		// rect1 starts at x=1000 and is 421.875 high.
		rect1=new Rect(getX(500f),getY(0f),getX(960f),getY(250f));
		rect2=new Rect(getX(0f),getY(0f),getX(300f),getY(640f));
		rect3=new Rect(getX(600f),getY(0f),getX(400f),getY(640f));
	}

	void SetTarget(Transform obj)
	{
		target = obj;
		angle_offsetX=0;
		height_offsetY = height;
	}

	void Update()
	{
		if (isPaused) {
			return;
		}

		// Grows every unpaused frame; LateUpdate uses height_offsetY, not height, for the camera's
		// vertical target.
		height+=0.01f;

		if(Application.platform==RuntimePlatform.WindowsEditor || Application.platform==RuntimePlatform.OSXEditor)
		{
			// Mouse y is measured from the bottom, Rect from the top, so y is flipped before each
			// Contains test; a drag only rotates when it starts outside every button area.
			if(!rect1.Contains(new Vector2(Input.mousePosition.x,Screen.height-Input.mousePosition.y)))
			{
				if(!rect2.Contains(new Vector2(Input.mousePosition.x,Screen.height-Input.mousePosition.y)))
				{
					if(!rect3.Contains(new Vector2(Input.mousePosition.x,Screen.height-Input.mousePosition.y)))
					{
						if(!rect4.Contains(new Vector2(Input.mousePosition.x,Screen.height-Input.mousePosition.y)) && !inCraneControl)
						{
							if(Input.GetMouseButtonDown(0))
							{
								touch1=Input.mousePosition;
								touch2=Input.mousePosition;
							}
							if(Input.GetMouseButton(0))
							{
								int startX=(int)touch1.x;
								int currentX=(int)Input.mousePosition.x;
								
								int startY=(int)touch2.y;
								int currentY=(int)Input.mousePosition.y;
								
								// Integer division: a 5-pixel horizontal move adds 2 degrees, and
								// a 1-pixel move adds nothing.
								angle_offsetX+=(currentX-startX)/2;
								
								// Dragging 20 pixels changes the height offset by 1 unit; the
								// result is then clamped to [-1, 4.5].
								height_offsetY-=(currentY-startY)/20f;
								
								
								if(height_offsetY<-1)
								{
									height_offsetY=-1;
								}
								
								if(height_offsetY>4.5f)
								{
									height_offsetY=4.5f;
								}
								// Faster damping while dragging makes the camera track the finger
								// closely; release restores the slower follow.
								rotationDamping=6f;
								heightDamping=6;
								touch1=Input.mousePosition;
								touch2=Input.mousePosition;
							}
							if(Input.GetMouseButtonUp(0))
							{
								rotationDamping=2f;
								heightDamping=2f;
							}
						}
					}
				}
			}
		}
		else
		{
			for(int fingerIndex=0;fingerIndex<Input.touchCount;fingerIndex++)
			{
				// Only a single-finger touch rotates; with two or more fingers the loop body never
				// runs.
				if(Input.touchCount==1)
				{
					// Get a reference to a touch event.
					Touch touch = Input.GetTouch(fingerIndex);	
					if(!rect1.Contains(new Vector2(touch.position.x,Screen.height-touch.position.y)))
					{
						if(!rect2.Contains(new Vector2(touch.position.x,Screen.height-touch.position.y)))
						{
							if(!rect4.Contains(new Vector2(touch.position.x,Screen.height-touch.position.y)))
							{
								if(!rect3.Contains(new Vector2(touch.position.x,Screen.height-touch.position.y)) && !inCraneControl)
								{
									if(touch.phase==TouchPhase.Began)
									{
										touch1=touch.position;
										touch2=touch.position;
									}
									
									if(touch.phase==TouchPhase.Moved)
									{
										int startX=(int)touch1.x;
										// Deltas are taken from Input.mousePosition, not
										// touch.position, while touch1/touch2 store touch
										// positions.
										int currentX=(int)Input.mousePosition.x;
										
										int startY=(int)touch2.y;
										int currentY=(int)Input.mousePosition.y;
										
										angle_offsetX+=(currentX-startX)/2;
										
										// Sign is the opposite of the editor branch, and the lower
										// clamp is 0 instead of -1.
										height_offsetY+=(currentY-startY)/20f;
										
										
										if(height_offsetY<0)
										{
											height_offsetY=0;
										}
										
										if(height_offsetY>4.5f)
										{
											height_offsetY=4.5f;
										}
										
										touch1=touch.position;
										touch2=touch.position;
										
										rotationDamping=6f;
										heightDamping=6;
										
									}
									
									if(touch.phase==TouchPhase.Ended)
									{
										rotationDamping=2f;
										heightDamping=2f;
									}
								}
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Runs after the vehicle has moved this frame, so the camera follows its final pose instead of
	/// lagging a frame.
	/// </summary>
	void LateUpdate () {
		if (isPaused) {
			return;
		}
		// Early out if we don't have a target
		if (!target)return;
		
		// Calculate the current rotation angles
		wantedRotationAngle =target.eulerAngles.y+angle_offsetX;
		
		wantedHeight = target.position.y + height_offsetY;
		
		currentRotationAngle = transform.eulerAngles.y;
		
		currentHeight = transform.position.y;
		
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		// Lerp by damping*deltaTime: at 2 and 60 fps the camera closes about 3% of the gap per
		// frame.
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		// Convert the angle into a rotation
		currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Places the camera distance units behind the target along the damped yaw, before the
		// height is overwritten.
		transform.position -= currentRotation * Vector3.forward * distance;
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x, currentHeight,transform.position.z);
		
		// Always look at the target
		transform.LookAt (target);
	}

	void OnGUI()
	{
	}


	/// <summary>
	/// Converts a coordinate on the 960-wide reference layout to pixels, e.g. 480 becomes half the
	/// screen width.
	/// </summary>
	float  getX(float valX){
		float  percent=valX/960f*100f;
		return (percent/100f)*Screen.width;
	}
	
	float  getY(float valY){
		float percent=valY/640f*100f;
		return (percent/100f)*Screen.height;
	}

}
