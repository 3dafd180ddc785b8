using UnityEngine;

public class SliderHandler : MonoBehaviour
{
    public UISlider _slider;
    public UILabel _sliderValue;

    // Use this for initialization
    void Start( )
    {

    }

    // Update is called once per frame
    void Update( )
    {

    }

    public void OnValueChanged ( )
    {
        // Logs through the error channel on every change.
        Debug.LogError(name + "OnValueChange" + _slider.value);

        double value = (double)_slider.value;
        // Shows the slider value with two decimals, for example 0.5 shows as "speed : 0.50".
        _sliderValue.text = "speed : " + JalvabexUtils.ConvertWesternWithTwodigitDecimal(value);
    }
}
