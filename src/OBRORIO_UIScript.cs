/*
 * Holds fixed short UI page names as static strings; the struct has no instance fields, so only
 * its static members carry values.
 */
using UnityEngine;

public struct OBRORIO_UIScript
{

    public static string UI_Main = "Main";
    public static string  UI_State = "State";
    public static string  UI_Photo = "Photo";
    public static string  UI_Record = "Record";
    public static string  UI_Menu_Scene = "Menu_Scene";
    public static string UI_Plane_Label = "PlaneLabel";
    public static string UI_Hint = "UI_Hint";
}
