/*
 * Drives menu and in-game buttons across scenes: Awake seeds the "Level Number" and "Level
 * Complete" prefs and, in LevelSelection, reads this button's level from its object name, and
 * Start syncs the toggles or level buttons for the scene. ButtonControls picks an action from
 * whichever menu object is found in the scene. Menus are shown and hidden by sending LoadMenu and
 * UnLoadMenu to "Menu Manager", with 2 for pause, 3 for game over and 4 for level complete.
 * Time.timeScale goes to 0 while the pause menu opens and back to 1 before any menu closes.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BtnController : MonoBehaviour
{

	public Toggle btnMusic;
	public Toggle btnSound;
	public AudioClip btnClick;
	public bool IsFire=false;
	public bool IsSwitch=true;

	public Text LevelWarning;

	private Button LevelButton;

	private int levelNumber;


	void Awake()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts at level 1 with
		// "Level Complete" at 2, which unlocks only button 1.
		if(PlayerPrefs.GetInt("Level Number")==0)
		{
			PlayerPrefs.SetInt("Level Number",1);
		}

		if(PlayerPrefs.GetInt("Level Complete")==0)
		{
			PlayerPrefs.SetInt("Level Complete",2);
		}

		if(Application.loadedLevelName=="LevelSelection")
		{
			if(gameObject.GetComponent<Button>())
			{
				LevelButton=GetComponent<Button>();

				// The button's GameObject name must be a plain integer such as "3", or int.Parse
				// throws.
				levelNumber=int.Parse(LevelButton.name);
			}
		}


	}


	void Start ()
	{
		if(Application.loadedLevelName == "MainMenu")
		{
			if(PlayerPrefs.GetInt("Music")==1)
			{
				btnMusic.isOn = true;
			}
			else if(PlayerPrefs.GetInt("Music")==0)
			{
				btnMusic.isOn= false;
			}

			if(PlayerPrefs.GetInt("Sound")==1)
			{
				btnSound.isOn = true;
			}
			else
			{
				btnSound.isOn= false;
			}

		}

		if(Application.loadedLevelName=="LevelSelection")
		{
			if(LevelButton)
			{
				// A button is playable when its number is below "Level Complete": with "Level
				// Complete" at 4, buttons 1 to 3 are interactable and 4 is not.
				if(levelNumber<PlayerPrefs.GetInt("Level Complete"))
				{
					LevelButton.interactable=true;
				}
				else
				{
					LevelButton.interactable=false;
				}
			}
			
		}
		if(Application.loadedLevelName=="GamePlay")
		{
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
		}

	
	}

	void Update()
	{
		if(Application.loadedLevelName == "MainMenu")
		{
			if(Input.GetKey(KeyCode.Escape))
			{
				Application.Quit();
			}
		}
		else if(Application.loadedLevelName== "LevelSelection")
		{
			if(Input.GetKey(KeyCode.Escape))
			{
				Application.LoadLevel("MainMenu");
			}
		}

		// This runs every frame while any of these menus is active, so the player ship gets
		// "SoundOFF" again on each frame until the menu is gone.
		if(GameObject.Find("GameOver")||GameObject.Find("PauseMenu")||GameObject.Find("LevelComplete"))
		{
			GameObject.Find("Player Ship").SendMessage("SoundOFF");
		}


	}

	public void ButtonControls(string ButtonName)
	{
		// GameObject.Find only finds active objects, and the menus are checked in this order, so
		// one ButtonName such as "Retry" unloads a different menu index depending on which menu is
		// showing.
		if(GameObject.Find("PauseMenu"))
		{
			if(ButtonName == "Resume")
			{
				Click();
				GameObject.Find("Player Ship").SendMessage("SoundON");
				GameObject.Find("Menu Manager").SendMessage("UnLoadMenu",2);	
				// Time scale must return to 1 here because the Pause branch froze it at 0.
				Time.timeScale=1;
			}
			else if(ButtonName=="Retry")
			{
				Click();
				GameObject.Find("Player Ship").SendMessage("SoundON");
				GameObject.Find("Menu Manager").SendMessage("UnLoadMenu",2);
				Time.timeScale=1;
				Application.LoadLevel(Application.loadedLevel);
			}
			else if(ButtonName == "Menu")
			{
				Click();
				GameObject.Find("Menu Manager").SendMessage("UnLoadMenu",2);	
				Time.timeScale=1;
				Application.LoadLevel(0);
			}
		}
		else if(GameObject.Find("GameOver"))
		{
			if(ButtonName=="Retry")
			{
				Click();
				Time.timeScale=1;
				GameObject.Find("Menu Manager").SendMessage("UnLoadMenu",3);
				Application.LoadLevel(Application.loadedLevel);
			}
			else if(ButtonName == "Menu")
			{
				Click();
				Time.timeScale=1;
				GameObject.Find("Menu Manager").SendMessage("UnLoadMenu",3);
				Application.LoadLevel(0);
			}
		}

		else if(GameObject.Find("LevelComplete"))
		{
			if(ButtonName=="Next")
			{
				Click();
				Time.timeScale=1;
				GameObject.Find("Menu Manager").SendMessage("UnLoadMenu",4);
				// Next reloads the same scene; the "Level Number" already advanced by
				// GameManagement.MissionComplete makes that reload start the next level.
				if(Application.loadedLevelName=="GamePlay")
				{
					Application.LoadLevel("GamePlay");
				}
				else if(Application.loadedLevelName=="JungleScene")
				{
					Application.LoadLevel("JungleScene");
				}

			}
			else if(ButtonName=="Retry")
			{
				Click();
				GameObject.Find("Menu Manager").SendMessage("UnLoadMenu",4);
				Time.timeScale=1;
				Application.LoadLevel(Application.loadedLevel);
			}
			else if(ButtonName == "Menu")
			{
				Click();
				GameObject.Find("Menu Manager").SendMessage("UnLoadMenu",4);
				Time.timeScale=1;
				Application.LoadLevel(0);
			}
		}

		else if(GameObject.Find("MainMenu"))
		{
			if(ButtonName == "Play")
			{
				Click();
				Application.LoadLevel("LevelSelection");
			}
			else if(ButtonName == "Rate")
			{
				Click();
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.velbeno.modern.warship.battle");
			}
			else if(ButtonName == "More")
			{
				Click();
				Application.OpenURL("https://play.google.com/store/apps/developer?id=VelbeNo");
			}
		}
		else
		{
			if(ButtonName=="Pause")
			{
				GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();

				GameObject.Find("Player Ship").SendMessage("SoundOFF");
				Click();
				if(GameObject.Find("PauseMenu") || GameObject.Find("GameOver") || GameObject.Find("LevelComplete"))
				{
					return;
				}
				else
				{
					// Index 2 is the pause menu that the Resume, Retry and Menu branches above
					// unload with the same index.
					GameObject.Find("Menu Manager").SendMessage("LoadMenu",2);
					Time.timeScale=0;
				}
			}
		}
	}

	/// <summary>
	/// Stores the toggle's current isOn in the "Music" pref, the value GameMusicONOFF reads in
	/// Awake, and starts or stops the "MainMenu Music" object now.
	/// </summary>
	public void ToggleMusic()
	{
		if(btnMusic.isOn == true)
		{
			Click();
			PlayerPrefs.SetInt("Music",1);
			GameObject.Find("MainMenu Music").SendMessage("MusicOn");
		}
		else
		{
			Click();
			PlayerPrefs.SetInt("Music",0);
			GameObject.Find("MainMenu Music").SendMessage("MusicOff");

		}
	}

	public void ToggleSound()
	{
		if(btnSound.isOn == true)
		{
			Click();
			PlayerPrefs.SetInt("Sound",1);
		}
		else
		{
			// No click here, because Click would read the "Sound" pref that is now 0.
			PlayerPrefs.SetInt("Sound",0);
		}
	}

	public void Click()
	{
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			GetComponent<AudioSource>().PlayOneShot(btnClick);
		}
		else if(PlayerPrefs.GetInt("Sound")==0)
		{
			return;
		}
	}

	public void  OnPointerDown(BaseEventData eventData)
	{
		IsFire=true;
		GameObject.Find("SecondCam").SendMessage("ShootingCam",SendMessageOptions.DontRequireReceiver);
		Debug.Log("Firing Start");
	}

	public void OnPointerUp(BaseEventData eventData)
	{
		GameObject.Find("SecondCam").SendMessage("drivingCam",SendMessageOptions.DontRequireReceiver);
		IsFire=false;
		Debug.Log("Firing Stop");
		
	}

	/// <summary>
	/// Stores the chosen level for GameManagement.SetLevels to read when GamePlay starts.
	/// </summary>
	public void LevelSetting(int Level)
	{
		Click();
		PlayerPrefs.SetInt("Level Number",Level);
		Application.LoadLevel("GamePlay");
	}



}
