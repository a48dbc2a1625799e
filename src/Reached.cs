/*
 * When a collider named Chassis enters during play, stops the car, hides Controls and sends
 * game-over code 1 to the main camera.
 */
using UnityEngine;
public class Reached : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
       
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	void OnTriggerEnter(Collider entered)
	{
		
		if(entered.collider.name == "Chassis" && !GameController.IsGameOver)
		{
			entered.GetComponentInParent<CarControllerV2>().Reset();
			entered.GetComponentInParent<Rigidbody>().velocity = new Vector3(0,0,0);
			// Find only returns active objects, so Controls must still be active here.
			GameObject.Find ("Controls").SetActive (false);
			GameObject.Find ("Main Camera").SendMessage ("GameOverMessage", 1);
		}
	}
}
