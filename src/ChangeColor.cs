/*
 * Recolors this object from UI input: slider callbacks set one channel of its color, and a pointer
 * click picks a random opaque color. A Renderer's material color takes precedence over a Light's
 * color.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ChangeColor : MonoBehaviour , IPointerClickHandler{
	void OnEnable () {
	
	}
	public void SetRed (float value) {
		OnValueChanged (value, 0);
	}
	
	public void SetGreen (float value) {
		OnValueChanged (value, 1);
	}
	
	public void SetBlue (float value) {
		OnValueChanged (value, 2);
	}
	
	/// <summary>
	/// Channels 0, 1 and 2 index red, green and blue of Color. With neither component present, a
	/// white copy is changed and then discarded.
	/// </summary>
	public void OnValueChanged (float value, int channel) {
		Color temp = Color.white;
		if(GetComponent<Renderer>() != null){
			temp = GetComponent<Renderer>().material.color;
		}
		else if(GetComponent<Light>() != null){
			temp = GetComponent<Light>().color;
		}
		
		temp[channel] = value;
		if(GetComponent<Renderer>() != null){
			GetComponent<Renderer>().material.color = temp;
		}
		else if(GetComponent<Light>() != null){
			GetComponent<Light>().color = temp;
		}
	}

	/// <summary>
	/// Alpha is fixed at 1, so the random color is always opaque.
	/// </summary>
	public void OnPointerClick(PointerEventData data)
	{
		if(GetComponent<Renderer>() != null)
		{
				GetComponent<Renderer>().material.color = new Color(Random.value,Random.value,Random.value,1.0f);
		}
		else
		if(GetComponent<Light>() != null)
		{
			GetComponent<Light>().color = new Color(Random.value,Random.value,Random.value,1.0f);
		}
	}
}
