using UnityEngine;

/// <summary>
/// A colour-with-slider row of the common property form ("COL_UD"): the form reads its colour and
/// its factor fZSLBS back on apply; a change of the slider flags the form for refresh, as the
/// plain slider row does.
/// </summary>
public class _CommonPropertySetting_ColorSlider : MonoBehaviour
{
    public GameObject gmeParentCPS;
    public Color color;
    public float fZSLBS;

    public void OnSliderChanged()
    {
        if (gmeParentCPS != null)
        {
            gmeParentCPS.GetComponent<_CommonPropertySetting_S>().isNeedUpdate = true;
        }
    }
}
