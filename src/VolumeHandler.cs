/*
 * Ties this object's AudioSource volume to the slider on the object named EffectsSlider, if one
 * exists at start, and removes that listener on destroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumeHandler : MonoBehaviour
{
	private void Start()
	{
		if (GameObject.Find("EffectsSlider")) {
			GameObject.Find("EffectsSlider").GetComponent<Slider>().onValueChanged.AddListener(SetVolume);
		}
	}

	private void SetVolume(float volume)
	{
		GetComponent<AudioSource>().volume = volume;
	}

	void OnDestroy()
	{
		if (GameObject.Find("EffectsSlider")) {
			GameObject.Find("EffectsSlider").GetComponent<Slider>().onValueChanged.RemoveListener(SetVolume);
		}
	}
}
