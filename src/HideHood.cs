using UnityEngine;

public class HideHood : MonoBehaviour {

	public GameObject Hood;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}


	/// <summary>
	/// Sent by name from GameManagement to hide the hood when a menu opens.
	/// </summary>
	void Hide ()
	{
		Hood.SetActive(false);
	}

	void Show ()
	{
		Hood.SetActive(true);
	}
}
