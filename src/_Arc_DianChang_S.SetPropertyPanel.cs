/*
 * Rebuilds the shared property-panel description in the static Lab3D state for the current labObj.
 * It clears Lab3D.propertySets, sets the panel size and form-option flags, then appends
 * PropertySet rows in display order. The rows are section headers, spacers and editable fields
 * seeded from labObj: its name, the three components of dNewtonVector0[0], a colour, three
 * booleans, a reciprocal float, a position, a rotation and five shape dimensions. The list index
 * of each row follows the order of the Add calls below, so any code that reads edited values back
 * by index depends on this exact sequence.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _Arc_DianChang_S : MonoBehaviour
{
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void SetPropertyPanel()
  {
    // Clearing first stops rows left over from an earlier call or another object from staying in
    // front of these rows. Without it the list would grow on every call and the indexes would
    // shift.
    Lab3D.propertySets.Clear();
    // The panel rectangle is 450 by 406 at the origin, and the content height is set 56 lower at
    // 350. These are static fields, so the last caller to set them decides the size.
    Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 406f);
    Lab3D.PropertyContentHeight = 350f;
    // These four static flags switch on optional parts of the form. They stay set after this
    // method returns, until other code changes them.
    Lab3D.isPropertySetsFormHasBLButton = true;
    Lab3D.isPropertySetsFormHasEnable = true;
    Lab3D.isPropertySetsFormHasVisible = true;
    Lab3D.isPropertySetsFormHasLockPosition = true;

    // Header row: the name is left empty, and only a centred caption and a row type are given. The
    // same pattern opens each later section.
    PropertySet propertySet = new PropertySet();
    propertySet.strName = string.Empty;
    propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27910);
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6726);
    Lab3D.propertySets.Add(propertySet);

    // The name field is seeded from labObj.showName and flagged so the name cannot be left empty.
    // isNameOrder is set only on this row.
    propertySet = new PropertySet();
    propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27930);
    propertySet.strEnd = string.Empty;
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7964);
    propertySet.strPlaceholder = string.Empty;
    propertySet.strProperty = labObj.showName;
    propertySet.isStrCannotEmpty = true;
    propertySet.isNameOrder = true;
    Lab3D.propertySets.Add(propertySet);

    // X component of the first element of dNewtonVector0. Both bounds are the inclusive float
    // extremes held as doubles, about ±3.4e38, so only values beyond the float range are out of
    // range.
    propertySet = new PropertySet();
    propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28706);
    propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28726);
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7994);
    propertySet.strPlaceholder = string.Empty;
    propertySet.dProperty = labObj.dNewtonVector0[0].x;
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    propertySet.dmin = -float.MaxValue;
    propertySet.isdminInclude = true;
    propertySet.dmax = float.MaxValue;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);

    // Y component, with the same suffix and limits as the X row so the three rows behave alike.
    propertySet = new PropertySet();
    propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28736);
    propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28726);
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7994);
    propertySet.strPlaceholder = string.Empty;
    propertySet.dProperty = labObj.dNewtonVector0[0].y;
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    propertySet.dmin = -float.MaxValue;
    propertySet.isdminInclude = true;
    propertySet.dmax = float.MaxValue;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);

    // Z component. It reads index 0 like the rows above, so all three components come from the
    // same vector.
    propertySet = new PropertySet();
    propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28756);
    propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28726);
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7994);
    propertySet.strPlaceholder = string.Empty;
    propertySet.dProperty = labObj.dNewtonVector0[0].z;
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    propertySet.dmin = -float.MaxValue;
    propertySet.isdminInclude = true;
    propertySet.dmax = float.MaxValue;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);

    // Row with only a type set and no name or value. The same construction appears twice more
    // further down.
    propertySet = new PropertySet();
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7950);
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = string.Empty;
    propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28010);
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6726);
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28776);
    propertySet.strEnd = string.Empty;
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8094);
    // Colour field taken from the first entry of labObj.colorDates.
    propertySet.colProperty = labObj.colorDates[0];
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28044);
    propertySet.strEnd = string.Empty;
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8020);
    // First of three boolean fields. They read boolDates[0], boolDates[1] and boolDates[2] in that
    // order.
    propertySet.bProperty = labObj.boolDates[0];
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28058);
    propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28072);
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8052);
    // Shows the reciprocal of floatDates[0], so a stored 0.5 appears as 2 and a stored 4 appears
    // as 0.25. The bounds 0.1 and 2.0 apply to the shown value, which matches stored values from
    // 10 down to 0.5. The isdMinMax and include flags are not set on this row. A stored 0 gives
    // infinity in float division instead of throwing.
    propertySet.fProperty = 1f / labObj.floatDates[0];
    propertySet.dmin = 0.1;
    propertySet.dmax = 2.0;
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28086);
    propertySet.strEnd = string.Empty;
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8020);
    // Second boolean field, from boolDates[1].
    propertySet.bProperty = labObj.boolDates[1];
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28104);
    propertySet.strEnd = string.Empty;
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8020);
    // Third boolean field, from boolDates[2].
    propertySet.bProperty = labObj.boolDates[2];
    Lab3D.propertySets.Add(propertySet);

    // Two type-only rows added back to back, with no data of their own.
    propertySet = new PropertySet();
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7950);
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7950);
    Lab3D.propertySets.Add(propertySet);

    // Header for the position group that follows.
    propertySet = new PropertySet();
    propertySet.strName = string.Empty;
    propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28122);
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6726);
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28142);
    propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28158);
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7994);
    propertySet.strPlaceholder = string.Empty;
    // The value goes through ToString with Lab3D.strNumberRule and then double.Parse, so the field
    // starts rounded to that format. For example, a rule keeping two decimals turns 1.23456 into
    // 1.23. Both calls use the current culture, so the decimal separator matches on the way out
    // and back.
    propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    propertySet.dmin = -float.MaxValue;
    propertySet.isdminInclude = true;
    propertySet.dmax = float.MaxValue;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28164);
    propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28158);
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7994);
    propertySet.strPlaceholder = string.Empty;
    // Y position, formatted and parsed the same way, with the same unit suffix and open-ended
    // limits as x0.
    propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    propertySet.dmin = -float.MaxValue;
    propertySet.isdminInclude = true;
    propertySet.dmax = float.MaxValue;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28180);
    propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28158);
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7994);
    propertySet.strPlaceholder = string.Empty;
    // Z position. It is the last row of the position group.
    propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    propertySet.dmin = -float.MaxValue;
    propertySet.isdminInclude = true;
    propertySet.dmax = float.MaxValue;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);

    // Header for the rotation group.
    propertySet = new PropertySet();
    propertySet.strName = string.Empty;
    propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28196);
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6726);
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28216);
    propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28230);
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7994);
    propertySet.strPlaceholder = string.Empty;
    // Rotation about x, limited to −360 through 360 inclusive, so a full turn either way is
    // accepted but 361 is not.
    propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    propertySet.dmin = -360.0;
    propertySet.isdminInclude = true;
    propertySet.dmax = 360.0;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28236);
    propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28230);
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7994);
    propertySet.strPlaceholder = string.Empty;
    // Rotation about y, with the same suffix and ±360 inclusive limits as the x row.
    propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    propertySet.dmin = -360.0;
    propertySet.isdminInclude = true;
    propertySet.dmax = 360.0;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28250);
    propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28230);
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7994);
    propertySet.strPlaceholder = string.Empty;
    // Rotation about z, the last row of the rotation group.
    propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    propertySet.dmin = -360.0;
    propertySet.isdminInclude = true;
    propertySet.dmax = 360.0;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);

    // Header for the group of shape dimensions.
    propertySet = new PropertySet();
    propertySet.strName = string.Empty;
    propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28264);
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6726);
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28284);
    propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28158);
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7994);
    propertySet.strPlaceholder = string.Empty;
    // Length has an exclusive lower bound of 0, so any positive value passes but exactly 0 fails.
    // This is the only row in the group with that rule.
    propertySet.dProperty = double.Parse(labObj.dLength0.ToString(Lab3D.strNumberRule));
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    propertySet.dmin = 0.0;
    propertySet.isdminInclude = false;
    propertySet.dmax = float.MaxValue;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28294);
    propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28158);
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7994);
    propertySet.strPlaceholder = string.Empty;
    // dR0 allows 0 because its lower bound is inclusive. Negative values are out of range.
    propertySet.dProperty = double.Parse(labObj.dR0.ToString(Lab3D.strNumberRule));
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    propertySet.dmin = 0.0;
    propertySet.isdminInclude = true;
    propertySet.dmax = float.MaxValue;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28304);
    propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28158);
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7994);
    propertySet.strPlaceholder = string.Empty;
    // Width also allows 0 through 0 up to the float maximum, both bounds inclusive.
    propertySet.dProperty = double.Parse(labObj.dWidth0.ToString(Lab3D.strNumberRule));
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    propertySet.dmin = 0.0;
    propertySet.isdminInclude = true;
    propertySet.dmax = float.MaxValue;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28318);
    propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28230);
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7994);
    propertySet.strPlaceholder = string.Empty;
    // Left angle uses the same ±360 inclusive limits and suffix as the rotation rows.
    propertySet.dProperty = double.Parse(labObj.dLeftDeg0.ToString(Lab3D.strNumberRule));
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    propertySet.dmin = -360.0;
    propertySet.isdminInclude = true;
    propertySet.dmax = 360.0;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28332);
    propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28230);
    propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7994);
    propertySet.strPlaceholder = string.Empty;
    // Right angle is the final row. Its index is the highest in the list, one past the left angle
    // row.
    propertySet.dProperty = double.Parse(labObj.dRightDeg0.ToString(Lab3D.strNumberRule));
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    propertySet.dmin = -360.0;
    propertySet.isdminInclude = true;
    propertySet.dmax = 360.0;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);
  }
}
