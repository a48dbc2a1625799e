/*
 * While the game is running, a Finish-tagged entry resets miniTruck's controller, zeroes the
 * entering body's velocity, hides Controls and sends game-over code 1.
 */
using UnityEngine;

public class HeapReached : MonoBehaviour {

	void Start () {
		
	}
	
	
	void Update () {
	
	}
	void OnTriggerEnter(Collider entered)
	{
		if(entered.collider.tag == "Finish")
		{
			if(!GameController.IsGameOver)
			{
				GameObject.Find("miniTruck").GetComponentInParent<CarControllerV2>().Reset();
				entered.GetComponentInParent<Rigidbody>().velocity=new Vector3(0,0,0);
				GameObject.Find("Controls").SetActive(false);
				GameObject.Find("Main Camera").SendMessage("GameOverMessage",1);
			}
		}
	}
}
