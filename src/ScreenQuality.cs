/*
 * Sets graphics quality and screen resolution from two UI sliders and stores the slider positions
 * in PlayerPrefs. Start can first take the device's resolution list and apply its first entry,
 * then restores the saved slider values. Update reads both sliders every frame to refresh the
 * labels and the pending Quality, Width and Height. ChangeQuality and ChangeResolution apply those
 * pending values and save the slider positions.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenQuality : MonoBehaviour {

	public bool inGame;

	public Slider QualitySlider;
	public Text[] QualityText;

	public bool DeviceSpecific;

	public Slider ResolutionSlider;
	public Text[] ResolutionText;
	Resolution[] resolutions;

	public GameObject[] ApplyButton;
	public Canvas canvas;
	int deviceresolutions;

	int Quality;
	string qualityTXT;
	float qualvalue;

	int Width;
	int Height;
	string resolutionTXT;
	float resValue;

	void Awake()
	{
	}

	void Start () {

		if(DeviceSpecific)
		{
			// With DeviceSpecific, the device list is stored and logged, and its first entry is
			// applied full-screen. Its length sets the band count for DeviceResolition.
			resolutions = Screen.resolutions;
			foreach(Resolution res in resolutions) {
				print (res.width + "x" + res.height);
			}
			Screen.SetResolution(resolutions[0].width, resolutions[0].height, true);
			deviceresolutions = resolutions.Length;
		}

		SetQualityResolution (false);


	}


	/// <summary>
	/// false restores the saved slider positions; true first saves defaults of 8 (Low) and 150
	/// (800x480 in custom mode). Both paths then apply quality and resolution at once. With nothing
	/// saved, GetFloat returns 0, which gives Low and, in custom mode, 426x240.
	/// </summary>
	public void SetQualityResolution(bool defaultQuality)
	{
		if (!defaultQuality) {
			//set value
			qualvalue = PlayerPrefs.GetFloat ("QuaALitAy");
			resValue = PlayerPrefs.GetFloat ("ResALutAion");
			QualitySlider.maxValue = 30;
			QualitySlider.minValue = 0;
			QualitySlider.value = qualvalue;
			QualityText [1].text = QualitySliderSet ();

			ResolutionSlider.maxValue = 500;
			ResolutionSlider.minValue = 0;
			ResolutionSlider.value = resValue;
			ResolutionText [1].text = ResolutionSliderSet ();
			ChangeQuality();
			ChangeResolution();
		}


		if (defaultQuality) {
			PlayerPrefs.SetFloat ("QuaALitAy", 8);
			PlayerPrefs.SetFloat ("ResALutAion", 150);
			//set value
			qualvalue = PlayerPrefs.GetFloat ("QuaALitAy");
			resValue = PlayerPrefs.GetFloat ("ResALutAion");
			QualitySlider.maxValue = 30;
			QualitySlider.minValue = 0;
			QualitySlider.value = qualvalue;
			QualityText [1].text = QualitySliderSet ();
			ResolutionSlider.maxValue = 500;
			ResolutionSlider.minValue = 0;
			ResolutionSlider.value = resValue;
			ResolutionText [1].text = ResolutionSliderSet ();
			defaultQuality = false;
			ChangeQuality();
			ChangeResolution();
		}

	}	
		
	/// <summary>
	/// Only refreshes labels and pending values; nothing takes effect until ChangeQuality or
	/// ChangeResolution runs.
	/// </summary>
	void Update() {
		QualitySliderSet ();
		ResolutionSliderSet ();

	}

	/// <summary>
	/// Maps the 0 to 30 slider to three levels: below 10 is Low (0), 10 to under 20 is Medium (1),
	/// and 20 to 30 is High (2). QualityText needs at least two entries: 0 holds the live label and
	/// 1 the applied name.
	/// </summary>
	string QualitySliderSet()
	{



		if (QualitySlider.value >= 0 && QualitySlider.value < 10) {
			QualityText [0].text = "Low";
			Quality = 0;
			qualityTXT = "Low";
		} 
		if (QualitySlider.value >= 10 && QualitySlider.value < 20) {
			QualityText [0].text = "Med";
			Quality = 1;
			qualityTXT = "Medium";
		}
		if (QualitySlider.value >= 20 && QualitySlider.value <= 30) {
			QualityText [0].text = "High";
			Quality = 2;
			qualityTXT = "High";
		}

		qualvalue = QualitySlider.value;
		return QualityText [0].text;
	}



	/// <summary>
	/// Applies the level chosen by the last QualitySliderSet call and saves the slider position,
	/// not the level.
	/// </summary>
	public void ChangeQuality()
	{
		QualitySettings.SetQualityLevel(Quality, true);
		QualityText [1].text = qualityTXT;
		PlayerPrefs.SetFloat ("QuaALitAy", qualvalue);

	}

	public string ResolutionSliderSet(){
		if(!DeviceSpecific)
			return CustomResolution ();
		else
			return DeviceResolition();	//device changer 
	}

	public string DeviceResolition(){
		for (int i=0; i<deviceresolutions; i++) {
			// Splits 0 to 500 into equal integer-width bands, one per device resolution. With 6
			// resolutions each band is 500/6 = 83 wide, so a value of 100 selects index 1. The
			// last band runs on to 500.
			if (ResolutionSlider.value >= (500/deviceresolutions)*(i) && (ResolutionSlider.value < (500/deviceresolutions)*(i+1) || i == deviceresolutions-1)) {
				Width = resolutions[i].width;
				Height = resolutions[i].height;
			    ResolutionText[0].text = resolutions[i].ToString();
				resValue = ResolutionSlider.value;
				return ResolutionText[0].text;

			}
		}
		// Reached only when deviceresolutions is 0.
		return null;
	}

	/// <summary>
	/// Seven fixed sizes in bands of 70 across 0 to 500, with the last band running from 420 to
	/// 500. For example, 150 falls in 140 to 210 and selects 800x480.
	/// </summary>
	public string CustomResolution(){
		if (ResolutionSlider.value >= 0 && ResolutionSlider.value < 70) {
			Width = 426;
			Height = 240;
			ResolutionText[0].text = Width + "x" + Height;
		}if (ResolutionSlider.value >= 70 && ResolutionSlider.value < 140) {
			Width = 480;
			Height = 360;
			ResolutionText[0].text = Width + "x" + Height;
		}if (ResolutionSlider.value >= 140 && ResolutionSlider.value < 210) {
			Width = 800;
			Height = 480;
			ResolutionText[0].text = Width + "x" + Height;
		}if (ResolutionSlider.value >= 210 && ResolutionSlider.value < 280) {
			Width = 1024;
			Height = 600;
			ResolutionText[0].text = Width + "x" + Height;
		}if (ResolutionSlider.value >= 280 && ResolutionSlider.value < 350) {
			Width = 1280;
			Height = 720;
			ResolutionText[0].text = Width + "x" + Height;
		}if (ResolutionSlider.value >= 350 && ResolutionSlider.value < 420) {
			Width = 1600;
			Height = 900;
			ResolutionText[0].text = Width + "x" + Height;
		}if (ResolutionSlider.value >= 420 && ResolutionSlider.value <= 500 ){
			Width = 1920;
			Height = 1080;
			ResolutionText[0].text = Width + "x" + Height;
		}
		resValue = ResolutionSlider.value;
		return ResolutionText[0].text;
	}

	public void ChangeResolution()
	{
		Screen.SetResolution(Width, Height, true);
		ResolutionText [1].text = Width + "x" + Height;

		PlayerPrefs.SetFloat ("ResALutAion", resValue);
	}

	public void Exit()
	{
		if(inGame){
		}
		gameObject.SetActive (false);

	}


}
