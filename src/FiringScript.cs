/*
 * Starts and stops this object's firing audio on StartFiring or StopFiring, enabling the cached
 * AudioSource before playing and disabling it after stopping.
 */
using UnityEngine;

public class FiringScript : MonoBehaviour
{

    private AudioSource aSrc;

    void Start()
    {
	    aSrc=gameObject.GetComponent<AudioSource>();
    }

	// Update is called once per frame
	void Update ()
    {
	} 

    void StartFiring()
    {
        aSrc.enabled=true;
        audio.Play();
    } 

    void StopFiring()
    {
        aSrc.enabled=false;
        audio.Stop();
    } 
}
