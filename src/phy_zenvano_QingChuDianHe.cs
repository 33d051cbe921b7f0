/*
 * Shows a world-space panel above whichever object is pressed, and animates a hand when that
 * panel's button is clicked. Update reads Lab3D.mouseState: a press on an object whose layer is 8
 * records its index and starts a timer. A release within maxTime opens only that object's panel,
 * while a longer hold counts as a drag and opens nothing. Pressing anything else closes every
 * panel 0.1 seconds later. Each button's OnClick starts the hand moving from startPos to endPos
 * relative to the clicked object, and Update also turns the open panel relative to the camera and
 * swaps raycasters when the VR state changes.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_QingChuDianHe : MonoBehaviour
{
    /// <summary>
    /// Both offsets are added to worldCanvasOwner's world position each time they are used, so the
    /// hand path follows the object if it moves.
    /// </summary>
    [Serializable]
    public class ObjectOfCanvas
    {
        public Transform worldCanvasOwner;

        public Vector3 startPos;

        public Vector3 endPos;
    }

    public ObjectOfCanvas[] objectOfCanvas;

    /// <summary>
    /// Index into objectOfCanvas of the last pressed object, or -1 after a press elsewhere; Update,
    /// DoesClickGameObject and Hand_Hide all read or write it.
    /// </summary>
    private int curClickIndex;

    /// <summary>
    /// Set once a press lasts longer than maxTime; while it is true, further held frames do nothing
    /// until release.
    /// </summary>
    private bool isGragging;

    private bool isCountingTime;

    private float time;

    public float maxTime;

    public bool doesButtonDisappear;

    public Transform hand;

    public float moveSpeed;

    private int handFollowIndex;

    private bool isHandMoving;

    private Transform cameraMain;

    private Transform cameraPC;

    private Transform cameraVR;

    private bool isVR;

    private void Start()
    {
        for (int i = 0; i < objectOfCanvas.Length; i++)
        {
            // The panel's first child must carry a Button. Every button shares the same OnClick,
            // which relies on curClickIndex to know which object was clicked.
            Transform buttonTransform = objectOfCanvas[i].worldCanvasOwner.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(223258)).GetChild(0);
            buttonTransform.GetComponent<Button>().onClick.AddListener(OnClick);
            ColorBlock colors = buttonTransform.GetComponent<Button>().colors;
            colors.highlightedColor = new Color(0f, 1f, 1f, 1f);
            buttonTransform.GetComponent<Button>().colors = colors;
        }
        cameraMain = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190060)).transform;
        if (hand != null)
        {
            hand.gameObject.SetActive(false);
        }
        // All panels start hidden; one opens only after a short press.
        CloseAllWorldCanvas();
        isVR = false;
    }

    private void Update()
    {
        if (CameraMain_S.IsVR)
        {
            // A true IsChange moves cameraMain to the VR head and hands panel input from
            // GraphicRaycaster to WorldCanvasRaycast. The else branch reverses both once IsChange
            // turns false while isVR is still set.
            if (CameraMain_S.IsChange)
            {
                if (!isVR)
                {
                    isVR = true;
                    if (cameraVR != null)
                    {
                        cameraMain = cameraVR;
                    }
                    else
                    {
                        cameraMain = ShowLine.VR_Head.transform;
                    }
                    for (int a = 0; a < objectOfCanvas.Length; a++)
                    {
                        objectOfCanvas[a].worldCanvasOwner.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(223258)).GetComponent<GraphicRaycaster>().enabled = false;
                        objectOfCanvas[a].worldCanvasOwner.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(223258)).GetComponent<WorldCanvasRaycast>().enabled = true;
                    }
                }
            }
            else if (isVR)
            {
                isVR = false;
                if (cameraPC != null)
                {
                    cameraMain = cameraPC;
                }
                else
                {
                    cameraMain = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190060)).transform;
                }
                for (int b = 0; b < objectOfCanvas.Length; b++)
                {
                    objectOfCanvas[b].worldCanvasOwner.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(223258)).GetComponent<GraphicRaycaster>().enabled = true;
                    objectOfCanvas[b].worldCanvasOwner.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(223258)).GetComponent<WorldCanvasRaycast>().enabled = false;
                }
            }
        }

        if (Lab3D.mouseState == 1)
        {
            if (!isGragging)
            {
                if (DoesClickGameObject())
                {
                    // Time accumulates from the second held frame. A release after a single frame
                    // therefore leaves time at 0, and the release branch ignores it.
                    if (isCountingTime)
                    {
                        time += Time.deltaTime;
                        // With maxTime 0.5, for example, a 0.3 second press opens the panel on
                        // release, while a 0.6 second hold becomes a drag and opens nothing.
                        if (time > maxTime)
                        {
                            isGragging = true;
                        }
                    }
                    else
                    {
                        isCountingTime = true;
                        time = 0f;
                    }
                }
                else if (!ShowLine.IsVRUI)
                {
                    // A coroutine starts on every such frame, and each one closes all panels and
                    // clears the index 0.1 seconds later.
                    StartCoroutine(WaitForButton());
                }
            }
        }
        else if (Lab3D.mouseState == 0 && time != 0f)
        {
            if (time <= maxTime)
            {
                CloseAllWorldCanvas();
                if (curClickIndex >= 0)
                {
                    objectOfCanvas[curClickIndex].worldCanvasOwner.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(223258)).gameObject.SetActive(true);
                }
            }
            // Reset on every counted release so the next press starts a fresh timer.
            time = 0f;
            isGragging = false;
            isCountingTime = false;
        }

        if (curClickIndex != -1)
        {
            Transform panel = objectOfCanvas[curClickIndex].worldCanvasOwner.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(223258));
            // The target 2·panel − camera lies beyond the panel on the camera-to-panel line, so
            // the panel's forward points away from the camera. With the panel at (0,0,5) and the
            // camera at (0,0,0), the target is (0,0,10).
            Vector3 lookTarget = panel.position - cameraMain.position + panel.position;
            panel.LookAt(lookTarget);
        }

        if (hand != null && isHandMoving)
        {
            // handFollowIndex is fixed when the click is handled, so the hand keeps its target
            // even if curClickIndex changes later.
            hand.position = Vector3.MoveTowards(hand.position, objectOfCanvas[handFollowIndex].worldCanvasOwner.position + objectOfCanvas[handFollowIndex].endPos, moveSpeed * Time.deltaTime);
            Vector3 handToTarget = objectOfCanvas[handFollowIndex].worldCanvasOwner.position + objectOfCanvas[handFollowIndex].endPos - hand.position;
            // Arrival means within 0.01 units, because 0.0001 is compared with the squared
            // distance.
            if (handToTarget.sqrMagnitude <= 0.0001f)
            {
                hand.gameObject.SetActive(false);
                isHandMoving = false;
                handFollowIndex = -1;
            }
        }
    }

    private bool DoesClickGameObject()
    {
        for (int i = 0; i < objectOfCanvas.Length; i++)
        {
            // The loop returns the first match in array order, so if several owners are on layer
            // 8, the lowest index wins.
            if (objectOfCanvas[i].worldCanvasOwner.gameObject.layer == 8)
            {
                curClickIndex = i;
                return true;
            }
        }
        return false;
    }

    private void CloseAllWorldCanvas()
    {
        if (objectOfCanvas.Length == 0)
        {
            return;
        }
        for (int i = 0; i < objectOfCanvas.Length; i++)
        {
            objectOfCanvas[i].worldCanvasOwner.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(223258)).gameObject.SetActive(false);
        }
    }

    private IEnumerator WaitForButton()
    {
        yield return new WaitForSeconds(0.1f);
        CloseAllWorldCanvas();
        curClickIndex = -1;
    }

    public void OnClick()
    {
        StartCoroutine(Hand_Hide());
    }

    private IEnumerator Hand_Hide()
    {
        // Resumes after this frame's Update, so it reads curClickIndex as that Update left it.
        yield return new WaitForEndOfFrame();
        if (hand != null)
        {
            hand.gameObject.SetActive(true);
            hand.position = objectOfCanvas[curClickIndex].worldCanvasOwner.position + objectOfCanvas[curClickIndex].startPos;
            isHandMoving = true;
            handFollowIndex = curClickIndex;
        }
        // Hiding the panel and clearing the press state means the panel reopens only after a new
        // short press.
        if (doesButtonDisappear)
        {
            objectOfCanvas[curClickIndex].worldCanvasOwner.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(223258)).gameObject.SetActive(false);
            time = 0f;
            isGragging = false;
            isCountingTime = false;
            curClickIndex = -1;
        }
    }
}
