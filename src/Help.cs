using UnityEngine;

/// <summary>
/// Tutorial steps must run in order race, brake, clutch, gear, indicator; each hide checks every
/// earlier flag.
/// </summary>
public class Help : MonoBehaviour {

	public GameObject raceHelp;			//this is the help for race
public GameObject brakeHelp;		//this is the help for brake
public GameObject clutchHelp;		//this is help for clutch
public GameObject gearHelp;			//this is help for gear
public GameObject indicatorHelp;	//this is help for indicator
public GameObject steerHelp;		//this is help for steer wheel
private bool race;					//checks whether have played race or not
private bool brake;					//checks whether have played brake or not
private bool clutch;				//checks whether have played clutch or not
private bool gear;					//checks whether have played gear or not
private bool indicator;				//checks whether have played indicator or not
private bool steer;					//checks whether have played steer wheel or not
/// <summary>
/// Static, so other scripts read it; controls stay locked until it is true.
/// </summary>
public static bool helped;			//whether the ricks have been done
	void Start () {
	race=false;
	brake=false;
	clutch=false;
	gear=false;
	indicator=false;
	steer=false;
	helped=false;
	
	}
	
	
	void Update () {
	
	}
public void racehelpHide()				//this function is for hiding race help
{
	if(!race)
	{
		race=true;
		raceHelp.SetActive(false);
		brakeHelp.SetActive(true);
	}
}
public void brakeHelpHide()				//this function is for hiding brake help
{
	if(!brake && race)
	{
		brake=true;
		brakeHelp.SetActive(false);
		clutchHelp.SetActive(true);
	}
}
public void clutchHelphide()			//this function is for hiding clutch help
{
	if(!clutch && brake && race)
	{
		clutch=true;
		clutchHelp.SetActive(false);
		gearHelp.SetActive(true);
	}
}
public void gearHrlpHide()				//this fucntion is for hiding the gear help
{
	if(!gear && clutch && brake && race)
	{
		gear=true;
		gearHelp.SetActive(false);
		indicatorHelp.SetActive(true);
	}
}
public void indicatorHelpHide()			//this fucntion is for hiding the indicator help
{	
	if(!indicator && gear && clutch && brake && race)
	{
		indicator=true;
		indicatorHelp.SetActive(false);
		steerHelp.SetActive(true);
		// The steering hint stays up 2 s, then the tutorial finishes.
		Invoke("steerhelpHide",2.0f);
	}
}
public void steerhelpHide()			//this fucntion is for hiding the steering help
{
		steerHelp.SetActive(false);
		helped=true;
}
}
