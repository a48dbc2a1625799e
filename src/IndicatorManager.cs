/*
 * Connects inspector-assigned UI buttons to the IndicatorControl on this same object, covering the
 * right and left indicator toggles and the camera switch.
 */
using UnityEngine;
using UnityEngine.UI;

public class IndicatorManager : MonoBehaviour {

	private IndicatorControl car;				
	
	[System.Serializable]
	public class controlButtons
	{
		
		public GameObject rightButton;
		public GameObject leftButton;
		public GameObject camButton;
		public GameObject upButton;
		public GameObject downBotton;
	}
	public controlButtons buttons;
	void Start () {
		MakeRefrences(this.gameObject);
	}
	
	
	void Update ()
	{

	}
	/// <summary>
	/// Each listener looks up IndicatorControl on Carselected at click time rather than caching it,
	/// so a missing component fails only when the button is pressed. Calling this twice adds
	/// duplicate listeners, and each click would then toggle twice.
	/// </summary>
	public void MakeRefrences(GameObject Carselected)
	{
		
		buttons.rightButton.GetComponent<Button>().onClick.AddListener(()=> 
		                                                               {
			Carselected.GetComponent<IndicatorControl>().switchRightIndicator(); 
		});


		buttons.leftButton.GetComponent<Button>().onClick.AddListener(()=> 
		                                                              {
			Carselected.GetComponent<IndicatorControl>().switchLeftIndicator(); 
		});

		buttons.camButton.GetComponent<Button>().onClick.AddListener(()=> 
		                                                             {
			Carselected.GetComponent<IndicatorControl>().camSwitch();
		});
	}

}
