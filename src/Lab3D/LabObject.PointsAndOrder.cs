using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The members of Lab3D.LabObject that the lab objects use and no file declares: saved points
/// (vector3Dates, as intDates/floatDates hold numbers), whether the object is shown and takes
/// part, its order when several objects are under the mouse, and a device's slider value.
/// </summary>
public static partial class Lab3D
{
    public partial class LabObject
    {
        public List<Vector3> vector3Dates = new List<Vector3>();
        public bool isVisible = true;
        public bool isEnable = true;
        public int iSelectOrder;
        public float fSwitch1;
        public float fSwitch2;

        /// <summary>LabObject.type of the 2D frame that draws the tunnel effect.</summary>
        public const string TYPE_UGUIEffectTunnel = "UGUIEffectTunnel";

        // The text a 2D panel object shows with it: its words and look, where it sits (in the
        // panel's plane, or kept beside another object: labObjTextLink, by that object's shown
        // name), and whether it has changed since it was last drawn.
        public string textString;
        public string textFont;
        public string textFontStyle;
        public float textSize;
        public float textLineSpace;
        public Color textColor;
        public Color textBGColor;
        public Color textShadowColor;
        public float fShadowDeep;
        public bool isTextShadow;
        public bool isText3D;
        public bool isTextActive;
        public int iTextLookAtType;
        public Vector3 textPosition;
        public Vector3 textEulerAngles;
        public bool isTextPositionLock;
        public LabObject labObjTextLink;
        public string strTextLinkOtherObjectShowName;
        public bool isChanged;
    }
}
