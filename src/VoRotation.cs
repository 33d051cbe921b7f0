/*
 * Links two sliders that tilt V0 and the JgbParent pivot, keeping both sliders equal without their
 * mirrored updates re-triggering each other. The first handler to run sets its flag and writes the
 * other slider; the other handler sees that flag and returns. Update clears both flags once
 * Lab3D.mouseState is None. Pointer down moves the pivot to WaterHole and parents JiGuangBi to it,
 * so it turns with the pivot; pointer up detaches it.
 */
using UnityEngine;
using UnityEngine.UI;

public class VoRotation : MonoBehaviour
{
    public GameObject JgbParent;
    public GameObject JiGuangBi;
    public GameObject V0;
    public Slider slider;
    public Slider sliderVR;
    public GameObject WaterHole;
    bool IsFollow;
    bool IsSliderValueChange;
    bool IsSliderVRValueChange;
    // Start is called before the first frame update
    void Start()
    {
        IsFollow = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Lab3D.mouseState == MouseState.None)
        {
            IsSliderValueChange = false;
            IsSliderVRValueChange = false;
        }
    }
    public void SliderCtrl()
    {
        Lab3D.isMouseCtrlButton = true;
    }
    public void OnPointerUp()
    {
        JiGuangBi.transform.SetParent(null);
        IsFollow = false;
    }

    public void OnPointerDown()
    {
        Lab3D.isMouseCtrlButton = true;
        JgbParent.transform.position = WaterHole.transform.position;
        JiGuangBi.transform.SetParent(JgbParent.transform);
        IsFollow = true;
    }
    public void SliderOnValueChange()
    {
        if (IsSliderVRValueChange)
            return;
        IsSliderValueChange = true;
        // Angle is 15 minus the slider value; a value of 5 gives V0 10 degrees and the pivot 1
        // degree.
        V0.transform.localEulerAngles = new Vector3( 0,0,15-slider.value);
        JgbParent.transform.localEulerAngles = new Vector3(0, 0, (15-slider.value )/ 10);
        sliderVR.value = slider.value;
    }

    public void SliderVROnValueChange()
    {
        if (IsSliderValueChange)
            return;
        IsSliderVRValueChange = true;
        slider.value = sliderVR.value;
        V0.transform.localEulerAngles = new Vector3(0, 0, 15 - sliderVR.value);
        JgbParent.transform.localEulerAngles = new Vector3(0, 0, (15 - sliderVR.value) / 10);
    }
}
