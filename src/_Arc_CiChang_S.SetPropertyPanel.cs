/*
 * Rebuilds the shared Lab3D property list that describes an editable panel for the current labObj,
 * and sets the panel's size and form flags. It first clears Lab3D.propertySets and then appends
 * entries in a fixed sequence: a name field, three vector components, then a colour, toggles and a
 * reciprocal float, then position, rotation and size fields. Each entry copies the current value
 * out of labObj and, for numeric fields, attaches bounds. Whatever reads Lab3D.propertySets sees
 * the entries in exactly this order.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using System.Runtime.CompilerServices;

public partial class _Arc_CiChang_S : MonoBehaviour{
    /// <summary>
    /// Builds the panel description by filling the static Lab3D fields, and returns nothing.
    /// Clearing the list first keeps a second call from appending a duplicate set of rows after the
    /// old ones. The NoInlining attribute stops the JIT from inlining this method into its callers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void SetPropertyPanel()
    {
        // One local is reused for every row. Each row gets a fresh instance before it is filled,
        // so no two list entries share an object; filling a single instance again would make every
        // entry show the last values written.
        PropertySet propertySet;

        // Removes entries left by a previous call or by another object's panel, because the list
        // is shared through the static Lab3D type.
        Lab3D.propertySets.Clear();
        // Fixes the panel rectangle at 450 by 406 at the origin. The 350 content height below is
        // smaller than that rectangle's height.
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 406);
        Lab3D.PropertyContentHeight = 350;
        Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.isPropertySetsFormHasEnable = true;
        Lab3D.isPropertySetsFormHasVisible = true;
        Lab3D.isPropertySetsFormHasLockPosition = true;

        // These entries set only a strCenter text and an empty strName, with no value field. They
        // recur before each group of rows.
        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = UnityString.Get(27910);
        propertySet.strType = UnityString.Get(6726);
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = UnityString.Get(27930);
        propertySet.strEnd = "";
        propertySet.strType = UnityString.Get(7964);
        propertySet.strPlaceholder = "";
        // Seeds the text field with the object's current display name. The two flags below mark
        // the field as required and set name ordering.
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = UnityString.Get(27944);
        propertySet.strEnd = UnityString.Get(27964);
        propertySet.strType = UnityString.Get(7994);
        propertySet.strPlaceholder = "";
        // The three rows that follow read the x, y and z of the first element of dNewtonVector0.
        // Each is bounded by plus and minus float.MaxValue, with both ends included, so any finite
        // float value passes the range check.
        propertySet.dProperty = labObj.dNewtonVector0[0].x;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = UnityString.Get(27970);
        propertySet.strEnd = UnityString.Get(27964);
        propertySet.strType = UnityString.Get(7994);
        propertySet.strPlaceholder = "";
        propertySet.dProperty = labObj.dNewtonVector0[0].y;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = UnityString.Get(27990);
        propertySet.strEnd = UnityString.Get(27964);
        propertySet.strType = UnityString.Get(7994);
        propertySet.strPlaceholder = "";
        propertySet.dProperty = labObj.dNewtonVector0[0].z;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        // This entry sets only strType and no name or value. The same form appears twice in a row
        // further down.
        propertySet = new PropertySet();
        propertySet.strType = UnityString.Get(7950);
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = UnityString.Get(28010);
        propertySet.strType = UnityString.Get(6726);
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = UnityString.Get(28030);
        propertySet.strEnd = "";
        propertySet.strType = UnityString.Get(8094);
        // Colour, toggle and float rows read from index 0, 0, 1 and 2 of the colorDates, boolDates
        // and floatDates arrays, so those arrays must be at least that long.
        propertySet.colProperty = labObj.colorDates[0];
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = UnityString.Get(28044);
        propertySet.strEnd = "";
        propertySet.strType = UnityString.Get(8020);
        propertySet.bProperty = labObj.boolDates[0];
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = UnityString.Get(28058);
        propertySet.strEnd = UnityString.Get(28072);
        propertySet.strType = UnityString.Get(8052);
        // Shows the reciprocal of floatDates[0] rather than the stored value. For example, 0.5
        // shows as 2 and 10 shows as 0.1, so the 0.1 to 2 bounds match stored values from 10 down
        // to 0.5. A stored 0 gives float infinity rather than an exception, because this is float
        // division.
        propertySet.fProperty = 1.0f / labObj.floatDates[0];
        propertySet.dmin = 0.1;
        propertySet.dmax = 2;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = UnityString.Get(28086);
        propertySet.strEnd = "";
        propertySet.strType = UnityString.Get(8020);
        propertySet.bProperty = labObj.boolDates[1];
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = UnityString.Get(28104);
        propertySet.strEnd = "";
        propertySet.strType = UnityString.Get(8020);
        propertySet.bProperty = labObj.boolDates[2];
        Lab3D.propertySets.Add(propertySet);

        // Two strType-only entries follow each other here, matching the single one used after the
        // vector group.
        propertySet = new PropertySet();
        propertySet.strType = UnityString.Get(7950);
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = UnityString.Get(7950);
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = UnityString.Get(28122);
        propertySet.strType = UnityString.Get(6726);
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = UnityString.Get(28142);
        propertySet.strEnd = UnityString.Get(28158);
        propertySet.strType = UnityString.Get(7994);
        propertySet.strPlaceholder = "";
        // Formats x0 with Lab3D.strNumberRule and parses the text back, so the field starts at the
        // displayed precision rather than the raw value. With a format such as F2, 1.23456 becomes
        // "1.23" and then 1.23. Both calls use the current culture, so the text parses back. A
        // format that produced text double.Parse cannot read would throw a FormatException here.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = UnityString.Get(28164);
        propertySet.strEnd = UnityString.Get(28158);
        propertySet.strType = UnityString.Get(7994);
        propertySet.strPlaceholder = "";
        // Same formatted round trip for y0, with the same unit suffix and the same full-float
        // bounds as x0.
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = UnityString.Get(28180);
        propertySet.strEnd = UnityString.Get(28158);
        propertySet.strType = UnityString.Get(7994);
        propertySet.strPlaceholder = "";
        // Same pattern for z0, which completes the three position rows that share one suffix id.
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = UnityString.Get(28196);
        propertySet.strType = UnityString.Get(6726);
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = UnityString.Get(28216);
        propertySet.strEnd = UnityString.Get(28230);
        propertySet.strType = UnityString.Get(7994);
        propertySet.strPlaceholder = "";
        // The rotation rows for rx0, ry0 and rz0 accept -360 to 360 inclusive. A full turn either
        // way is allowed, and values are not wrapped into one range.
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360f;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360f;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = UnityString.Get(28236);
        propertySet.strEnd = UnityString.Get(28230);
        propertySet.strType = UnityString.Get(7994);
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360f;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360f;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = UnityString.Get(28250);
        propertySet.strEnd = UnityString.Get(28230);
        propertySet.strType = UnityString.Get(7994);
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360f;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360f;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = UnityString.Get(28264);
        propertySet.strType = UnityString.Get(6726);
        Lab3D.propertySets.Add(propertySet);

        // The size group reuses the same suffix id as the position rows.
        propertySet = new PropertySet();
        propertySet.strName = UnityString.Get(28284);
        propertySet.strEnd = UnityString.Get(28158);
        propertySet.strType = UnityString.Get(7994);
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.dLength0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        // dLength0 is the only row whose lower bound excludes its minimum, so a length of exactly
        // 0 is out of range. dR0 and dWidth0 below include 0.
        propertySet.dmin = 0f;
        propertySet.isdminInclude = false;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = UnityString.Get(28294);
        propertySet.strEnd = UnityString.Get(28158);
        propertySet.strType = UnityString.Get(7994);
        propertySet.strPlaceholder = "";
        // The radius row shares the length row's setup, except isdminInclude is true, so 0 is
        // accepted.
        propertySet.dProperty = double.Parse(labObj.dR0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0f;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = UnityString.Get(28304);
        propertySet.strEnd = UnityString.Get(28158);
        propertySet.strType = UnityString.Get(7994);
        propertySet.strPlaceholder = "";
        // The width row also accepts 0 and any value up to float.MaxValue.
        propertySet.dProperty = double.Parse(labObj.dWidth0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0f;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = UnityString.Get(28318);
        propertySet.strEnd = UnityString.Get(28230);
        propertySet.strType = UnityString.Get(7994);
        propertySet.strPlaceholder = "";
        // The left and right angle rows reuse the rotation bounds and rotation suffix id, so they
        // also allow -360 to 360 inclusive.
        propertySet.dProperty = double.Parse(labObj.dLeftDeg0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360f;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360f;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = UnityString.Get(28332);
        propertySet.strEnd = UnityString.Get(28230);
        propertySet.strType = UnityString.Get(7994);
        propertySet.strPlaceholder = "";
        // This is the last entry added. It reads dRightDeg0 through the same formatted round trip
        // and ends the list without a trailing strType-only entry.
        propertySet.dProperty = double.Parse(labObj.dRightDeg0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360f;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360f;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
    }
}
