/*
 * Holds one editable property: its labels, whether it is enabled, its current and initial values
 * as string, double, float, int, bool and colour, its dropdown options, and optional double bounds
 * whose ends can each be inclusive or exclusive.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class PropertySet
{
    public string strName;
    public string strEnd;
    public string strCenter;
    public string strType;
    public string strPlaceholder;

    public bool isEnable;
    public bool isCanInit;

    public string strProperty;
    public string strInitProperty;
    public double dProperty;
    public double dInitProperty;
    public float fProperty;
    public float fInitProperty;
    public int iProperty;
    public int iInitProperty;
    public bool bProperty;
    public bool bInitProperty;
    public Color colProperty;
    public Color colInitProperty;

    /// <summary>
    /// Starts as an empty list, so options can be added without first checking for null.
    /// </summary>
    public List<string> dropdownLists = new List<string>();

    public bool isStrCannotEmpty;

    public bool isNameOrder;

    public bool isdMinMax;
    public double dmin;
    public bool isdminInclude;
    public double dmax;
    public bool isdmaxInclude;
}
