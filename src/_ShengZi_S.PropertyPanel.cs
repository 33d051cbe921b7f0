using UnityEngine;

public partial class _ShengZi_S
{
    static bool IsMovingObject(Lab3D.LabObject other)
    {
        return other.name.StartsWith("_MovingObject");
    }

    static bool IsPulley(Lab3D.LabObject other)
    {
        return other.gmeObj != null && other.gmeObj.GetComponent<_DingHuaLun_S>() != null;
    }

    /// <summary>
    /// Fills Lab3D.propertySets with the rope's rows in the order ApplyPropertyPanel reads them
    /// back: type 1 (a body hung from the rope's own end, over up to two pulleys) and type 2 (two
    /// bodies joined over up to two pulleys).
    /// </summary>
    void SetPropertyPanel()
    {
        PropertyRows.BeginObjectPanel(labObj.showName);

        if (iType == 1)
        {
            PropertyRows.AddObjectDropdown("HuaLun_1", labObj.strDates[1], IsPulley);
            PropertyRows.AddObjectDropdown("HuaLun_2", labObj.strDates[2], IsPulley);
            PropertyRows.AddObjectDropdown("Object_1", labObj.strDates[0], IsMovingObject);
            PropertyRows.AddInput("Length", "m", labObj.dNewtonDatas0[0]);

            PropertyRows.AddTitle("外观");
            PropertyRows.AddColor("Color_1", labObj.colorDates[0]);
            PropertyRows.AddColor("Color_2", labObj.colObject);
            PropertyRows.AddSlider("Width", labObj.floatDates[0], 0.001, 0.1);

            PropertyRows.AddTitle("位置");
            PropertyRows.AddInput("X", "m", labObj.x0);
            PropertyRows.AddInput("Y", "m", labObj.y0);
            PropertyRows.AddInput("Z", "m", labObj.z0);
        }
        else if (iType == 2)
        {
            PropertyRows.AddObjectDropdown("Object_1", labObj.strDates[0], IsMovingObject);
            PropertyRows.AddObjectDropdown("HuaLun_1", labObj.strDates[2], IsPulley);
            PropertyRows.AddObjectDropdown("HuaLun_2", labObj.strDates[3], IsPulley);
            PropertyRows.AddObjectDropdown("Object_2", labObj.strDates[1], IsMovingObject);

            PropertyRows.AddTitle("外观");
            PropertyRows.AddColor("Color_2", labObj.colObject);
            PropertyRows.AddSlider("Width", labObj.floatDates[0], 0.001, 0.1);
        }
    }
}
