/*
 * On hitting a Player- or Car-tagged object, this plays a crash sound, then pauses the assigned
 * PathSplines for four seconds before resuming it.
 */
using UnityEngine;
using System.Collections;

public class CarNPCHandl : MonoBehaviour {

    public PathSplines path;

    private Coroutine stopRoutine;

	// Use this for initialization
	void Start () {
	
	}

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Player"|| collision.gameObject.tag == "Car") 
        {
            SoundController.Instance.PlayNotPlaying("crash",false);
            if (path == null) return;

            // Cancelling the pending timer makes each new hit restart the full four seconds.
            if (stopRoutine != null) StopCoroutine(stopRoutine);
            path.Pause();
            stopRoutine = StartCoroutine(stoper());

        }
    }
    IEnumerator stoper()
    {
        yield return new WaitForSeconds(4);
        path.NonPause();

    }

}
