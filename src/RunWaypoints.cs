/*
 * Drives the object forward toward its current waypoint; touching a waypoint-tagged trigger aims
 * it at the next, wrapping after the last.
 */
using UnityEngine;
using System.Collections;

public class RunWaypoints : MonoBehaviour {	
	public Transform[] waypoints;
	public int	currentWaypoint;
	public float speed;

	bool reachedWaypoint;

	void  Start ()
	{
		transform.LookAt(waypoints[currentWaypoint]);
	}
	
	void  Update ()
	{	
		transform.Translate(0, 0, speed * Time.deltaTime);	
	}
	
	void OnTriggerEnter(Collider col)
	{		
		if(col.gameObject.CompareTag ("waypoint") && reachedWaypoint == false)
		{
			reachedWaypoint = true;
			currentWaypoint = (currentWaypoint + 1) % waypoints.Length;
			transform.LookAt(waypoints[currentWaypoint]);
			// For one second further waypoint hits are ignored, so one trigger cannot advance
			// twice.
			StartCoroutine (ResetBool());
		}

	}
	IEnumerator ResetBool()
	{
		yield return new WaitForSeconds(1);
		reachedWaypoint = false;
	}
}
