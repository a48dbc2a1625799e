using UnityEngine;

public class Hitting : MonoBehaviour {
	public GameObject fire;				//fire to show up when anything gets hit while driving
	private bool crashed;
	void Start () {
		crashed = false;
	}
	
	
	void Update () {
	
	}
	void OnCollisionEnter(Collision coll)
	{
		// The first untagged object hit counts as a crash: fire shows, and game over follows after 5 s.
		if(coll.collider.tag=="Untagged" && !fire.activeSelf)			//Untagged object are those which are no defined tag
		{
			fire.SetActive(true);
			Invoke("gameCrashed",5.0f);
		}
		// Water is handled once; its collider is disabled and the chase camera detached so the
		// vehicle sinks out of view.
		if(coll.collider.tag=="water" && !crashed)
		{
			crashed=true;
			coll.collider.GetComponent<BoxCollider>().enabled=false;
			Vector3 tempPosition=GameObject.Find("Jet Camera").transform.position;
			GameObject.Find("Jet Camera").transform.parent=null;
			GameObject.Find("Jet Camera").transform.position=tempPosition;
			Invoke("gameCrashed",3.0f);
		}
	}
	void gameCrashed()
	{
		GameObject.Find("Main Camera").GetComponent<GameController>().SendMessage("GameOverMessage",3);
	}
}
