/*
 * Drives the level select screen. Start unlocks entries up to the saved "opl" value. Update
 * raycasts from the mouse each frame, grays the hit button on press and whitens it on release
 * before loading the level named by the collider. Escape or the "back" collider returns to
 * MainMenu.
 */
using UnityEngine;

public class LevelsScript : MonoBehaviour {

	public GameObject[] levels;
	Ray ray;
	RaycastHit hit;
	
	void Start ()
	{
		int highestCompleted;
		
		// "opl" reads 0 if it was never saved, so levels[0] is always unlocked. The loop is
		// inclusive: 3 unlocks levels[0] through levels[3]. This needs more than highestCompleted entries in
		// levels.
		highestCompleted = PlayerPrefs.GetInt("opl");
		
		
		for (int i = 0; i <= highestCompleted; i++) {
			// A fully transparent color hides the sprite on each unlocked entry, and enabling its
			// BoxCollider lets the Update raycast hit it.
			levels[i].GetComponent<SpriteRenderer>().color = new Color(0,0,0,0);
			levels[i].GetComponent<BoxCollider>().enabled = true;
		}
	}
	
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
		}		

		
		// Physics.Raycast only hits enabled colliders, so entries whose BoxCollider stays disabled
		// cannot be pressed.
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if(Physics.Raycast(ray, out hit))
		{
			if(Input.GetMouseButtonUp(0))
			{
				// On release the hit sprite is set to white, replacing the transparent color Start
				// gave it.
				ButtonSelector(hit.collider.name,false);	
				
				// Collider names "1" to "10" map to scenes Level1 to Level10. Each also hides the
				// Levels child and shows the loading child found under this transform.
				if(hit.collider.name == "1")
				{
					Application.LoadLevel("Level1");
					
					transform.FindChild("Levels").gameObject.SetActive(false);
					transform.FindChild("loading").gameObject.SetActive(true);
				}
				
				if(hit.collider.name == "2")
				{
					Application.LoadLevel("Level2");
					transform.FindChild("Levels").gameObject.SetActive(false);
					transform.FindChild("loading").gameObject.SetActive(true);
					
				}
				
				if(hit.collider.name == "3")
				{
					Application.LoadLevel("Level3");
					transform.FindChild("Levels").gameObject.SetActive(false);
					transform.FindChild("loading").gameObject.SetActive(true);
					
				}
				
				if(hit.collider.name == "4")
				{
					Application.LoadLevel("Level4");
					transform.FindChild("Levels").gameObject.SetActive(false);
					transform.FindChild("loading").gameObject.SetActive(true);
					
				}
				
				if(hit.collider.name == "5")
				{
					Application.LoadLevel("Level5");
					transform.FindChild("Levels").gameObject.SetActive(false);
					transform.FindChild("loading").gameObject.SetActive(true);
					
				}
				
				if(hit.collider.name == "6")
				{
					Application.LoadLevel("Level6");
					transform.FindChild("Levels").gameObject.SetActive(false);
					transform.FindChild("loading").gameObject.SetActive(true);
					
				}
				
				if(hit.collider.name == "7")
				{
					Application.LoadLevel("Level7");
					transform.FindChild("Levels").gameObject.SetActive(false);
					transform.FindChild("loading").gameObject.SetActive(true);
					
				}
				
				if(hit.collider.name == "8")
				{
					Application.LoadLevel("Level8");
					transform.FindChild("Levels").gameObject.SetActive(false);
					transform.FindChild("loading").gameObject.SetActive(true);
					
				}
				
				if(hit.collider.name == "9")
				{
					Application.LoadLevel("Level9");
					transform.FindChild("Levels").gameObject.SetActive(false);
					transform.FindChild("loading").gameObject.SetActive(true);
				}
				
				if(hit.collider.name == "10")
				{
					Application.LoadLevel("Level10");
					transform.FindChild("Levels").gameObject.SetActive(false);
					transform.FindChild("loading").gameObject.SetActive(true);
					
				}
				if(hit.collider.name == "back")
				{
					Application.LoadLevel("MainMenu");
				}
				
			}
			if(Input.GetMouseButtonDown(0))
			{
				ButtonSelector(hit.collider.name,true);	
			}	
		}	
	}


	/// <summary>
	/// Looks the button up again with GameObject.Find by its collider name, so that name must
	/// belong to an active object with a SpriteRenderer. Pressed gives gray, released gives white.
	/// </summary>
	void ButtonSelector(string buttonName, bool pressed)
	{
		{
			SpriteRenderer sprite = GameObject.Find (buttonName).GetComponent<SpriteRenderer>();

			if (pressed)
			{
				sprite.color =Color.gray;
			}
			else
			{
				sprite.color = Color.white;
			}


		}
		
		
		
	}



}
