/*
 * Moves the object at constant speed toward each waypoint in turn, advancing on each waypoint
 * trigger and wrapping to the first after the last.
 */
using UnityEngine;

public class RunCircles2 : MonoBehaviour {
	public bool destroy;
	public float speedFactor;
	public GameObject[] waypoint;
	public float i;
	public int previousWaypoint;
	public int currentWaypoint;

	// Use this for initialization
	void Start () {
		// Overrides any Inspector value, so the object is only destroyed at the end of a loop if
		// something later sets this true.
		destroy = false;
		previousWaypoint = 0;
		currentWaypoint = 0;
		transform.LookAt (waypoint[currentWaypoint].transform);
		rigidbody.velocity = transform.forward * speedFactor;
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider col) {
		if (col.gameObject.CompareTag("Waypoint")) {
			if (currentWaypoint < waypoint.Length - 1) {
				previousWaypoint = currentWaypoint;
				++currentWaypoint;
			} else {
				if (destroy) {
					Destroy(gameObject);
				}
				previousWaypoint = waypoint.Length - 1;
				currentWaypoint = 0;
			}
			
		}
		// Runs for every trigger, not just waypoints, so any collider contact re-aims the object
		// and restores its speed.
		transform.LookAt (waypoint[currentWaypoint].transform);
		rigidbody.velocity = transform.forward * speedFactor;
	}
}
