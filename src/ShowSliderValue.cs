using UnityEngine;

using UnityEngine.UI;

[RequireComponent(typeof(Text))]

//This script when adding to a scene will show the percentage of a slider next to it or anytihng that has a text script attached 

public class ShowSliderValue : MonoBehaviour {

    //This function will be called from the slider like the old fire event by setting the UpdateLabel function to dynamic. When the slider changes it will send out a value that you can take and process

    public void UpdateLabel (float value)

    {

        // RequireComponent keeps a Text on this object, so the null check below is a guard only.
        Text label = GetComponent<Text>();

        // Expects a 0 to 1 slider value: 0.456 rounds to 46%.
        if (label != null)

            label.text = Mathf.RoundToInt(value * 100) + "%";

    }

}
