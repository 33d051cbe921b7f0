/*
 * Keeps a color in step with four RGBA sliders, shows it on a preview image and, when disabled,
 * copies it onto gmeReturn's image.
 */
using UnityEngine;
using UnityEngine.UI;

public class _ColorSetting_S : MonoBehaviour
{
    public Color color = new Color(1, 1, 1, 1);
    public GameObject gmePanelColor;
    public Slider sliderR, sliderG, sliderB, sliderA;

    public GameObject gmeReturn;

    /// <summary>
    /// Stays false until the first Update, so change events fired while Start sets the sliders one
    /// by one do not rebuild the color from half-updated values.
    /// </summary>
    bool isCanSlider = false;


    // Use this for initialization
    void Start()
    {
        sliderR.value = color.r;

        sliderG.value = color.g;

        sliderB.value = color.b;

        sliderA.value = color.a;

        gmePanelColor.GetComponent<Image>().color = color;
    }

    // Update is called once per frame
    void Update()
    {
        isCanSlider = true;
    }

    public void OnSliderChanger()
    {
        if(isCanSlider)
        {
            color = new Color(sliderR.value, sliderG.value, sliderB.value, sliderA.value);
            gmePanelColor.GetComponent<Image>().color = color;
        }
    }

    public void OnDisable()
    {
        if(gmeReturn != null)
        {
            gmeReturn.GetComponent<Image>().color = color;
        }
    }
}
