/*
 * Every frame, pauses this object's SWS.splineMove while Player is within 150 units and resumes it
 * once Player is farther away.
 */
using UnityEngine;

public class ManageAi : MonoBehaviour
{
	public GameObject Player;

	void Start ()
	{
	}

	void Update ()
	{	
		float dist = Vector3.Distance (Player.transform.position, transform.position);

		if (dist < 150) {
			transform.GetComponent<SWS.splineMove> ().Pause ();
		}

		else {
			transform.GetComponent<SWS.splineMove> ().Resume ();
		}

	}
}
