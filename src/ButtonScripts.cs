/*
 * Handles the in-level UI buttons. Next, Menu and Restart call states.resetvalue before loading a
 * scene. Pause and Resume swap PausePanel with the set of controls chosen by
 * ReachedPoint.isOnFoot. AnimChangeBtn toggles the player between walking and gas mode. Update
 * calls playerhealth.sethealth every frame while the static IsBtnClicked is set, and PlayerGas
 * reads isParent and NullisParent.
 */
using UnityEngine;

public class ButtonScripts : MonoBehaviour
{
	public GameObject fireobj;
	public GameObject Gasobj;
	public GameObject Cam1;
	public GameObject Cam2;
	public GameObject PausePanel;
	public GameObject FailedPanel;
	public GameObject CompletePanel;
	public GameObject RccCanvas;
	public GameObject WaterBtn;
	public GameObject JoyStick;
	public GameObject cntrolfrick;
	public GameObject loading;

	int presses;
	public static bool isParent;
	public static bool NullisParent;

	public static bool IsBtnClicked; 
	public static bool IsNotClicked;

	public GAMEStates states;

	public Animator player1;

	/// <summary>
	/// Static fields outlive scene loads, so Start clears three of them each time the scene opens.
	/// </summary>
	void Start ()
	{


		isParent = false;
		NullisParent = false;
		IsBtnClicked = false;
	}
	
	void Update ()
	{

		if (IsBtnClicked)
		{
			playerhealth.sethealth ();
		}
	}





	/// <summary>
	/// Loads the scene at the next build index. resetvalue clears the static pause flag first, so
	/// GAMEStates does not keep Time.timeScale at 0 in the new scene.
	/// </summary>
	public void Next ()
	{
		states.resetvalue();
		
		Application.LoadLevel(Application.loadedLevel + 1);
		
	}
	
	public void Menu ()
	{
		states.resetvalue();
		Application.LoadLevel("MainMenu");
		
	}
	
	public void Restart ()
	{
		states.resetvalue();
		
		loading.SetActive(true);

		PausePanel.SetActive(false);
		Application.LoadLevel(Application.loadedLevelName);
	}
	
	public void Pause()
	{
		AdController.initAdWithSectionId ("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
		
		AdController.loadAd();

		// The controls to hide depend on isOnFoot: the on-foot controls when it is true,
		// RccCanvas otherwise. Resume mirrors this.
		if(ReachedPoint.isOnFoot)
		{
			cntrolfrick.SetActive(false);
			WaterBtn.SetActive(false);
			JoyStick.SetActive(false);
			PausePanel.SetActive(true);
		}
		else{
			PausePanel.SetActive(true);
			RccCanvas.SetActive(false);
		}
		
	}
	
	public void Resume()
	{
		if(ReachedPoint.isOnFoot)
		{
			cntrolfrick.SetActive(true);
			WaterBtn.SetActive(true);
			JoyStick.SetActive(true);
			PausePanel.SetActive(false);
		}
		else{
			PausePanel.SetActive(false);
			RccCanvas.SetActive(true);
		}
	}

	/// <summary>
	/// presses counts clicks. The first click turns gas mode on: PlayerGas is enabled, PlayerMove1
	/// is disabled, the fire and gas objects are shown and Cam2 is active. The second click
	/// reverses all of it and resets presses to 0, so clicks alternate.
	/// </summary>
	public void AnimChangeBtn()
	{
		presses++;
		if (presses == 1) 
		{
			IsBtnClicked =true;
			player1.GetComponent<PlayerGas> ().enabled = true;
			player1.GetComponent<PlayerMove1> ().enabled = false;

			fireobj.SetActive (true);
			Gasobj.SetActive (true);
			
			Cam1.SetActive (false);
			Cam2.SetActive (true);
		}
		else if (presses == 2)
		{

			IsNotClicked =true;
			IsBtnClicked = false;
			
			player1.GetComponent<PlayerGas> ().enabled = false;
			player1.GetComponent<PlayerMove1> ().enabled = true;


			fireobj.SetActive (false);
			Gasobj.SetActive (false);
			
			Cam1.SetActive (true);
			Cam2.SetActive (false);

			presses = 0;
		}
		
		
	}
	
		
	
}
