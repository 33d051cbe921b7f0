using UnityEngine;

/// <summary>
/// Rows of a lab object's property panel (Lab3D.propertySets) in the kinds the mechanics objects
/// write: a title, a number input, a slider, a colour, and a choice of another object.
/// </summary>
public static class PropertyRows
{
    /// <summary>Starts a mechanics object's panel: its size and switches, the title, the name row.</summary>
    public static void BeginObjectPanel(string showName)
    {
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 281);
        Lab3D.PropertyContentHeight = 225f;
        Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.isPropertySetsFormHasEnable = true;
        Lab3D.isPropertySetsFormHasVisible = true;
        Lab3D.isPropertySetsFormHasLockPosition = true;

        AddTitle("物体");
        PropertySet propertySet = new PropertySet();
        propertySet.strName = "Name";
        propertySet.strEnd = string.Empty;
        propertySet.strType = PropertySet.IS;
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);
    }

    public static void AddTitle(string strCenter)
    {
        PropertySet propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = strCenter;
        propertySet.strType = PropertySet.LABEL;
        Lab3D.propertySets.Add(propertySet);
    }

    public static void AddInput(string strName, string strEnd, double dValue)
    {
        PropertySet propertySet = new PropertySet();
        propertySet.strName = strName;
        propertySet.strEnd = strEnd;
        propertySet.strType = PropertySet.ID;
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = dValue;
        propertySet.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(propertySet);
    }

    public static void AddSlider(string strName, float fValue, double dMin, double dMax)
    {
        PropertySet propertySet = new PropertySet();
        propertySet.strName = strName;
        propertySet.strEnd = "y:False;x:True";
        propertySet.strType = "FLT_Range";
        propertySet.fProperty = fValue;
        propertySet.dmin = dMin;
        propertySet.dmax = dMax;
        Lab3D.propertySets.Add(propertySet);
    }

    public static void AddColor(string strName, Color color)
    {
        PropertySet propertySet = new PropertySet();
        propertySet.strName = strName;
        propertySet.strEnd = string.Empty;
        propertySet.strType = "COL";
        propertySet.colProperty = color;
        Lab3D.propertySets.Add(propertySet);
    }

    /// <summary>A choice of objects by shown name, "None" first, the linked one selected.</summary>
    public static void AddObjectDropdown(string strName, string strLinkedName, System.Func<Lab3D.LabObject, bool> isChoice)
    {
        PropertySet propertySet = new PropertySet();
        propertySet.strName = strName;
        propertySet.strEnd = string.Empty;
        propertySet.strType = PropertySet.PT_POPUPLIST;
        propertySet.strPlaceholder = string.Empty;
        propertySet.dropdownLists.Add("None");
        propertySet.strProperty = "None";
        foreach (Lab3D.LabObject other in Lab3D.labObjs)
        {
            if (!isChoice(other))
            {
                continue;
            }
            propertySet.dropdownLists.Add(other.showName);
            if (other.name == strLinkedName)
            {
                propertySet.strProperty = other.showName;
            }
        }
        Lab3D.propertySets.Add(propertySet);
    }
}
