using UnityEngine;

/// <summary>
/// Sits on Gun and RocketGun beside FiringScript: while the fire button is held, the "Enemy" that
/// the gun's forward ray hits within range dies and the kill is reported to "Game Manager".
/// </summary>
public class GunController : MonoBehaviour {

	public BtnController FireButton;
	public float Range=100;
	public int Points=10;
	public GameObject DeadBody;

	private bool isFiring;

	// Update is called once per frame
	void Update ()
	{
		if(FireButton.IsFire && !isFiring)
		{
			isFiring=true;
			if(PlayerPrefs.GetInt("Sound")==1)
			{
				gameObject.SendMessage("StartFiring");
			}
		}
		else if(!FireButton.IsFire && isFiring)
		{
			isFiring=false;
			gameObject.SendMessage("StopFiring");
		}

		RaycastHit hit;
		if(isFiring && Physics.Raycast(transform.position,transform.forward,out hit,Range) && hit.transform.tag=="Enemy")
		{
			if(DeadBody)
			{
				Instantiate(DeadBody,hit.transform.position,hit.transform.rotation);
			}
			Destroy(hit.transform.gameObject);
			GameObject.Find("Game Manager").SendMessage("EnemyDied",1);
			GameObject.Find("Game Manager").SendMessage("CalculateScore",Points);
			GameObject.Find("Game Manager").SendMessage("TotalKilled",1);
		}
	}
}
