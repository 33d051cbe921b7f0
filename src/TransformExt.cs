/*
 * Walks up the parent chain from sub and returns true on reaching hi, or false after passing the
 * root.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public static class TransformExt
{
    public static bool BeToHi(this Transform sub, Transform hi)
    {
        if (sub == null)
            return false;

        if (sub == hi)
        {
            return true;
        }
        return sub.transform.parent.BeToHi(hi);
    }
}
