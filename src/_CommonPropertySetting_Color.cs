using UnityEngine;

/// <summary>
/// A colour row of the common property form (the form reads the swatch image's colour back);
/// like the form's slider row, it keeps the form it belongs to.
/// </summary>
public class _CommonPropertySetting_Color : MonoBehaviour
{
    public GameObject gmeParentCPS;
}
