using UnityEngine;

public class DestroyInSeconds : MonoBehaviour {

	public int second;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Called every frame, which re-schedules the destroy; "second" is in seconds.
		Destroy(this.gameObject,second);
	}
}
