/*
 * Orbits a camera around a target assigned in the Inspector, using the same maths as
 * CameraPhysics. V toggles free mouse orbit; otherwise the pitch stays at Yukseklik, and when
 * prevButtonRight is set the yaw eases toward the target's heading.
 */
using UnityEngine;

[System.Serializable]
public class PlayerCamera : MonoBehaviour
{


	public Transform target;

	public float targetHeight = 2.0f;
	public float targetRight = 0.0f;

	public float distance = 6.0f;
	public float maxDistance = 20;
	public float minDistance = 5;
	public float rotationDampening = 3.0f;
	public float Yukseklik;
    public bool RotationCamera;
	public bool prevButtonRight;
	private float xSpeed = 250.0f;
	private float ySpeed = 120.0f;
	private float yMinLimit = -10;
	private float yMaxLimit = 80;
	private float zoomRate = 1;
	private float x = 0.0f;
	private float y = 0.0f;
	private bool isColliding = false;
	private float distmod;

	private Transform myTransform;


	void Start()
	{
		myTransform = transform;
		Vector3 angles = myTransform.eulerAngles;
		x = angles.y;
		y = Yukseklik;
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
	}
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.V)) RotationCamera = !RotationCamera;

		if (!RotationCamera) y = Yukseklik;

	}

	void LateUpdate()
	{
		// With no target assigned, the camera stays where it is.
		if (!target)
			return;

        if (RotationCamera)
        {
            x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
            y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
        }
        else if (prevButtonRight)
        {
            // Unlike CameraPhysics, there is no flip when reversing; the yaw always follows the
            // target's forward heading.
            float targetRotationAngle = target.eulerAngles.y;
            float currentRotationAngle = myTransform.eulerAngles.y;
            x = Mathf.LerpAngle(currentRotationAngle, targetRotationAngle, rotationDampening * Time.deltaTime);
        }

		// Scroll zoom scales with the current distance and is clamped to the 5 to 20 range by
		// default.
		distance -= Input.GetAxis ("Mouse ScrollWheel") * zoomRate*Mathf.Abs(distance);
		distance = Mathf.Clamp (distance, minDistance, maxDistance);

		y = ClampAngle (y, yMinLimit, yMaxLimit);

		Quaternion rotation = Quaternion.Euler (y, x, 0);

		Vector3 position = new Vector3 (0.0f, -targetHeight, 0.0f) - rotation * Vector3.right*targetRight;

		Vector3 actualPosition = target.position - (rotation*Vector3.forward * (distance - distmod) + position);

		myTransform.rotation = rotation;
		myTransform.position = actualPosition;
	}

	/// <summary>
	/// E.g. -370 wraps to -10 before the clamp; values beyond two turns are wrapped only once.
	/// </summary>
	public static float ClampAngle (float angle, float min, float max)
	{
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}

}
