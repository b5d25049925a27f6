/*
 * A second on-screen steering wheel that writes its value straight into the static
 * VehicleControl.steerAmount each frame instead of messaging wheel objects. Update routes
 * keyboard, mouse or touch input into OnDown, OnDrag and OnUp, which add up the wheel angle in
 * total (in degrees, bounded by ±maxRotation) and set steer to total / maxRotation; after release
 * total springs back toward zero. OnGUI draws a single texture rotated by total around the wheel's
 * centre.
 */
using UnityEngine;

public class steering : MonoBehaviour
{
	public delegate void deledation(float f);
	public static event deledation onrotated;
	
	public Camera orthoCamera;
	
	bool flag;
	
	bool isMouseUp;
	
	Rect steeringRect;
	public Texture2D text;
	
	float stx;
	float sty;
	
	Vector2 p1;
	Vector2 p2;
	
	float angleforwheelrotation;
	float angle2;
	float angle1;
	float total;
	float prevtotal;
	
	bool isClockwise;
	bool isPaused;
	float steer;
    /// <summary>
    /// Maps a coordinate from an 800×480 reference layout to the screen; on a 1280×720 screen
    /// getY(330) gives 495.
    /// </summary>
    private float getX (float valX)
    {
        float val = valX / 800;
        return val * Screen.width;
    }
	
	float getY (float valY)
	{
		float val = valY / 480;
		return val * Screen.height;
	}
	
	
	void Pause(bool val)
	{
		isPaused = val;
	}
    public GameObject bus;
    VehicleControl vehicle;
    // Use this for initialization
    void Start () {
        // If no object has the Player tag, bus is null and the GetComponent call on the next line
        // throws.
        bus = GameObject.FindGameObjectWithTag("Player");
        vehicle = bus.GetComponent<VehicleControl>();
		stx = getX(40);
		sty = getY(330);
		
		flag = false;
		
		// The side comes from width alone; on an 800-wide screen getX(120)/0.8 gives 150 pixels,
		// in top-down GUI coordinates.
		steeringRect = new Rect(stx, sty, getX(120)/0.8f, getX(120)/0.8f);
		
		
		Platform = Application.platform;
	}
	public float maxRotation;
	RuntimePlatform Platform;
	
	RaycastHit hit;
	RaycastHit hit2;
	
	// Update is called once per frame
	void Update () {
        Debug.Log("Rotation Value" + getRotation());
        // Written before input is read, so steerAmount carries the previous frame's steer.
        VehicleControl.steerAmount = getRotation();
        if (!isPaused)
        {
			Ray ray;
			int len = Input.touchCount;
			
			ray = orthoCamera.ScreenPointToRay( Input.mousePosition );
			
			// In the editor the Horizontal axis adds axis × 8 degrees per frame and the left mouse
			// button acts as a touch.
			if ( Platform == RuntimePlatform.OSXEditor || Platform == RuntimePlatform.WindowsEditor )
			{
				
				if( Input.GetAxis("Horizontal")  > 0)
				{
						
								//On the right
					isMouseUp = false;
					total += (Input.GetAxis("Horizontal")) * 8;
									
					steer = total / maxRotation;
				}
				else if (Input.GetAxis("Horizontal") < 0)
				{
							//On the left
					isMouseUp = false;
					total += (Input.GetAxis("Horizontal")) * 8;
									
					steer = total / maxRotation;
				}
				else if( Input.GetMouseButtonDown (0)  )
				{
					OnDown(new Vector2( Input.mousePosition.x, Input.mousePosition.y ) ) ;
				}
				if( Input.GetMouseButton (0)  )
				{
					OnDrag(new Vector2( Input.mousePosition.x, Input.mousePosition.y ) ) ;
				}
				else if( Input.GetMouseButtonUp (0)  )
				{
							
						OnUp() ;
					
				}
			}
			else
			{
				
					if( len == 0 )
					{
						OnUp() ;
					}
					for( int i = 0; i < Input.touchCount; i ++ )
					{
						
						Touch t = Input.GetTouch(i);
						ray = orthoCamera.ScreenPointToRay( t.position );
					
						
						if(t.phase == TouchPhase.Began )
						{
							
							if (isInBounds(t.position))
							{
	                            OnDown(t.position);
								// Only the finger that started inside the wheel can drag or
								// release it.
								fingerID = t.fingerId; 
							}
						}
						else if(t.phase == TouchPhase.Moved )
						{
							if (isInBounds(t.position) && (fingerID == t.fingerId))
	                            OnDrag(t.position);
							
						}
						else if(t.phase == TouchPhase.Canceled ||  t.phase == TouchPhase.Ended  )
						{
							if (t.fingerId == fingerID)
							{
								OnUp();
								fingerID = -1;
							}
					 	}
					}
				
				
				}
				// Spring-back of 14 degrees per frame toward zero, snapped to zero when it would
				// cross: −20 → −6 → 0.
				if (isMouseUp)
				{
					if (total > 0)
					{
						total -= 14;
						if (total < 0)
						{
							total = 0;
							isMouseUp = false;
						
						}
						steer = total / maxRotation;
					}
					else if (total < 0)
					{
						total += 14;
						if (total > 0)
						{
							total = 0;
							isMouseUp = false;
						
						}
						steer = total / maxRotation;
					}
				}
        }

	}
	
	int fingerID;
	bool isInBounds(Vector2 position)
	{
		// Input y is bottom-up while the rect is top-down, so y is flipped before Contains.
		Vector2 pos = new Vector2(position.x, Screen.height -  position.y);
		
		
		
		return steeringRect.Contains(pos);
	}
	
	void OnDown (Vector2 touch)
	{
		
		isMouseUp = false;
		
		p1 = touch;
		angle1 = GetAngleOfLineBetweenTwoPoints (new Vector2(stx + steeringRect.width/2f, Screen.height - sty - steeringRect.height/2f), p1);
	}
	
	void OnDrag ( Vector2 touch )
	{
		angle2 = GetAngleOfLineBetweenTwoPoints(new Vector2(stx + steeringRect.width/2f, Screen.height - sty - steeringRect.height/2f),p1);
		if (total > maxRotation) total = maxRotation;
		if (total < -maxRotation) total = -maxRotation;
		if (angle1 != angle2)
		{
			// Atan2 angles lie in (−180, 180]; a change counts only when both angles are on the
			// same side of the x axis, with −30 → −40 adding 10 and 30 → 40 subtracting 10.
			if (angle1 < 0 && angle2 < 0)
			{
				
				total +=( Mathf.Abs(angle2) - Mathf.Abs(angle1));
				
				
				
				steer = total / maxRotation;
				
			}
			if (angle1 > 0 && angle2 > 0)
			{
				
				total += (Mathf.Abs(angle1) - Mathf.Abs(angle2));
				
				
				
				
				steer = total / maxRotation;
				
				
			}
			if (total >= prevtotal) isClockwise = true;
			else if (total <= prevtotal) isClockwise = false;
			prevtotal = total;
			
		}
		angle1 = angle2;
		p1 = touch;
	}
	
	void OnUp()
	{
		angle1 = angle2;
		isMouseUp = true;
	}
	
	float GetAngleOfLineBetweenTwoPoints (Vector2 p1, Vector2 p2)
	{
		float xDiff = p2.x - p1.x;
		float yDiff = p2.y - p1.y;
		return Mathf.Atan2(yDiff, xDiff) * Mathf.Rad2Deg;
	}
	
	void OnGUI()
	{
		if (transform != null)
		{
			if (total > maxRotation) total = maxRotation;
			if (total < -maxRotation) total = -maxRotation;
			
			GUI.depth = 2;	
			GUIUtility.RotateAroundPivot(total , new Vector2(stx + steeringRect.width/2f, sty + steeringRect.height/2f ) );
			GUI.DrawTexture(steeringRect, text);
		}
		
		
	}
    public float getRotation()
    {
        return Mathf.Clamp(steer, -1f, 1f);

    }
}
