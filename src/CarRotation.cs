using UnityEngine;

/// <summary>
/// Spins about the local Y axis at rotationSpeed degrees per second while isRotation is set.
/// </summary>
public class CarRotation : MonoBehaviour {

	public bool clockWise;
	public float rotationSpeed = 10f;
	public bool isRotation = true;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(isRotation)
		{
		if(clockWise)
		{
			transform.Rotate(Vector3.up, Time.deltaTime* rotationSpeed);
		}
		if(!clockWise)
		{
			transform.Rotate(Vector3.down, Time.deltaTime* rotationSpeed);
		}
		}
	}
}
