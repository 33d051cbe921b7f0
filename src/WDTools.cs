/*
 * Builds a Transform's hierarchy path by recursing up to the root, e.g. "Canvas/Panel/Button";
 * null gives an empty string.
 */
using UnityEngine;
using UnityEngine.UI;


public class WDTools
{
    public static string GetPathName(Transform go)
    {
        if (go == null)
            return string.Empty;

        if (go.parent != null)
            return GetPathName(go.parent) + "/" + go.name;
        else
            return go.name;
    }
}
