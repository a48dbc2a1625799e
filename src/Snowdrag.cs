/*
 * Stretches the object's height with the total distance it has travelled. Heap-tagged objects it
 * collides with are deactivated.
 */
using UnityEngine;

public class Snowdrag : MonoBehaviour {

	Vector3 startposition;

	float distancecovered;
	// Use this for initialization
	void Start () 
	{
		startposition = transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.rigidbody.centerOfMass = new Vector3(0,-5,0);
		distancecovered += (transform.position - startposition).magnitude;
		// Height is distance divided by 10, clamped to 1 through 3. After 25 units it is 2.5, and
		// from 30 units on it stays at 3.
		transform.localScale = new Vector3(2.0f,Mathf.Clamp(distancecovered/10,1,3),2.0f);
		startposition = transform.position;
	}

	void OnCollisionEnter(Collision collision)
	{
		if(collision.collider.tag == "heap")
		{
			collision.gameObject.SetActive(false);
		}
	}
}
