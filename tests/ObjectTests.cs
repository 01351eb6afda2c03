/*
 * Tests crate breaking and car spinning by starting the game through the Host base class, then
 * driving it with press commands and checking scene objects.
 */
using UnityEngine;
using Xunit;

public class ObjectTests : Host
{
	[Fact]
	public void only_the_player_breaks_an_object_into_its_replacement ()
	{
		start ();
		Engine.Load (2);
		var crate = GameObject.Find ("Crate");
		// A collider on a non-player object triggers the crate, which must stay in the scene.
		crate.SendMessage ("OnTriggerEnter", new GameObject ("Rock").AddComponent<Collider> ());
		Assert.Same (crate, GameObject.Find ("Crate"));
		press ("trigger Crate");
		Assert.Null (GameObject.Find ("Crate"));
		var broken = GameObject.Find ("CrateBroken(Clone)").transform;
		Assert.Equal ((crate.transform.position, crate.transform.rotation), (broken.position, broken.rotation));
	}

	[Fact]
	public void a_car_turns_at_its_speed_and_way_only_while_rotating ()
	{
		start ();
		var models = gamecomplete.instance.Car_models.transform;
		foreach (Transform model in models) {
			model.rotation = Quaternion.identity;
			model.GetComponent<CarRotation> ().rotationSpeed = 90;
		}
		models.GetChild (2).GetComponent<CarRotation> ().isRotation = false;
		press ("wait 1");
		// At 90 degrees per second for one second the model turns 90 degrees about y, so the
		// quaternion's y is sin(45°), about 0.7071; the second model turns the opposite way.
		Assert.Equal (0.7071, models.GetChild (0).rotation.y, 3);
		Assert.Equal (-0.7071, models.GetChild (1).rotation.y, 3);
		// With isRotation off, the model keeps its identity rotation.
		Assert.Equal (0, models.GetChild (2).rotation.y);
	}
}
