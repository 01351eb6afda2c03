using UnityEngine;

// On the object tagged "Player": the continue chances, and the continue after a rewarded video
public class gameOver : MonoBehaviour
{
	public static gameOver instance;
	public bool videoadd;
	public bool chanceOne = true;
	public bool chanceTwo = true;
	public bool chanceThree = true;

	void Start ()
	{
		instance = this;
	}

	// The save-me panel closes and the game panel shows, so play goes on
	public void GiveChance ()
	{
		gamemanager.instance.SaveMePanel.SetActive (false);
		gamemanager.instance.GamePanel.SetActive (true);
	}
}
