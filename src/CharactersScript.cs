/*
 * Moves the object through charcterTargets in order, turning to face the current one each frame.
 * Within 1 unit of the last target it stops moving, spins in place, widens the follow camera and
 * sends game-over code 1 ten seconds later.
 */
using UnityEngine;

public class CharactersScript : MonoBehaviour {

	public GameObject[] charcterTargets;
	public int counter;
	[SerializeField]
	private float speed;
	public bool cought;
	public bool rotated;

	void Start () {
		counter=0;
		cought=false;
	}
	
	
	void Update () {
		if(Vector3.Distance(transform.position,charcterTargets[counter].transform.position)<1)
		{
			if(counter==(charcterTargets.Length-1))
			{
				cought=true;
				if(!rotated)
				{
					// The rotated flag lets this setup run only once, while the spin below
					// continues every frame.
					rotated=true;
					speed=22.0f;
					GameObject.Find("Main Camera").GetComponent<SmoothFollow>().distance=22.0f;
					Invoke("gameEnd",10.0f);
				}
				transform.Rotate(Vector3.up*Time.deltaTime*speed);

			}
			else if(!cought)
			{
				counter++;
			}
		}
		if(!cought)
		{
			transform.Translate(Vector3.forward*Time.deltaTime*speed);
			transform.LookAt(charcterTargets[counter].transform);
		}
	}
	void gameEnd()
	{
		GameObject.Find("Main Camera").SendMessage("GameOverMessage",1);
	}
}
