using UnityEngine;

public partial class _TanHuang_S
{
    // The three choices of the spring's mode row (intDates[0] 0, 1, 2), as ApplyPropertyPanel reads them.
    static readonly string[] strModes = { "気銀イ住買割制添ていせ", "気銀イ住買割制添におせ", "気銀イ住買割制添その" };

    static bool IsMovingObject(Lab3D.LabObject other)
    {
        return other.name.StartsWith("_MovingObject");
    }

    /// <summary>
    /// Fills Lab3D.propertySets with the spring's rows in the order ApplyPropertyPanel reads them
    /// back: type 1 (spring to a fixed point) and type 2 (spring between two bodies).
    /// </summary>
    void SetPropertyPanel()
    {
        PropertyRows.BeginObjectPanel(labObj.showName);
        PropertyRows.AddInput("K", "N/m", labObj.dNewtonDatas0[0]);
        PropertyRows.AddInput("Length", "m", labObj.dNewtonDatas0[1]);

        PropertySet propertySet = new PropertySet();
        propertySet.strName = "Mode";
        propertySet.strEnd = string.Empty;
        propertySet.strType = PropertySet.PT_POPUPLIST;
        propertySet.strPlaceholder = string.Empty;
        propertySet.dropdownLists.AddRange(strModes);
        propertySet.strProperty = strModes[Mathf.Clamp(labObj.intDates[0], 0, strModes.Length - 1)];
        Lab3D.propertySets.Add(propertySet);
        PropertyRows.AddSlider("ZuNi", (float)labObj.dNewtonDatas0[3], 0, 1);

        PropertyRows.AddTitle("外观");
        if (iType == 1)
        {
            PropertyRows.AddColor("Color_1", labObj.colorDates[0]);
        }
        PropertyRows.AddColor("Color_2", labObj.colObject);
        PropertyRows.AddSlider("R", labObj.floatDates[0], 0.001, 1);
        PropertyRows.AddSlider("Width", labObj.floatDates[2], 0.001, 0.1);
        PropertyRows.AddSlider("Pitch", 1f - labObj.floatDates[1], 0, 1);

        PropertyRows.AddTitle("连接");
        PropertyRows.AddObjectDropdown("Object_1", labObj.strDates[0], IsMovingObject);
        PropertyRows.AddInput("X", "m", labObj.dNewtonVector0[0].x);
        PropertyRows.AddInput("Y", "m", labObj.dNewtonVector0[0].y);
        PropertyRows.AddInput("Z", "m", labObj.dNewtonVector0[0].z);
        propertySet = new PropertySet();
        propertySet.strType = "LINE";
        Lab3D.propertySets.Add(propertySet);

        if (iType == 1)
        {
            PropertyRows.AddTitle("位置");
            PropertyRows.AddInput("X", "m", labObj.x0);
            PropertyRows.AddInput("Y", "m", labObj.y0);
            PropertyRows.AddInput("Z", "m", labObj.z0);
        }
        else if (iType == 2)
        {
            PropertyRows.AddTitle("连接");
            PropertyRows.AddObjectDropdown("Object_2", labObj.strDates[1], IsMovingObject);
            PropertyRows.AddInput("X", "m", labObj.dNewtonVector0[1].x);
            PropertyRows.AddInput("Y", "m", labObj.dNewtonVector0[1].y);
            PropertyRows.AddInput("Z", "m", labObj.dNewtonVector0[1].z);
        }
    }
}
