using UnityEngine;
using System.Collections;

[RequireComponent (typeof (AudioSource))]

public class EnemyAI : MonoBehaviour {

	public GameObject Spark;
	public Transform Myself;
	public Transform Player;
	public AudioClip FiringSound;

	private bool PlayerinRange;
	public int index;

	public string randomAnim;
	private bool isFiring;
	// Use this for initialization
	void Start ()
	{

		// The int overload of Random.Range excludes the maximum, so index is 0 to 3, one per case.
		index=Random.Range(0,4);

		switch (index)
		{
		   case 0:
			randomAnim="Combat_mode";
			break;
		   case 1:
			randomAnim="IDLE";
			break;
		   case 2:
			randomAnim="LookingAround_Squat";
			break;
		  case 3:
			randomAnim="Pointing_standing";
			break;
		}

		Myself.animation.Play(randomAnim);
		Spark.SetActive(false);

		isFiring=true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		CheckPlayerRange();
	}

	void CheckPlayerRange()
	{
		float distance =Vector3.Distance(Myself.position,Player.transform.position);

		// Within 30 units the soldier fires and drains player health by 0.025 each frame, so the
		// rate depends on frame rate.
		if(distance<30)
		{
			Spark.SetActive(true);
			Myself.animation.Play("Fire_standing");
			PlayerinRange=true;
			// isFiring is set true again only when the firing loop has ended, so one loop runs
			// per soldier.
			if(isFiring)
			{
				EnemyFiring();
				isFiring=false;
			}
           

            Myself.rotation = Quaternion.Slerp(Myself.rotation,Quaternion.LookRotation(Player.position-Myself.position),1*Time.deltaTime);
            Myself.LookAt(Player);
            GameObject.Find("Game Manager").SendMessage("CalculatePlayerHealth",0.025f);
		}

		else
		{
			Spark.SetActive(false);
			Myself.animation.Play(randomAnim);
			PlayerinRange=false;
			
			audio.Stop();
		}

	}



	void EnemyFiring()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			StartCoroutine(EnemyFire());
		}
		
	}


    /// <summary>
    /// Plays a shot every 0.5 s and keeps going while PlayerinRange is true; once the player is out
    /// of range the loop ends and the next time in range starts a new one.
    /// </summary>
    IEnumerator EnemyFire()
    {
        yield return new WaitForSeconds(0.5f);
        audio.PlayOneShot(FiringSound,1);

        if (PlayerinRange)
        {
            EnemyFiring();
        }
        else
        {
            isFiring=true;
        }
    }


}
