using UnityEngine;

// Holds the level scene's panels
public class gamemanager : MonoBehaviour
{
	public static gamemanager instance;
	public GameObject SaveMePanel;
	public GameObject GamePanel;
	public GameObject failPanel;

	void Start ()
	{
		instance = this;
	}
}
