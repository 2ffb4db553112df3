using UnityEngine;

/// <summary>
/// Dragging the first touch rotates the object: horizontal drag turns it about up, vertical drag
/// tilts it.
/// </summary>
public class RotateOnTouch : MonoBehaviour {


	private float rotationX=0.0f;
	private float rotationY=0.0f;
	
	private float oldRotationX=0.0f;
	private float oldRotationY=0.0f;
	
	private float lastX=0.0f;
	private float lastY=0.0f;
    
	public float sensitivityX=1F;
	public float sensitivityY=1F;
	
	public float minimumX=-360F;
	public float maximumX=360F;

	public float minimumY=-25F;
	public float maximumY=25F;
	
	Quaternion originalRotation;


    void Update()
    {
        if (Input.touches.Length > 0)
        {
            // On touch start, records the touch position and the angles last turned to from the
            // original rotation; later moves are measured from these.
            if (Input.touches[0].phase == TouchPhase.Began)
            {
                lastX = Input.touches[0].position.x;
                lastY = Input.touches[0].position.y;
                oldRotationX = rotationX;
                oldRotationY = rotationY;
            }

            if (Input.touches[0].phase == TouchPhase.Moved)
            {

                // Pixels dragged are scaled by the sensitivity and added to the start angle as
                // degrees. E.g. start 10, drag 30 px, sensitivity 1 gives 40.
                rotationX = oldRotationX + (Input.touches[0].position.x - lastX) * sensitivityX;
                rotationY = oldRotationY + (Input.touches[0].position.y - lastY) * sensitivityY;
                rotationX = ClampAngle(rotationX, minimumX, maximumX);
                rotationY = ClampAngle(rotationY, minimumY, maximumY);
                Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
                Quaternion yQuaternion = Quaternion.AngleAxis(rotationY, -Vector3.right);
                transform.localRotation = originalRotation * xQuaternion * yQuaternion;
            }

        }
    }


    void Start ()
	{
		// Freezing rotation keeps physics from turning the object while it is rotated by touch.
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
		originalRotation = transform.localRotation;

	}
	
	
    
 /// <summary>
 /// Folds the angle back by at most one turn (e.g. 400 becomes 40, -400 becomes -40), then clamps
 /// it to min..max.
 /// </summary>
 public static float ClampAngle(float angle,float min,float max)
	{
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;
		return Mathf.Clamp(angle, min, max);
	}
}
