using UnityEngine;

public class GameGUI : MonoBehaviour {
	
	public Texture crossHair;
	public GameObject greenControl;
	public GameObject parentOfGreenSoldier;
	public GameObject fader;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnGUI ()
	{
		// No crosshair is drawn while the pause, game-over or level-complete menu is active.
		if(GameObject.Find("PauseMenu")|| GameObject.Find("GameOver") || GameObject.Find("LevelComplete"))
		{
			return;
		}
		else
		{
			// Sizes use screen height for both sides so the crosshair stays square; on 1920x1080
			// it is 108x108 at x 912, y 275.
			GUI.DrawTexture(new Rect(Screen.width*0.475f,Screen.height*0.255f,Screen.height*0.1f,Screen.height*0.1f),crossHair);
		}


	}

	void HideEmptyController ()
	{

	}


}
