/*
 * Runs the level's pause and end flow. isfailed or isfinish hides the controls and starts a frame
 * counter; 30 frames later Update shows the matching panel and sets ispauseActive. While
 * ispauseActive is set, Update forces Time.timeScale to 0 and mutes audio every frame, until
 * resetvalue or ispause(false) clears it. Escape toggles pause only while no end panel is showing.
 */
using UnityEngine;

public class GAMEStates : MonoBehaviour 
{
		
		public GameObject failed;
		public GameObject pause;
		public GameObject complete;
		public GameObject butttons;
		public GameObject loading;
		public GameObject CCCanvas;

		public static bool ispauseActive;
		
		private bool isfail;
		private bool iscom;	
		private int counter1;
		
		void Start ()
		{
				counter1 = 0;
				
				
		}
		
		void Update ()
		{
				// counter1 counts frames, not time. Once isfailed or isfinish sets it to 1, it
				// reaches 30 after 29 more Updates and then returns to 0.
				if (counter1 > 0)  
				{
						counter1++;
						if (counter1 == 30) 
						{
								counter1 = 0;
								ispauseActive = true;
								
								if (isfail) {
										failed.SetActive (true);
								}
								if (iscom) {
										complete.SetActive (true);
								}
						}
				}
				
				if (ispauseActive) 
				{
						
						Time.timeScale = 0;
						AudioListener.volume = 0;
				}
				else 
				{
						AudioListener.volume = 1;
						Time.timeScale = 1;
				}
				if (Input.GetKeyDown (KeyCode.Escape) && !failed.activeSelf && !complete.activeSelf) 
				{
						// Visible gameplay buttons mean the game is running, so Escape pauses;
						// otherwise it resumes.
						if (butttons.activeSelf)
						{
								
								ispause (true);
						}
						else
						{
								ispause (false);
						}
				}
				
		}
		public void ispause (bool paused)
		{
				if (paused) 
				{
						butttons.SetActive (false);
						pause.SetActive (true);
						ispauseActive = true;
				} 
				else 
				{
						butttons.SetActive (true);
						pause.SetActive (false);
						ispauseActive = false;
				}
		}
		
		public void isfailed()
		{
				if (counter1 == 0) 
				{
						
						butttons.SetActive (false);
						CCCanvas.SetActive(false);
						counter1 = 1;
						isfail = true;
				}
		}
		public void isfinish()
		{
				// The counter1 check makes repeat calls during the countdown do nothing. "opl"
				// only ever rises: finishing build index 4 with "opl" at 3 stores 4. Level10 never
				// writes it.
				if (counter1 == 0) 
				{
						if (Application.loadedLevelName != "Level10") 
						{
								if (PlayerPrefs.GetInt ("opl") < Application.loadedLevel) 
								{
										PlayerPrefs.SetInt ("opl", Application.loadedLevel);
								}
						}
						
						counter1 = 1;
						iscom = true;
						butttons.SetActive (false);
						CCCanvas.SetActive(false);
				}

		}

	public void resetvalue ()
	{
		ispauseActive = false;
		loading.SetActive(true);

	}
		
}
