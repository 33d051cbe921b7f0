/*
 * Each frame, resizes the assigned note object to a fixed width of 285 and a height equal to its
 * Text's preferred height; Lock sets Lab3D's static isMouseCtrlButton flag to true.
 */
using UnityEngine.SceneManagement;



using System.Timers;
using UnityEngine;
using UnityEngine.UI;
using System.Threading;
using System.Net.Sockets;

using System.Runtime.CompilerServices;

public class CanvasForNotes : MonoBehaviour
{
    public GameObject gmeContentNote;
    [MethodImpl(MethodImplOptions.NoInlining)]
    // Use this for initialization
    void Start()
    {

    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    // Update is called once per frame
    void Update()
    {
        // Because this runs every frame, the height follows text changes; gmeContentNote must
        // carry both a RectTransform and a Text or this throws.
        gmeContentNote.GetComponent<RectTransform>().sizeDelta = new Vector2(285, gmeContentNote.GetComponent<Text>().preferredHeight);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Lock()
    {
        Lab3D.isMouseCtrlButton = true;
    }
}
