/*
 * Fills the shared property list and form settings on Lab3D with a fixed sequence of rows
 * describing this object: a display name, two groups of four values read from labObj.intDates,
 * then the object's x0/y0/z0 position and rx0/ry0/rz0 rotation. Heading rows set only strCenter,
 * which starts each group. Value rows copy a current field from labObj and carry their own limits.
 * The list is cleared first and then rebuilt by Add calls alone, so the Add order is the row
 * order. With five headings and fifteen value rows the list always ends with twenty entries.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class _AnHe_S : MonoBehaviour
{
    /// <summary>
    /// Rebuilds Lab3D's property form from the current state of labObj and leaves the result in
    /// Lab3D's static fields, where code reading them after this call finds them. labObj.intDates
    /// must hold at least eight elements, because indexes 0 through 7 are read.
    /// </summary>
    private void SetPropertyPanel()
    {
        // Clearing first keeps rows left by any earlier panel out of the rebuilt list, so calling
        // this again gives the same twenty rows rather than adding more.
        Lab3D.propertySets.Clear();
        // The form's rectangle is fixed at 450 by 356 starting from the origin, and the content
        // height below is set to 300.
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        Lab3D.PropertyContentHeight = 300;
        // Both button flags are turned off before any rows are added, so this panel is built
        // without either of those buttons.
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        // A heading row sets only strName (empty), strCenter and strType, and leaves the value and
        // limit fields at their defaults.
        PropertySet property = new PropertySet();
        property.strName = string.Empty;
        property.strCenter = "名稱";
        property.strType = "標題";
        Lab3D.propertySets.Add(property);

        //ShowName
        property = new PropertySet();
        property.strName = "顯示名稱";
        property.strEnd = string.Empty;
        property.strType = "文字";
        property.strPlaceholder = string.Empty;
        // The text row starts with labObj.showName, may not be left empty, and is the only row
        // here with isNameOrder set.
        property.strProperty = labObj.showName;
        property.isStrCannotEmpty = true;
        property.isNameOrder = true;
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = string.Empty;
        property.strCenter = "車道位置";
        property.strType = "標題";
        Lab3D.propertySets.Add(property);

        // Lane rows reuse the names 車道1 to 車道4 in both the position and the angle groups, so a
        // row's name alone does not say which group it belongs to. Its position in the list does.
        property = new PropertySet();
        property.strName = "車道1";
        property.strEnd = string.Empty;
        property.strType = "數字";
        property.strPlaceholder = string.Empty;
        // The int is formatted with Lab3D.strNumberRule and then parsed back to double, so the
        // starting value is whatever that rule prints, rounding included, and not the raw field.
        property.dProperty = double.Parse(labObj.intDates[0].ToString(Lab3D.strNumberRule));
        property.isStrCannotEmpty = true;
        // With both include flags set, the limits are inclusive, so the allowed range is 0 to 5
        // with both ends valid. The same range repeats on all eight intDates rows.
        property.isdMinMax = true;
        property.dmin = 0;
        property.isdminInclude = true;
        property.dmax = 5;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = "車道2";
        property.strEnd = string.Empty;
        property.strType = "數字";
        property.strPlaceholder = string.Empty;
        property.dProperty = double.Parse(labObj.intDates[1].ToString(Lab3D.strNumberRule));
        property.isStrCannotEmpty = true;
        property.isdMinMax = true;
        property.dmin = 0;
        property.isdminInclude = true;
        property.dmax = 5;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = "車道3";
        property.strEnd = string.Empty;
        property.strType = "數字";
        property.strPlaceholder = string.Empty;
        property.dProperty = double.Parse(labObj.intDates[2].ToString(Lab3D.strNumberRule));
        property.isStrCannotEmpty = true;
        property.isdMinMax = true;
        property.dmin = 0;
        property.isdminInclude = true;
        property.dmax = 5;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = "車道4";
        property.strEnd = string.Empty;
        property.strType = "數字";
        property.strPlaceholder = string.Empty;
        property.dProperty = double.Parse(labObj.intDates[3].ToString(Lab3D.strNumberRule));
        property.isStrCannotEmpty = true;
        property.isdMinMax = true;
        property.dmin = 0;
        property.isdminInclude = true;
        property.dmax = 5;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = string.Empty;
        property.strCenter = "車道角度";
        property.strType = "標題";
        Lab3D.propertySets.Add(property);

        // The angle group reads intDates[4] to intDates[7] in order, right after the four entries
        // used by the position group.
        property = new PropertySet();
        property.strName = "車道1";
        property.strEnd = string.Empty;
        property.strType = "數字";
        property.strPlaceholder = string.Empty;
        property.dProperty = double.Parse(labObj.intDates[4].ToString(Lab3D.strNumberRule));
        property.isStrCannotEmpty = true;
        property.isdMinMax = true;
        property.dmin = 0;
        property.isdminInclude = true;
        property.dmax = 5;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = "車道2";
        property.strEnd = string.Empty;
        property.strType = "數字";
        property.strPlaceholder = string.Empty;
        property.dProperty = double.Parse(labObj.intDates[5].ToString(Lab3D.strNumberRule));
        property.isStrCannotEmpty = true;
        property.isdMinMax = true;
        property.dmin = 0;
        property.isdminInclude = true;
        property.dmax = 5;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = "車道3";
        property.strEnd = string.Empty;
        property.strType = "數字";
        property.strPlaceholder = string.Empty;
        property.dProperty = double.Parse(labObj.intDates[6].ToString(Lab3D.strNumberRule));
        property.isStrCannotEmpty = true;
        property.isdMinMax = true;
        property.dmin = 0;
        property.isdminInclude = true;
        property.dmax = 5;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = "車道4";
        property.strEnd = string.Empty;
        property.strType = "數字";
        property.strPlaceholder = string.Empty;
        property.dProperty = double.Parse(labObj.intDates[7].ToString(Lab3D.strNumberRule));
        property.isStrCannotEmpty = true;
        property.isdMinMax = true;
        property.dmin = 0;
        property.isdminInclude = true;
        property.dmax = 5;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);

        //Object Position
        property = new PropertySet();
        property.strName = string.Empty;
        property.strCenter = "物體位置";
        property.strType = "標題";
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        // Position rows show mm after the value and, like the lane rows, use the format-then-parse
        // round trip with Lab3D.strNumberRule.
        property.strName = "x0";
        property.strEnd = "mm";
        property.strType = "數字";
        property.strPlaceholder = string.Empty;
        property.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        property.isStrCannotEmpty = true;
        property.isdMinMax = true;
        // x0 may run from -1 to 1 inclusive. The next two rows use different limits: y0 is 0 to 1,
        // and z0 is -0.75 to 0.75.
        property.dmin = -1;
        property.isdminInclude = true;
        property.dmax = 1;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = "y0";
        property.strEnd = "mm";
        property.strType = "數字";
        property.strPlaceholder = string.Empty;
        property.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        property.isStrCannotEmpty = true;
        property.isdMinMax = true;
        // y0's lower limit is 0, not -1, so negative y0 values fall outside this row's limits,
        // unlike x0 and z0.
        property.dmin = 0;
        property.isdminInclude = true;
        property.dmax = 1;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = "z0";
        property.strEnd = "mm";
        property.strType = "數字";
        property.strPlaceholder = string.Empty;
        property.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        property.isStrCannotEmpty = true;
        property.isdMinMax = true;
        property.dmin = -0.75;
        property.isdminInclude = true;
        property.dmax = 0.75;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = string.Empty;
        property.strCenter = "物體角度";
        property.strType = "標題";
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        // Rotation rows show 度 after the value and allow -360 to 360 inclusive on every axis, so a
        // full turn in either direction stays within the limits.
        property.strName = "rx0";
        property.strEnd = "度";
        property.strType = "數字";
        property.strPlaceholder = string.Empty;
        property.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        property.isStrCannotEmpty = true;
        property.isdMinMax = true;
        property.dmin = -360;
        property.isdminInclude = true;
        property.dmax = 360;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = "ry0";
        property.strEnd = "度";
        property.strType = "數字";
        property.strPlaceholder = string.Empty;
        property.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        property.isStrCannotEmpty = true;
        property.isdMinMax = true;
        property.dmin = -360;
        property.isdminInclude = true;
        property.dmax = 360;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = "rz0";
        property.strEnd = "度";
        property.strType = "數字";
        property.strPlaceholder = string.Empty;
        // rz0 is the last row added, which makes it the final entry of the twenty-row list.
        property.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        property.isStrCannotEmpty = true;
        property.isdMinMax = true;
        property.dmin = -360;
        property.isdminInclude = true;
        property.dmax = 360;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);
    }
}
