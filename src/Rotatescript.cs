using UnityEngine;

public class Rotatescript : MonoBehaviour {

	public float Speed;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Speed is in degrees per second because it is scaled by deltaTime.
		transform.Rotate(0,Speed*Time.deltaTime,0);
	}
}
