/*
 * Recolors this object's Renderer material, or its Light if there is no Renderer. Slider setters
 * change one channel at a time, and a pointer click picks a random opaque colour. The Renderer
 * wins whenever both exist.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ChangeColor : MonoBehaviour, IPointerClickHandler {
	
	void OnEnable () {
    }
	
    public void SetRed(float value) {
    	OnValueChanged(value, 0);
    }
	public void SetGreen(float value) {
		OnValueChanged(value, 1);
	}
	public void SetBlue(float value) {
		OnValueChanged(value, 2);
	}
    public void OnValueChanged(float value, int channel) {
    	Color c=Color.white;
		if(GetComponent<Renderer>()!=null){
			c=GetComponent<Renderer>().material.color;
		}else if(GetComponent<Light>()!=null){
			c=GetComponent<Light>().color;
		}
    	// Channel index 0, 1 and 2 selects red, green and blue. For example, SetGreen(0.5) on
    	// white gives (1, 0.5, 1, 1). With neither component present, the change is computed and
    	// then dropped.
    	c[channel] = value;
		
		if(GetComponent<Renderer>()!=null){
	        GetComponent<Renderer>().material.color = c;
		}else if(GetComponent<Light>()!=null){
			GetComponent<Light>().color=c;
		}
    }
    public void OnPointerClick(PointerEventData data) {
		if(GetComponent<Renderer>()!=null){
			GetComponent<Renderer>().material.color=new Color(Random.value,Random.value,Random.value,1);
		}else if(GetComponent<Light>()!=null){
			GetComponent<Light>().color = new Color(Random.value,Random.value,Random.value,1);
		}
    }
}
