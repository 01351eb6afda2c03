using UnityEngine;

// This Script destroys the Object
public class Destruction : MonoBehaviour {

	// Object To Destroy
	public GameObject DestructibleObjet;

	// When Player Enters the trigger Object is Destroyed
	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player"){
			// Only colliders tagged "Player" trigger this. The replacement spawns at this object's
			// pose before this object is removed.
			Instantiate(DestructibleObjet, transform.position, transform.rotation);
        	print("brake");
            Destroy(gameObject);
		}
	}
		

	
}
