/*
 * Steers this object toward the Player-tagged object. Each frame it turns toward the target at up
 * to rotationSpeed radians a second with RotateTowards, whose magnitude delta of 0 changes
 * direction only. It moves forward only while the target is more than 20 units away.
 */
using UnityEngine;

public class PiratesAI : MonoBehaviour {
	
	public Transform target;
	
	public Transform myTransform;
	float moveSpeed = 7.0f;
	float rotationSpeed = 5.0f;


	void Awake()
	{
		myTransform = transform;
	}
	
	// Use this for initialization
	void Start () 
	{
		target=GameObject.FindWithTag("Player").transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameObject.FindGameObjectWithTag("Player"))
		{
		   float distance =Vector3.Distance(myTransform.position,target.position);

		   if(distance>20)
		   {
             myTransform.Translate(Vector3.forward*moveSpeed*Time.deltaTime);
		   }

		  Vector3 targetDirection=(target.position-myTransform.position).normalized;
		  myTransform.forward=Vector3.RotateTowards(myTransform.forward,targetDirection,rotationSpeed*Time.deltaTime,0);
		}
		
		
	}
}
