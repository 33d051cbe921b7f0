/*
 * Lets the Inspector edit a list of canvas owners, each with an array of entries holding an Event;
 * Start and Update are empty.
 */
using System;
using UnityEngine;

public class phy_zenvano_TestInspector : MonoBehaviour
{
    [Serializable] 
    public class CanvasList
    {
        [Tooltip("这个Canvas的拥有者对象")]
        public GameObject owner;
        public ClassTest[] classTest;
    }

    [Serializable]
    public class ClassTest
    {
        public Event function;
    }

    public CanvasList[] canvasList;

    private Action<CanvasList, float> aq;

    private void Start()
    {
    }

    private void Update()
    {
    }
}
