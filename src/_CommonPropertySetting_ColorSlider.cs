using UnityEngine;

/// <summary>
/// A colour-with-slider row of the common property form ("COL_UD"): the form reads its colour and
/// its factor fZSLBS back on apply; its form and its slider's refresh flag are the plain slider
/// row's.
/// </summary>
public class _CommonPropertySetting_ColorSlider : _CommonPropertySetting_Slider
{
    public Color color;
    public float fZSLBS;
}
