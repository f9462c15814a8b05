/*
 * Initializes Unity Ads in Awake. In Start it requests a banner through admobBanner when one is
 * assigned, and it shows an ad only in the LevelSelection scene.
 */
using UnityEngine;

using UnityEngine.Advertisements;

public class adsController : MonoBehaviour {

    public GoogleMobileAdsDemoScript admobBanner;

    void Awake()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
    }
	// Use this for initialization
	void Start ()
	{
        if (admobBanner)
        {
            admobBanner.RequestBanner();
        }

        if (Application.loadedLevelName == "LevelSelection")
        {
            Advertisement.Show ();

        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
