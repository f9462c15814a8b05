/*
 * Runs a GamePlay round: SetLevels activates one level object and one weapon from the "Level
 * Number" pref and sets the kill target, and other scripts report damage, score and kills through
 * SendMessage. Update ends the round. Health at or below 0 opens the game-over menu, guarded by
 * isUp. Reaching the kill target starts MissionComplete, which after two seconds freezes time,
 * shows the level-complete menu and advances the level prefs. In MainMenu it only shows the stored
 * best score. Start resets isUp, isDead and isCompleted, which keep each ending from firing more
 * than once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;

using UnityEngine.Advertisements;

public class GameManagement : MonoBehaviour {

	public int gameScore;
	public int EnemiesDied;
	public int targetEnemies;
	public int totalTargets;
	public GameObject[] Levels;
	public Text Score;
	public float PlayerHealth=100;
	public bool isDead;
	public bool isUp;
	public bool isCompleted;

	public Text BestScore;
	public Text Warning;
	public Text TotalEnemies;
	public Text EnemiesKill;
	public Text playerHealthG;
	public Text playerHealthS;
	public int TotalKills;
	public GameObject Player;

	public GameObject Gun;
	public GameObject RocketGun;



    /// <summary>
    /// Both weapons start hidden so SetLevels can turn on just the one the current level uses.
    /// </summary>
    void Awake()
    {
        if (Application.loadedLevelName == "GamePlay")
        {
            Gun.SetActive(false);
            RocketGun.SetActive(false);

        }

    }

	// Use this for initialization
	void Start ()
	{
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		isUp=false;
		isDead=false;
		// isCompleted starts true and is cleared when the first MissionComplete starts, so the
		// coroutine runs only once.
		isCompleted=true;
		Time.timeScale=1;
		if(Application.loadedLevelName=="GamePlay")
		{
			Score.text=gameScore.ToString();
		}

		if(Application.loadedLevelName=="MainMenu")
		{
			BestScore.text=PlayerPrefs.GetInt("Best Score").ToString();
		}
		if(Application.loadedLevelName=="GamePlay")
		{
			// When the stored value is 0, the pref is set to 1 and SetLevels is not called during
			// this run.
			if(PlayerPrefs.GetInt("Level Number")==0)
			{
				PlayerPrefs.SetInt("Level Number",1);
			}
			
			else
			{
				SetLevels();
			}

		    if(PlayerPrefs.GetInt("Level Complete")==0)
		    {
			 PlayerPrefs.SetInt("Level Complete",2);
		    }

		}
		
		
	}

	// Update is called once per frame
	void Update ()
	{
		// This is checked every frame, but GameOver returns early once isUp is set, so only the
		// first frame at zero health opens the menu.
		if(PlayerHealth <= 0 && Application.loadedLevelName=="GamePlay")
		{
			isDead = true;
			GameOver();
		}

		// The round completes only when EnemiesDied equals totalTargets exactly, for example on
		// the fifth EnemyDied report for a 5-target level, with no game over.
		if(Application.loadedLevelName=="GamePlay")
		{
			// isCompleted is cleared as MissionComplete starts, so its 2-second wait does not start
			// more instances.
			if(EnemiesDied==totalTargets && !isUp && !isDead)
			{
				if(!isCompleted)
				{
					return;
				}
				StartCoroutine("MissionComplete");
				isCompleted=false;
			}
		}
		
	
	
	}


	/// <summary>
	/// Damage is skipped while dead or paused. Above 25, health is shown in playerHealthG; at 25 or
	/// below it moves to playerHealthS and playerHealthG is hidden. EnemyAI sends 0.025 per frame,
	/// so at 60 frames a second one soldier costs 1.5 health a second.
	/// </summary>
	void CalculatePlayerHealth(float PH)
	{
		if(!isDead && !GameObject.Find("PauseMenu"))
		{
		  PlayerHealth = PlayerHealth-PH;

		  if (PlayerHealth>25)
		  {
			  playerHealthG.text=PlayerHealth.ToString("0.00");
		  }
		  else
		  {
			  playerHealthS.text=PlayerHealth.ToString("0.00");
			  playerHealthG.enabled=false;
		  }
		}
		
		Debug.Log("Player Health == "+PlayerHealth);
	}

	void CalculateScore(int score)
	{
	  gameScore+=score;
	 
	  Score.text =gameScore.ToString();

      // The score is saved and then compared with "Best Score", so the best score can only grow.
      PlayerPrefs.SetInt("Game Score",gameScore);

      if(PlayerPrefs.GetInt("Game Score")>PlayerPrefs.GetInt("Best Score"))
      {
    	 PlayerPrefs.SetInt("Best Score",PlayerPrefs.GetInt("Game Score"));
      }
	}

	void EnemyDied(int deaths)
	{
		EnemiesDied+=deaths;
		EnemiesKill.text=EnemiesDied.ToString();

	}
	/// <summary>
	/// The kill argument is ignored, and each call adds exactly one.
	/// </summary>
	void TotalKilled(int kill)
	{
		TotalKills++;
		Debug.Log("Total Kill"+ TotalKills);

	}

	void GameOver()
	{
		if(isUp)
		{
			return;
		}
		else
		{
		   GameObject.Find("HoodControl").SendMessage("Hide",SendMessageOptions.DontRequireReceiver);
		   Advertisement.Show();
		   isUp=true;
		   // Freezing time stops gameplay behind the game-over menu; BtnController sets the time
		   // scale back to 1 on Retry or Menu.
		   Time.timeScale=0;
		   GameObject.Find("Menu Manager").SendMessage("LoadMenu",3);
		}
	}

	IEnumerator MissionComplete()
	{
		// WaitForSeconds runs on scaled time, so a pause during these two seconds delays the menu.
		yield return new WaitForSeconds(2);

		GameObject.Find("HoodControl").SendMessage("Hide",SendMessageOptions.DontRequireReceiver);
		Time.timeScale=0;
		GameObject.Find("Menu Manager").SendMessage("LoadMenu",4);
		Advertisement.Show();
		isCompleted=false;

		if(Application.loadedLevelName=="GamePlay")
		  {
			// "Level Complete" stays one above the newest unlocked level. Finishing the newest
			// level, for example Number 3 with Complete 4, moves them to 4 and 5. Replaying an
			// older level only increments Level Number.
			if(PlayerPrefs.GetInt("Level Number") < PlayerPrefs.GetInt("Level Complete"))
			{
				if(PlayerPrefs.GetInt("Level Complete")-PlayerPrefs.GetInt("Level Number")==1)
				{
					PlayerPrefs.SetInt ("Level Number",PlayerPrefs.GetInt("Level Number")+1);
					PlayerPrefs.SetInt ("Level Complete",PlayerPrefs.GetInt("Level Complete")+1);
				}
				else
				{
					PlayerPrefs.SetInt ("Level Number",PlayerPrefs.GetInt("Level Number")+1);
					
				}
			}

			else
			{
				PlayerPrefs.SetInt ("Level Number",PlayerPrefs.GetInt("Level Number")+1);
			}

			Debug.Log("Level Is=="+PlayerPrefs.GetInt("Level Complete"));
		}
	}

	/// <summary>
	/// Levels 1-4 use Gun and 5-8 use RocketGun; the Levels array needs at least 8 entries. Level 9,
	/// reached by Next after level 8, plays level 1.
	/// </summary>
	void SetLevels()
	{
		
		if(PlayerPrefs.GetInt("Level Number")==1)
		{
			targetEnemies=4;
			Levels[0].SetActive(true);
			Gun.SetActive(true);
			
		}
		else if(PlayerPrefs.GetInt("Level Number")==2)
		{
			targetEnemies=5;
			Levels[1].SetActive(true);
			Gun.SetActive(true);

		}
		else if(PlayerPrefs.GetInt("Level Number")==3)
		{
			targetEnemies=7;
			Levels[2].SetActive(true);
			Gun.SetActive(true);

		}
		else if(PlayerPrefs.GetInt("Level Number")==4)
		{
			targetEnemies=4;
			Levels[3].SetActive(true);
			Gun.SetActive(true);

		}
		else if(PlayerPrefs.GetInt("Level Number")==5)
		{
			targetEnemies=2;
			Levels[4].SetActive(true);
			RocketGun.SetActive(true);

		}
		else if(PlayerPrefs.GetInt("Level Number")==6)
		{
			targetEnemies=3;
			Levels[5].SetActive(true);
			RocketGun.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("Level Number")==7)
		{
			targetEnemies=4;
			Levels[6].SetActive(true);
			RocketGun.SetActive(true);

		}
		else if(PlayerPrefs.GetInt("Level Number")==8)
		{
			targetEnemies=5;
			Levels[7].SetActive(true);
			RocketGun.SetActive(true);

		}
		else if(PlayerPrefs.GetInt("Level Number")==9)
		{
			// Past the last level play starts again from level 1.
			PlayerPrefs.SetInt("Level Number",1);
			SetLevels();
		}

		// This also runs after the recursive call for level 9 and writes the same values again.
		// Any Level Number outside 1 to 9 leaves targetEnemies at its Inspector value.
		totalTargets=targetEnemies;
		TotalEnemies.text=targetEnemies.ToString();

		
	}
}
