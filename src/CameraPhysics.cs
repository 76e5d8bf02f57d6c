/*
 * Orbits a camera around the object tagged "Target". Update toggles free mouse orbit with the V
 * key and otherwise pins the pitch to Yukseklik. LateUpdate runs after objects have moved; it
 * turns the yaw either from mouse input or toward the Player's heading, applies scroll zoom, and
 * places the camera behind the target along its view direction.
 */
using UnityEngine;

[System.Serializable]
public class CameraPhysics : MonoBehaviour
{


	public Transform target;
    public GameObject Player;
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


	public float speed;



    void Start()
    {
		target = GameObject.FindGameObjectWithTag ("Target").transform;
		myTransform = transform;
		Vector3 angles = myTransform.eulerAngles;
		x = angles.y;
		y = Yukseklik;
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
        Player = GameObject.FindGameObjectWithTag("Player");

    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.V)) RotationCamera = !RotationCamera;

        if (!RotationCamera) y = Yukseklik;

    }

	void LateUpdate()
	{
		if (!target)
			return;

        if (RotationCamera)
        {
            x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
            y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
        }

        else  if (prevButtonRight)
        {
            speed = Player.GetComponent<Rigidbody>().transform.InverseTransformDirection(Player.GetComponent<Rigidbody>().velocity).z * 3f;
            float targetRotationAngle = Player.GetComponent<Transform>().eulerAngles.y;
            float currentRotationAngle = myTransform.eulerAngles.y;
            // When the local forward speed times 3 is below -2, i.e. the car backs up faster than
            // about 0.67 m/s, the camera swings round to face the front of the car.
            if (speed < -2) targetRotationAngle = Player.GetComponent<Transform>().eulerAngles.y + 180;

            // Each frame the yaw eases toward the car's heading by a fraction of rotationDampening
            // times deltaTime.
            x = Mathf.LerpAngle(currentRotationAngle, targetRotationAngle, rotationDampening * Time.deltaTime);
        }

     

		// Zoom is proportional to the current distance, so each scroll step changes it by the same
		// share.
		distance -= Input.GetAxis ("Mouse ScrollWheel") * zoomRate*Mathf.Abs(distance);
		distance = Mathf.Clamp (distance, minDistance, maxDistance);

		y = ClampAngle (y, yMinLimit, yMaxLimit);

		Quaternion rotation = Quaternion.Euler (y, x, 0);

		// As a result the camera sits distance back along its view, targetHeight above the target
		// along world up, and targetRight along its own right axis.
		Vector3 position = new Vector3 (0.0f, -targetHeight, 0.0f) - rotation * Vector3.right*targetRight;

		Vector3 actualPosition = target.position - (rotation*Vector3.forward * (distance - distmod) + position);

		myTransform.rotation = rotation;
		myTransform.position = actualPosition;
	}

	/// <summary>
	/// Wraps the angle by at most one turn and then clamps it; e.g. 370 becomes 10, which then
	/// stays inside the -10 to 80 pitch range used above.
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
