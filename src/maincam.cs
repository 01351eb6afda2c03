using UnityEngine;

// The main menu camera: while enabled, it brings the camera back to the pose it had when the menu opened
public class maincam : MonoBehaviour
{
	private Vector3 startpos;
	private Quaternion startrot;
	private float movingspeed = 15f;

	void Start ()
	{
		startpos = transform.position;
		startrot = transform.rotation;
	}

	void Update ()
	{
		transform.position = Vector3.MoveTowards (transform.position, startpos, Time.deltaTime * movingspeed);
		transform.rotation = startrot;
	}
}
