/*
 * Turns this object's AudioSource on or off from the "Sound" pref in Awake, and again on SoundON
 * or SoundOFF, which BtnController sends to the player ship.
 */
using UnityEngine;

public class SoundControl : MonoBehaviour {
	
	private bool StopMusic;
	AudioSource audio;
	
	void Awake()
	{
		audio = gameObject.GetComponent<AudioSource>();
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			SoundOFF();
		}
		else if(PlayerPrefs.GetInt("Sound")==1)
		{
			SoundON();
		}
	}
	
	
	
	
	// Update is called once per frame
	void Update ()
	{
		
	} 
	
	void SoundON()
	{
		audio.enabled =true;
		audio.Play();
	} 
	
	void SoundOFF()
	{
		audio.enabled=false;
		audio.Stop();
	} 
}
