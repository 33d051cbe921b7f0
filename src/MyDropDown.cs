/*
 * When pressed, waits 0.3 seconds and then, if the parent has a child named "Dropdown List", adds
 * a WorldCanvasRaycast component to that child.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine.SceneManagement;
using System.Timers;
using UnityEngine;
using UnityEngine.UI;
using System.Net.Sockets;
using Baidu.VR;
using UnityEngine.EventSystems;

using System.Runtime.CompilerServices;
public class MyDropDown : MonoBehaviour, IPointerDownHandler
{
    Coroutine c;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPointerDown(PointerEventData eventData)
    {

        // Each press starts its own coroutine; c holds only the most recent one and is reset to
        // null when a coroutine finishes.
        c = StartCoroutine(SetDropDown());

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator SetDropDown()
    {
        yield return new WaitForSeconds(0.3f);
        Transform pan = this.transform.parent.Find("Dropdown List");
        if (pan != null)
        {
            pan.gameObject.AddComponent<WorldCanvasRaycast>();
        }
        c = null;
    }

}
