/*
 * Runs the main menu. It switches between the main, settings, shop, quit, truck and level panels,
 * flies the main camera between truck models and the level board, sells trucks for saved money and
 * stores the chosen control scheme. Ownership and money live in PlayerPrefs keys such as
 * TotalMoney and Truck0 to Truck3, and handlers read them afresh each time rather than from
 * fields. Button handlers mostly set flags (once, left, right, levelcamcheck, backlevel), and
 * Update reads those flags every frame to move the camera and refresh the lock buttons. Start
 * assigns the static instance that LevelSelection uses to reach the loading and level panels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// This Script Handles all the Buttons in the Scene
public class gamecomplete : MonoBehaviour
{

	public GameObject shopPanel;
	public GameObject[] Locks;

	public GameObject Car_models;
	public static int currentlevel = 1;
	public static int currentTruck;
	public GameObject playButton;
	public GameObject playButtonTruck;
	public GameObject BuyButton;
	public Text ScoreText;

	public GameObject mainPanel;
	public GameObject TruckSelectionPanel;
	public GameObject LevelSelectionPanel;
	public GameObject quitPanel;
	public GameObject settingPanel;
	public GameObject notEnoughCoinsPanel;
	public GameObject LoadingScreenPanel;
	public GameObject soundBtn;
	/// <summary>
	/// The Buy handler indexes this list by Truckindex, so it needs an entry for each index from 0
	/// to 3.
	/// </summary>
	public List<int> TruckPrices;
	public GameObject Truck1;
	public GameObject Truck2;
	public GameObject Truck3;

	public GameObject rightButton;
	public GameObject LeftButton;
	/// <summary>
	/// Holds the selected truck, kept in the range 0 to 3 by leftRight. It picks the child of
	/// Trucks the camera flies to, and the price and ownership key used when buying.
	/// </summary>
	public int Truckindex;
	public GameObject lvls;

	// lock Positions
	public GameObject lockButton1;
	public GameObject lockButton2;
	public GameObject lockButton3;
	public GameObject Trucks;
	public bool levleselect;
   public static  int color;


	public bool levelcheck; // levelCheck

	// Control Stuff
	public GameObject steeringControlBtn;
	public GameObject buttonsControlBtn;
	public GameObject tiltcontrolbtn;
	public GameObject steeringControlBtn1;
	public GameObject buttonsControlBtn1;
	public GameObject tiltcontrolbtn1;

	/// <summary>
	/// Assigned in Start; any code reading it before then gets null.
	/// </summary>
	public static gamecomplete instance;



	public GameObject mainCamera;
	public Slider slideSound;

	private bool right; 
	private bool left;
	public bool once;
	public bool backcarselect;
	public GameObject levelpos;
	public GameObject direction;
	private float movingspeed = 15f;
	private bool backlevel;
	private bool levelcamcheck;
	// Use this for initialization
	void Start ()
	{
		instance = this;
		
		if (PlayerPrefs.GetInt ("removeads") == 0) {
			AdsManager.Instance.ShowBannerAtTop ();
		}
		// Hides one lock for each unit of the saved "level" count, starting at index 0. A count of
		// 3 hides Locks[0] to Locks[2], so Locks must be at least as long as that count.
		for(int i = 0 ; i < PlayerPrefs.GetInt("level"); i++)
		{
			Locks[i].SetActive(false);
		}
		steeringControlBtn1.SetActive(false);
		buttonsControlBtn1.SetActive(false);
		tiltcontrolbtn1.SetActive(false);
		// Resetting the time scale to 1 keeps scaled timers, such as the WaitForSeconds in
		// loadLevel, running at normal speed.
		Time.timeScale = 1f;

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// When levelcheck is set, the menu opens directly on the level panel. It is cleared at the
		// end of Start, so it affects only this startup.
		if(levelcheck)
		{
			mainPanel.SetActive(false);
			TruckSelectionPanel.SetActive(false);
			LevelSelectionPanel.SetActive(true);


		}
		else
		{
			mainPanel.SetActive(true);
		}

		Truckindex = 0;
		ScoreText.text = "$" + PlayerPrefs.GetFloat ("TotalMoney").ToString ();

		// Truck0 is written as owned on every start, so the first truck never needs buying.
		PlayerPrefs.SetInt("Truck0" , 1);
		PlayerPrefs.SetInt("Car0" , 1);
        for(int i = 0 ;  i <=PlayerPrefs.GetInt("level");i++)
        {
        }
		levelcheck = false;
	}

	public IEnumerator crossLoading()
	{
		yield return new WaitForSeconds (2);

	}

	// Update is called once per frame
	void Update ()
	{
		if (right && once)
		{
			// Each frame moves the camera toward the selected truck by at most movingspeed times
			// the frame time and aims it at that truck's lookat target. At 15 units per second and
			// 60 frames per second this is 0.25 units per frame. Once the camera arrives,
			// MoveTowards returns the target itself, so it stays put.
			mainCamera.transform.position = Vector3.MoveTowards(mainCamera.transform.position, Trucks.transform.GetChild(Truckindex).transform.position, Time.deltaTime * movingspeed);
            mainCamera.transform.LookAt(Trucks.transform.GetChild(Truckindex).GetComponent<lookat>().target.transform.position);
        }

		if (left && once) {
			mainCamera.transform.position = Vector3.MoveTowards(mainCamera.transform.position, Trucks.transform.GetChild(Truckindex).transform.position, Time.deltaTime * movingspeed);
            mainCamera.transform.LookAt(Trucks.transform.GetChild(Truckindex).GetComponent<lookat>().target.transform.position);
        }

		// levelcamcheck flies the camera to levelpos and faces the level panel. Truckselection
		// sets it, and backlevel below clears it.
		if (levelcamcheck) {
			mainCamera.transform.position = Vector3.MoveTowards(mainCamera.transform.position, levelpos.transform.position, Time.deltaTime * movingspeed);
            mainCamera.transform.LookAt(LevelSelectionPanel.transform.position);
        }

		// backlevel cancels the level flight first so the two movements do not pull against each
		// other, then returns the camera to the current truck.
		if (backlevel) {
			levelcamcheck = false;
			mainCamera.transform.position = Vector3.MoveTowards(mainCamera.transform.position, Trucks.transform.GetChild(Truckindex).transform.position, Time.deltaTime * movingspeed);
            mainCamera.transform.LookAt(Trucks.transform.GetChild(Truckindex).GetComponent<lookat>().target.transform.position);
            print("goback");
		}
        // While once is set, the maincam component is disabled again every frame. Only the back
        // button from the truck panel re-enables it.
        if (once)
        {
            print("camera  " + once);
            mainCamera.GetComponent<maincam>().enabled = false;
        }

		// A slider value above 0.5 unpauses all audio, and 0.5 or below pauses it, so the slider
		// works as an on/off switch.
		if (slideSound.value > 0.5f) {
			AudioListener.pause = false;
		}
		else if (slideSound.value <= 0.5f) {
            AudioListener.pause = true;
        }
        //LockButton
        if (Truckindex == 0)
		{
			// The first truck never shows a lock. For indices 1 to 3, the matching lock shows only
			// while its Truck key is not 1.
			lockButton1.SetActive(false);
			lockButton2.SetActive(false);
			lockButton3.SetActive(false);
		}
		if (Truckindex == 1)
		{
			if (PlayerPrefs.GetInt("Truck1") == 1 ) {
				lockButton1.SetActive(false);
			} else {
				lockButton1.SetActive(true);
			}
		}
		if (Truckindex == 2)
		{
			if (PlayerPrefs.GetInt("Truck2") == 1 ) {
				lockButton2.SetActive(false);
			} else {
				lockButton2.SetActive(true);
			}
		}
		if (Truckindex == 3)
		{
			if (PlayerPrefs.GetInt("Truck3") == 1 ) {
				lockButton3.SetActive(false);
			} else {
				lockButton3.SetActive(true);
			}
		}

		// While this class's static currentlevel is 2, 4 or 6, the matching truck key is written
		// every frame. Choosing those levels through levelselection therefore unlocks Truck1,
		// Truck2 or Truck3.
		if (currentlevel == 2) {
			PlayerPrefs.SetInt("Truck1", 1);
			PlayerPrefs.GetInt("Truck1", 1);
		}
		if (currentlevel == 4) {
			PlayerPrefs.SetInt("Truck2", 1);
			PlayerPrefs.GetInt("Truck2", 1);
		}
		if (currentlevel == 6) {
			PlayerPrefs.SetInt("Truck3", 1);
			PlayerPrefs.GetInt("Truck3", 1);
		}
	// Maps index 0 to 0, index 1 to 1, and both 2 and 3 to 2.
	if (Truckindex == 0) {
        color = 0;
	} else if (Truckindex == 1) {
        color =1;
	} else {
        color=2;
	}
		PlayerPrefs.GetInt("Truck1");
		PlayerPrefs.GetInt("Truck2");
		Debug.Log("CAR UNLOCKED");

		// Runs after the per-index checks above and hides the lock of every owned truck, whatever
		// index is selected.
		if (PlayerPrefs.GetInt ("Truck1") == 1) {
			lockButton1.SetActive (false);
			print ("unlovjk kjk");
		}

		if (PlayerPrefs.GetInt ("Truck2") == 1) {
			lockButton2.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Truck3") == 1) {
			lockButton3.SetActive (false);
		}



	

	}
    public void ButtonSound()
    {
        

    }
	public void Buttons (string btn_name)
	{

		// Each branch matches the exact string a button passes, and an unknown name does nothing.
		if (btn_name == "play") {
			once = true;
			TruckSelectionPanel.SetActive(true);
			mainPanel.SetActive(false);
			if (PlayerPrefs.GetInt ("removeads") == 0) {
				
			}
		}
		if (btn_name == "back") {
			
			// Back closes the first active panel found in this order. On the main panel it does
			// nothing.
			if (mainPanel.activeSelf) //main Panel back
			{
				
			} else if (quitPanel.activeSelf) {
				mainPanel.SetActive(true);
				quitPanel.SetActive(false);
			} else if (settingPanel.activeSelf) {
				mainPanel.SetActive(true);
				settingPanel.SetActive(false);
			} else if (TruckSelectionPanel.activeSelf) { //back from Truck panel

				// Leaving the truck panel hands the camera back to maincam and clears once, so
				// Update stops driving the camera.
				mainCamera.GetComponent<maincam>().enabled = true;
				backlevel = false;
				once = false;
				TruckSelectionPanel.SetActive(false);
				mainPanel.SetActive(true);
				quitPanel.SetActive(false);
				
			} else if (LevelSelectionPanel.activeSelf) { //back from level panel
				// Setting backlevel makes Update abandon the level flight and bring the camera
				// back to the current truck.
				backlevel = true;
				LevelSelectionPanel.SetActive(false);
				TruckSelectionPanel.SetActive(true);
				quitPanel.SetActive(false);
			} else if (shopPanel.activeSelf) {
				shopPanel.SetActive(false);
				mainPanel.SetActive(true);
			}
		} else if (btn_name == "setting") {
			settingPanel.SetActive(true);
			mainPanel.SetActive(false);
		} else if (btn_name == "shop") {
			shopPanel.SetActive(true);
			mainPanel.SetActive(false);
		} else if (btn_name == "quit") {
			quitPanel.SetActive(true);
			mainPanel.SetActive (false);
			if (PlayerPrefs.GetInt ("removeads") == 0) {
				AdsManager.Instance.ShowBannerAtTop();
				AdsManager.Instance.ShowAppLovin ();
			}
		} else if (btn_name == "quitYes") {
			Application.Quit ();
		} else if (btn_name == "quitNo") {
			quitPanel.SetActive(false);
			mainPanel.SetActive (true);
		} else if (btn_name == "Ok") {
			// Undoes the failed-purchase state set in the Buy branch, showing the car models
			// again.
			notEnoughCoinsPanel.SetActive (false);
			Car_models.SetActive (true);
			print ("not enough coins closed");
		} else if (btn_name == "Buy") {
			print ("Buy Button should be active");
			// For example, with 500 saved and a price of 300 at index 2, the saved money becomes
			// 200 and Truck2 becomes 1. With only 250 saved, the not-enough-coins panel opens and
			// the car models stay hidden until Ok is pressed.
			if (PlayerPrefs.GetFloat ("TotalMoney") >= TruckPrices [Truckindex]) {
				PlayerPrefs.SetFloat ("TotalMoney", PlayerPrefs.GetFloat ("TotalMoney") - TruckPrices [Truckindex]);
				PlayerPrefs.SetInt ("Truck" + Truckindex, 1);
				ScoreText.text = "$" + PlayerPrefs.GetFloat ("TotalMoney").ToString ();
				if (PlayerPrefs.GetInt ("Truck1") == 1) {
					lockButton1.SetActive (false);
				}
				if (PlayerPrefs.GetInt ("Truck2") == 1) {
					lockButton2.SetActive (false);
				}
				playButtonTruck.SetActive (true);
				BuyButton.SetActive (false);
			} else {
				notEnoughCoinsPanel.SetActive (true);
				Car_models.SetActive (false);
				print ("not enough coins pannel");
			}
		}
        else if(btn_name == "rateUs")
        {
            print("RateButton Pressed");
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.truckclimb");
        }
        else if (btn_name == "more")
        {
            print("MoreButton Pressed");
            Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
        }
	}

    //Level Select
	public void levelselection (int level)
    {
        // Writes this class's currentlevel, which Update checks to unlock trucks for levels 2, 4
        // and 6.
        currentlevel = level;
        LoadingScreenPanel.SetActive (true);

			if (PlayerPrefs.GetInt ("removeads") == 0) {
			}
			// The coroutine is started by its name as a string, so renaming loadLevel stops it
			// from running without any compile error.
			StartCoroutine ("loadLevel");
		
		print (currentlevel);
	}

    //LoadLevel
	public IEnumerator loadLevel ()
    {
			Application.LoadLevel (2);
		yield return new WaitForSeconds(5);
		LoadingScreenPanel.SetActive (false);
		}

  //Truck Selection
	public void Truckselection(){
		// Records the chosen truck in the static currentTruck. It then starts the camera flight to
		// the level board through levelcamcheck and stops both truck flights.
		currentTruck = Truckindex;
		mainCamera.GetComponent<maincam>().enabled = false;
		backlevel = false;
		levelcamcheck = true;
		print ("done");
		left = false;
		right = false;
		LevelSelectionPanel.SetActive(true);
		TruckSelectionPanel.SetActive(false);

		if (PlayerPrefs.GetInt ("removeads") == 0) {
		}

		print (currentTruck);

	}

    //Left Right Truck Selection
	public void leftRight(string indx)
    {
		// The arrow buttons act only while the truck panel is open.
		if (TruckSelectionPanel.activeSelf) {
			if (indx == "right") {
				right = true;
				once = true;
				left = false;
				mainCamera.GetComponent<maincam>().enabled = false;
				Truckindex++;

				if (PlayerPrefs.GetInt ("Truck1") == 1) {
					lockButton1.SetActive (false);
				}
				if (PlayerPrefs.GetInt ("Truck2") == 1) {
					lockButton2.SetActive (false);
				}
				if (PlayerPrefs.GetInt ("Truck3") == 1) {
					lockButton3.SetActive (false);
				}
			} else if (indx == "left") {
				left = true;
				once = true;
				right = false;
				mainCamera.GetComponent<maincam>().enabled = false;
				Truckindex--;
				if (PlayerPrefs.GetInt ("Truck1") == 1) {
					lockButton1.SetActive (false);
				}
				if (PlayerPrefs.GetInt ("Truck2") == 1) {
					lockButton2.SetActive (false);
				}
				if (PlayerPrefs.GetInt ("Truck3") == 1) {
					lockButton3.SetActive (false);
				}
			}
			// Wraps the index around: stepping right from 3 gives 4, which becomes 0, and stepping
			// left from 0 gives -1, which becomes 3. Trucks therefore needs at least four
			// children.
			if (Truckindex >= 4) {
				Truckindex = 0;
			} else if (Truckindex < 0) {
				Truckindex = 3;
			}
		
				// Deactivates every truck child and then activates only the selected one.
				foreach (Transform child in Trucks.transform) {
					child.gameObject.SetActive (false);
				}
				Trucks.transform.GetChild (Truckindex).gameObject.SetActive (true);
			// Index 0 always offers Play. Any other truck shows Buy until its Truck key is 1.
			if (PlayerPrefs.GetInt ("Truck" + Truckindex) == 1 || Truckindex == 0) {
				playButtonTruck.SetActive (true);
				BuyButton.SetActive (false);
			} else {
				BuyButton.SetActive (true);
				playButtonTruck.SetActive (false);
			}
		}
	}

	//Steering Control Button
	public void SteerringControl(){
		// Saved ControllerType values are 2 for steering, 0 for buttons and 1 for tilt. The three
		// highlight objects are switched so that only one is active at a time.
		steeringControlBtn1.SetActive(true);
		buttonsControlBtn1.SetActive(false);
		tiltcontrolbtn1.SetActive(false);
		PlayerPrefs.SetInt("ControllerType", 2);
	}

	//Buttons Control Button
	public void ButtonControl(){
		steeringControlBtn1.SetActive(false);
		buttonsControlBtn1.SetActive(true);
		tiltcontrolbtn1.SetActive(false);
		PlayerPrefs.SetInt("ControllerType",0);
	}

	//Tilt Control Button
	public void tiltControl(){
		steeringControlBtn1.SetActive(false);
		buttonsControlBtn1.SetActive(false);
		tiltcontrolbtn1.SetActive(true);
		PlayerPrefs.SetInt("ControllerType",1);
	}

}
