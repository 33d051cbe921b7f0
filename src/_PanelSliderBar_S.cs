/*
 * Ties a UI slider to one of a LabObject's two switch values and keeps the panel pinned on screen
 * next to a scene object. strType picks fSwitch1 ("RuleSlider") or fSwitch2 ("RuleSlider2"). Start
 * copies that value into the slider, and OnSliderValueChange writes it back.
 */
using UnityEngine;
using UnityEngine.UI;

public class _PanelSliderBar_S : MonoBehaviour
{
    public Vector2 relativePosition;

    public LabObject labObject;

    public GameObject gmeRelative;
    public GameObject gmeSlider;

    public string strType;

    void Start()
    {
        if (labObject != null)
        {
            if (strType == "RuleSlider")
            {
                gmeSlider.GetComponent<Slider>().value = labObject.fSwitch1;
            }
            else if (strType == "RuleSlider2")
            {
                gmeSlider.GetComponent<Slider>().value = labObject.fSwitch2;
            }
        }
    }

    void Update()
    {
        if (gmeRelative != null)
        {
            // The panel is placed at the object's screen point plus a pixel offset: screen (300,
            // 200) with relativePosition (20, -10) puts it at (320, 190).
            Vector3 v = Camera.main.WorldToScreenPoint(gmeRelative.transform.position);
            transform.position = new Vector3(v.x + relativePosition.x, v.y + relativePosition.y, 0);
        }
    }

    public void OnSliderDown()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    public void OnSliderValueChange()
    {
        if (labObject != null)
        {
            if (strType == "RuleSlider")
            {
                labObject.fSwitch1 = gmeSlider.GetComponent<Slider>().value;
            }
            else if (strType == "RuleSlider2")
            {
                labObject.fSwitch2 = gmeSlider.GetComponent<Slider>().value;
            }
        }
    }
}
