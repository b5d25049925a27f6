using UnityEngine;

[AddComponentMenu ("Camera-Control/Smooth Follow")]

public class SmoothFollowCSharp : MonoBehaviour {
	public Transform target;
	/// <summary>
	/// Extra yaw in degrees added to the target's heading, set by the presets or while the button
	/// is held.
	/// </summary>
	public float value;
	int camposition;

	bool Clicked;
	
	// The distance in the x-z plane to the target
	public float distance = 10.0f;
	// the height we want the camera to be above the target
	public float height = 5.0f;

	/// <summary>
	/// The factors multiply Time.deltaTime: at 3 and 60 fps the angle closes about 5% of its gap
	/// each frame. The x-z position is not damped.
	/// </summary>
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	void Start () { 
		
		if (!target)
			
			return;
	}

	void LateUpdate () { }

	void Update () {

		// Early out if we don't have a target
		if (!target) return;

	
		if(Clicked)
		{
			// Grows one degree per frame while held, orbiting the camera around the target.
			value = value+1;
		}
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
	
	
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle+value, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// With distance 0 the camera sits straight above the target and LookAt faces down.
		transform.position -= currentRotation * Vector3.forward * distance;
			
		// Set the height of the camera
		transform.position = new Vector3 (transform.position.x, currentHeight, transform.position.z);
		
		// Always look at the target
		transform.LookAt (target);
		} 
	
	public void CameraPositionClicked()
	{
		Clicked=true;
	}
	public void CameraPositionReleased()
	{
		Clicked=false;
	}
	
	/// <summary>
	/// Each call moves to the next of four views: overhead, +90 degrees, -90 degrees, then the
	/// default 10 behind and 5 up.
	/// </summary>
	public void campositionfunction()
	{

		if (camposition==0) {
			height = 7.0f;
			distance=0.0f;
			value =0.0f;
			camposition++; 
				}
			else if(camposition==1){
				height=5.0f;
				distance=2.0f;
				value= 90.0f;
				camposition++;
			}
			else if(camposition==2){
				height=5.0f;
				distance=2.0f;
				
				value=-90.0f;
				camposition++;
			}
			else
			{
			height=5.0f;
			distance=10f;
			value =0.0f;
			camposition=0;
			}
	}
}
