using UnityEngine;

// On each child of gamecomplete's Trucks: the object the camera looks at from that child
public class lookat : MonoBehaviour
{
	public GameObject target;
}
