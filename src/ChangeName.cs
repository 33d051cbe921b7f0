/*
 * On awake, renames each direct child in hierarchy order to Face0, Face1 and so on.
 */
using UnityEngine;

public class ChangeName : MonoBehaviour
{
    private int Num;

    private void Awake()
    {
        foreach (Transform child in base.gameObject.transform)
        {
            child.name = "Face" + Num;
            if (Num == 0)
            {
                // Only Face0 gets queue 3500, so it draws after Unity's default transparent queue
                // of 3000.
                child.GetComponent<Renderer>().material.renderQueue = 3500;
            }
            Num++;
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
