using UnityEngine;

public class Saplash : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		Invoke("loadMenu",1.0f);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Splash screen hands over to scene 1 after one second.
	/// </summary>
	void loadMenu()
	{
     Application.LoadLevel(1);
	}
}
