/*
 * Plays or stops this object's music from the "Music" pref in Awake, after setting "Sound" and
 * "Music" to 1 on a first run that the "Start First" prefs mark.
 */
using UnityEngine;

public class GameMusicONOFF : MonoBehaviour {

	
	void Awake()
	{
		if(PlayerPrefs.GetInt("Sound Start First")==0)
		{
		  PlayerPrefs.SetInt("Sound",1);

		  PlayerPrefs.SetInt("Sound Start First",1);
		}

		if(PlayerPrefs.GetInt("Music Start First")==0)
		{
			PlayerPrefs.SetInt("Music",1);

			PlayerPrefs.SetInt("Music Start First",1);
		}

		if(PlayerPrefs.GetInt("Music")==1)
		{
			MusicOn();
		}
		else if(PlayerPrefs.GetInt("Music")==0)
		{
			MusicOff();
		}

	}

	// Use this for initialization
	void Start () 
	{
	
	}
	

	void MusicOn()
	{
		audio.Play();
	}

	void MusicOff()
	{
		audio.Stop();
	}
}
