using UnityEngine;

public class DrawGizmos : MonoBehaviour {

	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Marks this object's position with a small green sphere in the editor Scene view.
	/// </summary>
	void OnDrawGizmos ()
	{
		Gizmos.color = Color.green;

		Gizmos.DrawSphere(transform.position,0.2f);
	}


}
