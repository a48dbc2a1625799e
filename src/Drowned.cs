/*
 * Anything not tagged heap that enters this trigger stops the camera follow and is moved 8 units
 * below this object's local position. Game-over code 3 follows two seconds later.
 */
using UnityEngine;

public class Drowned : MonoBehaviour {

	void Start () {
	
	}
	
	
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		
		if(other.collider.tag!="heap")
		{
			GameObject.Find("Main Camera").GetComponent<SmoothFollow>().enabled=false;
			other.transform.localPosition=new Vector3(transform.localPosition.x,transform.localPosition.y-8,transform.localPosition.z);
			Invoke("sendMessageNow",2.0f);
		}
	}
	void sendMessageNow()
	{
		GameObject.Find("Main Camera").SendMessage("GameOverMessage",3);
	}
}
