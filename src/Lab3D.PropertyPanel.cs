using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The property panel that the lab objects fill (SetPropertyPanel) and read back
/// (ApplyPropertyPanel), and that the property form (_CommonPropertySetting_S) shows: its rows,
/// its size, and which of the form's buttons it has; the row kinds under Lab3D's own names.
/// </summary>
public static partial class Lab3D
{
    public static List<PropertySet> propertySets = new List<PropertySet>();
    public static Rect rectPropertyRect;
    public static float PropertyContentHeight;

    public static bool isPropertySetsFormHasBLButton;
    public static bool isPropertySetsFormHasInitButton;
    public static bool isPropertySetsFormHasEnable;
    public static bool isPropertySetsFormHasVisible;
    public static bool isPropertySetsFormHasLockPosition;

    public const string propertyLay = PropertySet.LABEL;
    public const string propertySpace = PropertySet.STRING_BLANK;
    public const string propertyText = PropertySet.IS;
    public const string propertyNum = PropertySet.ID;
    public const string propertyToggle = PropertySet.IB;
}
