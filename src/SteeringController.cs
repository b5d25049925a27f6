/*
 * Draws an on-screen steering wheel with IMGUI and turns drags around its centre into a steering
 * value. Update routes input into OnDown, OnDrag and OnUp, which add up the wheel angle in total
 * (in degrees, bounded by ±maxRotation) and set steer to total / maxRotation; after release Update
 * springs total back toward zero. Each frame getRotation's value goes to two wheel objects via
 * SendMessage, and OnGUI draws the wheel rotated by total, with the static staring flag choosing
 * the texture and whether the move buttons show.
 */
using UnityEngine;

public class SteeringController : MonoBehaviour
{

	
	public delegate void deledation(float f);
	public static event deledation onrotated;
	
	public Camera orthoCamera;
	
	bool flag;
	
	bool isMouseUp;
	
	Rect steeringRect;
	public Texture2D text;
	public Texture2D text_trans;
	
	public GameObject wheel1;
	public GameObject wheel2;
	
	public GameObject leftmove;
	public GameObject rightmove;
    
    bool leftdown;
    bool rightdown;
    public static bool staring = false;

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
    public static bool b;
    /// <summary>
    /// Scales a coordinate from an 800×480 reference layout to the current screen; on a 1600-wide
    /// screen getX(40) gives 80.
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
	// Use this for initialization
	void Start () {
        Screen.orientation = ScreenOrientation.Landscape;
    	stx = getX(40);
		sty = getY(300);
		
		flag = false;
		
		// The side comes from width alone, so the wheel stays square; on an 800-wide screen
		// getX(130)/0.8 gives 162.5 pixels. The rect is in GUI coordinates, with y measured from
		// the top.
		steeringRect = new Rect(stx, sty, getX(130)/0.8f, getX(130)/0.8f);
		
		
		Platform = Application.platform;
	}
	public float maxRotation;
	RuntimePlatform Platform;
	
	RaycastHit hit;
	RaycastHit hit2;

    
    // Update is called once per frame
    void Update () {
         
        // Sent before this frame's input is read, so the wheels receive the value computed on the
        // previous frame.
        wheel1.SendMessage("RotationValue", getRotation(), SendMessageOptions.DontRequireReceiver);
        wheel2.SendMessage("RotationValue", getRotation(), SendMessageOptions.DontRequireReceiver);
        if (!isPaused)
        {
			Ray ray;
			int len = Input.touchCount;
			
			ray = orthoCamera.ScreenPointToRay( Input.mousePosition );
			
			// In the editor the Horizontal axis adds axis × 8 degrees per frame and the mouse acts
			// as a touch; isMouseUp stays false until a mouse release calls OnUp, so a
			// keyboard-set angle holds after the key is let go.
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
								// Only the finger that began inside the wheel may drag or release
								// it, and moves outside the rect are ignored.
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
				// Return to centre: total moves 14 degrees toward zero per frame and snaps to zero
				// if it would cross, e.g. 30 → 16 → 2 → 0; landing exactly on zero leaves
				// isMouseUp set, but neither branch then runs.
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
		// Input y grows upward from the bottom while the GUI rect's y grows downward, so y is
		// flipped before the test.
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
		angle2 = GetAngleOfLineBetweenTwoPoints(new Vector2(stx + steeringRect.width/2f, Screen.height - sty - steeringRect.height/2f),touch);
		// Clamped before the increment below, so total can pass the limit by one step until the
		// next clamp here or in OnGUI.
		if (total > maxRotation) total = maxRotation;
		if (total < -maxRotation) total = -maxRotation;
		if (angle1 != angle2)
		{
			// Atan2 angles lie in (−180, 180]; within one half-plane the change is added with a
			// sign, so 30 → 40 lowers total by 10 and −30 → −40 raises it by 10, while a step
			// whose two angles differ in sign leaves total unchanged.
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

    public void OnStaringSelected()
    {
        staring = true;
    }

    public void OnStaringUnselected()
    {
        staring = false;
        
    }

    public void OnLeftPointerDown()
    {
        leftdown = true;
       
    }
    public void OnLeftPointerUp()
    {
        leftdown = false;
       
    }
    public void OnRightPointerDown()
    {
        rightdown = true;
       
    }
    public void OnRightPointerUp()
    {
        rightdown = false;
       
    }
	
   
	
      
    void OnGUI()
    {
        if (transform != null)
        {
            if (total > maxRotation) total = maxRotation;
            if (total < -maxRotation) total = -maxRotation;
            
            GUI.depth = 2;  
            // The pivot is in top-down GUI coordinates, so no y flip is needed; the rotation
            // applies to the DrawTexture calls that follow.
            GUIUtility.RotateAroundPivot(total, new Vector2(stx + steeringRect.width / 2f, sty + steeringRect.height / 2f));


            if (SteeringController.staring)
            {
                GUI.DrawTexture(steeringRect, text);

                leftmove.SetActive(false);
                rightmove.SetActive(false);
                
            }

            else if (!SteeringController.staring)
            {
                GUI.DrawTexture(steeringRect, text_trans);

                leftmove.SetActive(true);
                rightmove.SetActive(true);
            }
            
        }     
     
     
    }

    public float getRotation()
    {


        // The left button takes precedence over the right; with neither held the result is steer
        // limited to [−1, 1].
        if (leftdown)
        {
            return Mathf.Clamp(steer, -0.99f, -1f);
        }
        else if (rightdown)
        {
            return Mathf.Clamp(steer, 0.99f, 1f);
        }
        
        else
        {
            return Mathf.Clamp(steer, -1f, 1f);
        }

    }
}
