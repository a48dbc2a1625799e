/*
 * Types one of ten message lines into a UI text, one character every 0.1 real seconds. One real
 * second after the last character it shows the OK button. The line is picked by the loaded scene
 * index minus 4, so scenes 4 to 13 map to entries 0 to 9. Each typing step starts a fresh copy of
 * delaytext instead of looping.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class ObjectiveText : MonoBehaviour {

	string[] objectives;
	public Text objtext;
	string currentObjective;
	public GameObject help;
	public GameObject okButton;
	int counter;
	// Use this for initialization
	void Start () {
		objectives = new string[10];
		objectives[0] = "The City Heights, Western Town is on fire, please help.";
		objectives[1] = "New Euro Tower, 3rd floor is on fire, please reach us.";
		objectives[2] = "My Car is burning on Bridge Road near The Country Bank.";
		objectives[3] = "25 Middle town is on fire, please help.";
		objectives[4] = "Help! Help! Brown's Business Center is on Fire.";
		objectives[5] = "We are burning in 30D, Town Hall, please save us.";
		objectives[6] = "Got a car accident & FIre on Eastern Bridge Road";
		objectives[7] = "Fire! Fire! Please save my house 113H Garden Town.";
		objectives[8] = "Hey please, Blue Mall is on Fire";
		objectives[9] = "Aah! Save us from burnnig, 46, N block Modern Town.";

		// Any scene index outside 4 to 13 falls outside the array and throws.
		currentObjective = objectives[Application.loadedLevel-4];
		counter = 0;
		StartCoroutine(delaytext());
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	IEnumerator delaytext()
	{
		// The level is frozen (time scale 0) while the call types, so the waits run on real time.
		float resume = Time.realtimeSinceStartup + 0.1f;
		while(Time.realtimeSinceStartup < resume)
			yield return null;
		// Typing also ends early if this component is disabled; the OK button still appears
		// afterwards.
		if(counter < currentObjective.Length && enabled)
		{
			// Characters are appended to whatever the Text already held.
			objtext.text = objtext.text + currentObjective[counter];
			counter++;
			StartCoroutine(delaytext());
		}
		else{
			StartCoroutine("delayfordisappear");
		}
	}
	IEnumerator delayfordisappear()
	{
		float resume = Time.realtimeSinceStartup + 1f;
		while(Time.realtimeSinceStartup < resume)
			yield return null;
		okButton.SetActive(true);
	}
}
