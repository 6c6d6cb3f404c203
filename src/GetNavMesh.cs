using UnityEngine;
using UnityEngine.UI;

public class GetNavMesh : MonoBehaviour {
	
	public UnityEngine.NavMeshAgent nma;
	public UnityEngine.NavMesh nm;

	// Use this for initialization
	void Start () {

		
		// Overwrites any inspector-assigned agent; null if this object has none.
		nma = GetComponent<NavMeshAgent> ();


	}
	
	// Update is called once per frame
	void Update () {



	}
}
