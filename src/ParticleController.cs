/*
 * Turns the snow effect on while a Truck-tagged collider stays in this trigger and the parent
 * rigidbody moves faster than 2 units per second. It turns the effect off on exit.
 */
using UnityEngine;

public class ParticleController : MonoBehaviour {


	public GameObject bladeSnow;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void OnTriggerStay(Collider entered)
	{

		if (entered.collider.tag == "Truck")
		{
			// Once on, the effect stays on until exit, even if the speed drops.
			if(transform.GetComponentInParent<Rigidbody>().velocity.magnitude > 2)
			{
				bladeSnow.SetActive(true);
			}
		}

	}

	void OnTriggerExit(Collider entered)
	{
		
		if (entered.collider.tag == "Truck")
		{
			bladeSnow.SetActive(false);
		}
	}


}
