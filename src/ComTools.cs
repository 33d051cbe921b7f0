// Written for the build: the experiments call ComTools, which no file held.
using UnityEngine;

public static class ComTools
{
    // Shows or hides each given object.
    public static void SetActive_Batch(bool active, params Transform[] items)
    {
        foreach (Transform item in items)
        {
            item.gameObject.SetActive(active);
        }
    }
}
