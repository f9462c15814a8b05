/*
 * Picks one of six death clips at random in Start and plays it on deadbody's animation component.
 */
using UnityEngine;

public class PlayAnimations : MonoBehaviour
{

    public string randomAnim;

    public int index;

    public Transform deadbody;



    void Awake()
    {

    }

    // Use this for initialization
    void Start ()
    {
	    // Random.Range with int arguments excludes the maximum, so index runs from 0 to 5 and
	    // every case below can be reached with equal chance.
	    index =Random.Range(0,6);

        switch (index)
        {
            case 0:
                randomAnim = "Daying_lying";
                break;
            case 1:
                randomAnim = "Daying_on_back";
                break;
            case 2:
                randomAnim = "Daying_on_belt";
                break;
            case 3:
                randomAnim = "Daying_squat";
                break;
            case 4:
                randomAnim = "Die_knocked_backward";
                break;
            case 5:
                randomAnim = "Die_knocked_forward";
                break;
        }

        deadbody.animation.Play(randomAnim);
    }

    // Update is called once per frame
    void Update () 
    {
	
	}
}
