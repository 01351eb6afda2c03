/*
 * Drives the level-select screen. Every frame it reads saved completion flags and shows or hides a
 * lock object over each of levels 2 to 10. Each level button stores the chosen level in a static
 * field, opens the loading panel held by gamecomplete.instance, and shows ads unless the removeads
 * flag is set. It then starts a coroutine that loads build scene 2 after five seconds. The buttons
 * depend on gamecomplete.instance already being assigned, which happens in that class's Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelSelection : MonoBehaviour
{
    //lock objects
	public GameObject level02L;
	public GameObject level03L;
	public GameObject level04L;
	public GameObject level05L;
	public GameObject level06L;
	public GameObject level07L;
	public GameObject level08L;
	public GameObject level09L;
	public GameObject level10L;

	// Current level value
	public static int currentlevel = 1;
	/// <summary>
	/// currentTruck is not written here. The level buttons write only currentlevel above, which is
	/// a separate field from the gamecomplete.currentlevel of the same name, so setting one leaves
	/// the other unchanged.
	/// </summary>
	public static int currentTruck = 1;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		// check level 2
		if (PlayerPrefs.GetInt ("Level1") == 1){
			// Each level's lock follows the saved flag of the level before it: when "Level1" holds
			// 1 the level 2 lock is hidden, and any other value shows it. A key that was never
			// saved reads as 0, so on a first run every lock from level 2 to 10 stays shown. The
			// check repeats every frame, so a flag written elsewhere takes effect without
			// reloading this scene.
			level02L.SetActive (false);
			Debug.Log ("unlock level 2");
		} else {
			level02L.SetActive (true);
		}

		//check level 3
		if (PlayerPrefs.GetInt ("Level2") == 1) {
			level03L.SetActive (false);
		} else {
			level03L.SetActive (true);
		}

		// check level 4
		if (PlayerPrefs.GetInt ("Level3") == 1) {
			level04L.SetActive (false);
		} else {
			level04L.SetActive (true);
		}

		//check level 5
		if (PlayerPrefs.GetInt ("Level4") == 1) {
			level05L.SetActive (false);
		} else {
			level05L.SetActive (true);
		}

		//check level 6
		if (PlayerPrefs.GetInt ("Level5") == 1) {
			level06L.SetActive (false);
		} else {
			level06L.SetActive (true);
		}

		// check level 7
		if (PlayerPrefs.GetInt ("Level6") == 1) {
			level07L.SetActive (false);
		} else {
			level07L.SetActive (true);
		}

		// check level 8
		if (PlayerPrefs.GetInt ("Level7") == 1) {
			level08L.SetActive (false);
		} else {
			level08L.SetActive (true);
		}

		// check level 9
		if (PlayerPrefs.GetInt ("Level8") == 1) {
			level09L.SetActive (false);
		} else {
			level09L.SetActive (true);
		}

		// check level 10
		if (PlayerPrefs.GetInt ("Level9") == 1) {
			level10L.SetActive (false);
		} else {
			level10L.SetActive (true);
		}
	}


	// Level number Button calls
	 
	 // Track 1
	 // level buttonClick
	 public void level1(){
		// Every level button follows these same steps; level1 alone also hides the level selection
		// panel. The ad calls run only while removeads reads 0, which is also what an unsaved key
		// returns.
		currentlevel = 1;
		gamecomplete.instance.LoadingScreenPanel.SetActive (true);
		gamecomplete.instance.LevelSelectionPanel.SetActive (false);

		if (PlayerPrefs.GetInt ("removeads") == 0) {
			AdsManager.Instance.ShowBannerAtTop ();
			AdsManager.Instance.ShowInterstitial ();
		}
			
			StartCoroutine (loadingfalse ());

		}

	public void level2 () 
	{
		// Opening level 2 marks Truck1 as owned, and level4 and level6 do the same for Truck2 and
		// Truck3. These trucks can therefore be unlocked by playing as well as by buying them in
		// gamecomplete.
		PlayerPrefs.SetInt ("Truck1", 1);

		currentlevel = 2;

		gamecomplete.instance.LoadingScreenPanel.SetActive (true);
	
		if (PlayerPrefs.GetInt ("removeads") == 0) {
			AdsManager.Instance.ShowBannerAtTop ();
			AdsManager.Instance.ShowInterstitial ();
		}
			
			StartCoroutine (loadingfalse ());

		}


	 public void level3(){
		currentlevel = 3;

		gamecomplete.instance.LoadingScreenPanel.SetActive (true);
		
		if (PlayerPrefs.GetInt ("removeads") == 0) {
			AdsManager.Instance.ShowBannerAtTop ();
			AdsManager.Instance.ShowInterstitial ();
		}
			
			StartCoroutine (loadingfalse ());

	}


	// Track 2
	public void level4 () 
	{
		PlayerPrefs.SetInt ("Truck2", 1);

		currentlevel = 4;

		gamecomplete.instance.LoadingScreenPanel.SetActive (true);
	
		if (PlayerPrefs.GetInt ("removeads") == 0) {
			AdsManager.Instance.ShowBannerAtTop ();
			AdsManager.Instance.ShowInterstitial ();
		}
			
			StartCoroutine (loadingfalse ());

	}

	public void level5(){
		currentlevel = 5;

		gamecomplete.instance.LoadingScreenPanel.SetActive (true);
		
		if (PlayerPrefs.GetInt ("removeads") == 0) {
			AdsManager.Instance.ShowBannerAtTop ();
			AdsManager.Instance.ShowInterstitial ();
		}
			
			StartCoroutine (loadingfalse ());

	}

	// Track 3
	public void level6 () 
	{
		PlayerPrefs.SetInt ("Truck3", 1);

		currentlevel = 6;

		gamecomplete.instance.LoadingScreenPanel.SetActive (true);
	
		if (PlayerPrefs.GetInt ("removeads") == 0) {
			AdsManager.Instance.ShowBannerAtTop ();
			AdsManager.Instance.ShowInterstitial ();
		}
			
			StartCoroutine (loadingfalse ());

	}

	public void level7(){
		currentlevel = 7;

		gamecomplete.instance.LoadingScreenPanel.SetActive (true);
		
		if (PlayerPrefs.GetInt ("removeads") == 0) {
			AdsManager.Instance.ShowBannerAtTop ();
			AdsManager.Instance.ShowInterstitial ();
		}
			
			StartCoroutine (loadingfalse ());
	}

	public void level8(){
		currentlevel = 8;

		gamecomplete.instance.LoadingScreenPanel.SetActive (true);
		
		if (PlayerPrefs.GetInt ("removeads") == 0) {
			AdsManager.Instance.ShowBannerAtTop ();
			AdsManager.Instance.ShowInterstitial ();
		}
			
			StartCoroutine (loadingfalse ());

	}

	public void level9(){
		currentlevel = 9;

		gamecomplete.instance.LoadingScreenPanel.SetActive (true);
		
		if (PlayerPrefs.GetInt ("removeads") == 0) {
			AdsManager.Instance.ShowBannerAtTop ();
			AdsManager.Instance.ShowInterstitial ();
		}
			
			StartCoroutine (loadingfalse ());
	}

	public void level10(){
		currentlevel = 10;

		gamecomplete.instance.LoadingScreenPanel.SetActive (true);
		
		if (PlayerPrefs.GetInt ("removeads") == 0) {
			AdsManager.Instance.ShowBannerAtTop ();
			AdsManager.Instance.ShowInterstitial ();
		}
			
			StartCoroutine (loadingfalse ());
	}

	public void MainMenu()
	{
		// Scenes are loaded by name here, so these strings must match scene names in the build
		// settings exactly.
		Application.LoadLevel ("MainMenu");
	}

	public void Levelselection(){
		Application.LoadLevel("LevelSelection");
	}


		/// <summary>
		/// Waits five seconds of scaled time while the loading panel stays visible, then loads
		/// build index 2. Because WaitForSeconds follows Time.timeScale, a time scale of 0 would
		/// hold the load back indefinitely.
		/// </summary>
		public IEnumerator loadingfalse(){
		yield return new WaitForSeconds (5);
		Application.LoadLevel (2);
	}

}
