/*
 * Opens a world-space menu canvas above whichever listed root object is clicked, and runs the
 * action of the menu entry chosen on it, either at once or when an animated hand reaches the
 * entry. Start adds click, enter and exit listeners to each UI-layer child of every owner's
 * "CanvasObj/WorldCanvas", hides all canvases and picks PC or VR raycasting. Each frame, Update
 * checks for a VR switch, handles a release by raycasting to find the clicked root, turns the open
 * canvas to face the viewer and steps the hand. curCanvasIndex links the raycast, the rotation and
 * the UI click handler. child_UI entries are looked up by the clicked child's sibling index, so
 * they must follow the children's order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class phy_zenvano_PopMenu : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 handEndPos;
    /// <summary>
    /// With handEndPos, these are world positions worked out from an entry's local offsets when its
    /// hand move starts.
    /// </summary>
    Vector3 handStartPos;
    [Header("WorldCanvas父节点")]
    public ObjectOfCanvas[] objectOfCanvas;

    /// <summary>
    /// Index into objectOfCanvas of the open canvas; -1 means none is open.
    /// </summary>
    int curCanvasIndex;
    /// <summary>
    /// Sibling index of the clicked child, kept until a hand move ends so the matching OnTouch can
    /// run.
    /// </summary>
    int curSiblingIndex;

    [Header("Hand手的移动相关")]
    public Transform hand;
    public float moveSpeed;
    /// <summary>
    /// Canvas index saved at click time, because curCanvasIndex can be reset to -1 before the hand
    /// arrives.
    /// </summary>
    int handFollowIndex;
    /// <summary>
    /// Both flags stay true only one at a time: forward, then back, then both false.
    /// </summary>
    bool isHandMoving_Forward;
    bool isHandMoving_Back;
    /// <summary>
    /// Set while the pointer is over a menu element, so a release there does not close the canvas.
    /// </summary>
    bool isEnterUI;

    GameObject go_ShowLine;
    Ray ray;
    RaycastHit hit;

    Transform cameraMain;
    Transform cameraPC;
    Transform cameraVR;

    bool isVR;

    Transform tr_WorldCanvas;

    /// <summary>
    /// isDown and isRelease turn the external mouse state into a one-shot release event.
    /// </summary>
    bool isDown;
    bool isRelease;


    void Start()
    {
        //对于每个父节点及其触发器监听是否被点击
        if (objectOfCanvas.Length > 0)
        {
            for (int i = 0; i < objectOfCanvas.Length; i++)
            {
                // Owners without this child path are logged and skipped here.
                Transform tr = objectOfCanvas[i].worldCanvasOwner.transform.Find("CanvasObj/WorldCanvas");
                if (tr == null)
                {
                    Debug.Log(objectOfCanvas[i].worldCanvasOwner.name + " has no CanvasObj/WorldCanvas");
                    continue;
                }
                // Sort order 2 draws these canvases above canvases with a lower order.
                tr.GetComponent<Canvas>().sortingOrder = 2;


                for (int j = 0; j < tr.childCount; j++)
                {
                    Transform child = tr.GetChild(j);

                    // Only children on the UI layer get listeners; the others still count for
                    // sibling indices.
                    if (child.gameObject.layer != LayerMask.NameToLayer("UI"))
                        continue;

                    AddTriggerListener(child.gameObject, EventTriggerType.PointerClick, PointerClick_UI);
                    AddTriggerListener(child.gameObject, EventTriggerType.PointerEnter, PointerEnter_UI);
                    AddTriggerListener(child.gameObject, EventTriggerType.PointerExit, PointerExit_UI);

                    if (child.GetComponent<Button>() != null)
                    {
                        ColorBlock tempColor = child.GetComponent<Button>().colors;

                        // 128/255 is about 0.502, so the highlight colour is (0.5, 1, 1).
                        tempColor.highlightedColor = new Color(128f / 255f, 1f, 1f);

                        child.GetComponent<Button>().colors = tempColor;

                    }
                }
            }
        }

        if (hand != null)
        {
            // Detaching keeps the hand's world position from following its former parent.
            hand.transform.SetParent(null);
            hand.gameObject.SetActive(false);
        }

        //重置Cavas
        CloseAllWorldCanvas();

        curCanvasIndex = -1;
        curSiblingIndex = -1;
        handFollowIndex = -1;
        isHandMoving_Forward = false;
        isHandMoving_Back = false;
        isEnterUI = false;
        isDown = false;
        isRelease = false;

        // In VR, cameraMain stays null until Update_CheckVR finds the VR head, and canvas rotation
        // waits until then.
        isVR = CameraMain_S.IsChange;

        if (isVR)
        {
            //关闭每个canvas的GraphicRaycaster
            for (int i = 0; i < objectOfCanvas.Length; i++)
            {
                Transform tr = objectOfCanvas[i].worldCanvasOwner.transform.Find("CanvasObj/WorldCanvas");
                tr.GetComponent<GraphicRaycaster>().enabled = false;
                tr.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
        }
        else
        {
            if (cameraPC == null)
            {
                cameraPC = GameObject.Find("PC_Head").transform;
            }

            cameraMain = cameraPC;

            for (int i = 0; i < objectOfCanvas.Length; i++)
            {
                Transform tr = objectOfCanvas[i].worldCanvasOwner.transform.Find("CanvasObj/WorldCanvas");
                tr.GetComponent<GraphicRaycaster>().enabled = true;
                tr.GetComponent<WorldCanvasRaycast>().enabled = false;
            }
        }
    }


    /// <summary>
    /// The VR check runs first so the click raycast uses the current mode and camera.
    /// </summary>
    void Update()
    {
        Update_CheckVR();

        Update_CheckClick();

        Update_CanvasRotate();

        Update_HandMoving();
    }

    /// <summary>
    /// 检测 VR存在时 改变相应的射线和摄像机
    /// </summary>
    void Update_CheckVR()
    {
        //每次启用canvas时进行刷新，若VR存在，改为VR相应射线和摄像机，否则还是PC，保证PC也能点击
        if (CameraMain_S.IsChange)
        {
            // Raycasters are swapped only on the change into VR, not every frame.
            if (isVR == false)
            {
                isVR = true;

                cameraMain = cameraVR;

                //关闭每个canvas的GraphicRaycaster
                for (int i = 0; i < objectOfCanvas.Length; i++)
                {
                    Transform tr = objectOfCanvas[i].worldCanvasOwner.transform.Find("CanvasObj/WorldCanvas");
                    tr.GetComponent<GraphicRaycaster>().enabled = false;
                    tr.GetComponent<WorldCanvasRaycast>().enabled = true;
                }
            }

            if (go_ShowLine == null)
                go_ShowLine = ShowLine.VRcontroller_obj;

            // The VR head is looked up only while cameraVR is still null.
            if (cameraVR == null)
            {
                if (ShowLine.VR_Head != null)
                {
                    cameraVR = ShowLine.VR_Head.transform;

                    cameraMain = cameraVR;
                }
            }
        }
        else if (isVR == true)
        {
            // Leaving VR restores the PC camera and the GraphicRaycaster on each canvas.
            isVR = false;

            if (cameraPC == null)
            {
                cameraPC = GameObject.Find("PC_Head").transform;
            }

            cameraMain = cameraPC;

            for (int i = 0; i < objectOfCanvas.Length; i++)
            {
                Transform tr = objectOfCanvas[i].worldCanvasOwner.transform.Find("CanvasObj/WorldCanvas");
                tr.GetComponent<GraphicRaycaster>().enabled = true;
                tr.GetComponent<WorldCanvasRaycast>().enabled = false;
            }
        }
    }


    /// <summary>
    /// 检测射线点击
    /// </summary>
    void Update_CheckClick()
    {
        //判断当前为点击还是松开
        if (Lab3D.mouseState == 1)
        {
            // A state of 1 counts as pressed; a later 0 after a press sets isRelease once.
            if (!isDown)
                isDown = true;
        }
        else if (Lab3D.mouseState == 0)
        {
            if (isDown)
            {
                isDown = false;
                isRelease = true;
            }
        }

        // During a hand move, isRelease stays set and is handled on the first frame after the move
        // ends.
        if (isHandMoving_Forward || isHandMoving_Back)
            return;

        //对于每个obj UI的触发监听是否被点击，若点击空白处，重置curCanvasIndex为-1
        if (Input.GetMouseButtonUp(0) || isRelease)
        {
            isRelease = false;

            // A release over a menu element is left to the EventTrigger click handler.
            if (isEnterUI)
                return;

            if (isVR)
            {
                if (go_ShowLine != null)
                    ray = new Ray(go_ShowLine.transform.position, go_ShowLine.transform.forward);
            }
            else
            {
                Vector3 viewPos = cameraMain.GetComponent<Camera>().ScreenToViewportPoint(Input.mousePosition);
                ray = cameraMain.GetComponent<Camera>().ViewportPointToRay(viewPos);
            }

            LayerMask layer = 1 << LayerMask.NameToLayer("WorldCanvas");
            LayerMask layer2 = 1 << LayerMask.NameToLayer("Environment");

            // Every layer except WorldCanvas and Environment is tested; for example, if those were
            // layers 8 and 9, the mask would be ~(256 | 512).
            LayerMask finalLayer = ~((int)layer | (int)layer2); //需要检测的其他层预约

            if (Physics.Raycast(ray, out hit, 1e30f, finalLayer))
            {
                GameObject hitObject = hit.collider.gameObject;

                // The hit is mapped to the root of its hierarchy, so only root objects can match a
                // worldCanvasOwner.
                if (hitObject.transform.parent != null)
                    hitObject = CheckParent(hitObject.transform.parent);

                // A hit on a listed owner opens only that owner's canvas; any other hit or a miss
                // closes them all.
                if (DoesClickGameObject(hitObject))
                {
                    //重置Cavas
                    CloseAllWorldCanvas();

                    //被点击的Cavas启用
                    if (curCanvasIndex >= 0)
                        objectOfCanvas[curCanvasIndex].worldCanvasOwner.transform.Find("CanvasObj/WorldCanvas").gameObject.SetActive(true);
                }
                else
                {
                    curCanvasIndex = -1;

                    //重置Cavas
                    CloseAllWorldCanvas();
                }
            }
            else //没检测到
            {
                curCanvasIndex = -1;

                //重置Cavas
                CloseAllWorldCanvas();
            }
        }
    }

    //判断点击对象
    GameObject CheckParent(Transform obj)
    {
        // Walks up parents recursively and returns the topmost object.
        if (obj.parent != null)
        {
            return CheckParent(obj.parent);
        }
        else
        {
            return obj.gameObject;
        }
    }

    //判断点击对象
    bool DoesClickGameObject(GameObject obj)
    {
        // The first match wins, and it also sets curCanvasIndex as a side effect.
        for (int i = 0; i < objectOfCanvas.Length; i++)
        {
            if (objectOfCanvas[i].worldCanvasOwner == obj)
            {
                curCanvasIndex = i;
                return true;
            }
        }
        return false;
    }



    //重置Cavas
    void CloseAllWorldCanvas()
    {
        // Owners whose canvas path is not found are skipped.
        if (objectOfCanvas.Length == 0)
            return;

        for (int i = 0; i < objectOfCanvas.Length; i++)
        {
            Transform tr = objectOfCanvas[i].worldCanvasOwner.transform.Find("CanvasObj/WorldCanvas");
            if (tr != null)
                tr.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// 更新Canvas朝向
    /// </summary>
    void Update_CanvasRotate()
    {
        Vector3 lookPos;

        if (curCanvasIndex != -1 && cameraMain != null)
        {
            // The canvas is turned away from the camera by looking at the point mirrored through
            // it. For example, canvas (0,0,5) and camera (0,0,0) give lookPos (0,0,10), so a
            // world-space canvas shows its readable side to the viewer.
            tr_WorldCanvas = objectOfCanvas[curCanvasIndex].worldCanvasOwner.transform.Find("CanvasObj/WorldCanvas");

            //方向相反设置
            lookPos = (tr_WorldCanvas.position - cameraMain.transform.position) + tr_WorldCanvas.position;

            tr_WorldCanvas.LookAt(lookPos);
        }
    }


    /// <summary>
    /// 手move
    /// </summary>
    void Update_HandMoving()
    {
        if (hand == null)
            return;

        if (isHandMoving_Forward)
        {
            // The hand moves moveSpeed units per second; at speed 2 and 60 fps, that is about
            // 0.033 per frame.
            hand.position = Vector3.MoveTowards(hand.position, handEndPos, moveSpeed * Time.deltaTime);


            Vector3 temp = hand.position - handEndPos;
            // A squared distance of 0.0001 means within 0.01 units; on the way back, 0.001 means
            // about 0.032.
            if (temp.sqrMagnitude <= 0.0001f)
            {
                isHandMoving_Forward = false;
                isHandMoving_Back = true;

                // The action runs on arrival, using the canvas index saved at click time.
                objectOfCanvas[handFollowIndex].child_UI[curSiblingIndex].OnTouch.Invoke();

                curSiblingIndex = -1;
            }
        }
        else if (isHandMoving_Back)
        {
            hand.position = Vector3.MoveTowards(hand.position, handStartPos, moveSpeed * Time.deltaTime);

            Vector3 temp = hand.position - handStartPos;
            if (temp.sqrMagnitude <= 0.001f)
            {
                isHandMoving_Forward = false;
                isHandMoving_Back = false;

                hand.gameObject.SetActive(false);
            }
        }
    }


    void AddTriggerListener(GameObject obj, EventTriggerType eventID, UnityEngine.Events.UnityAction<BaseEventData> action)
    {
        // An existing EventTrigger is reused; each call adds one more entry, so calling it twice
        // gives two callbacks.
        EventTrigger trigger = obj.GetComponent<EventTrigger>();
        if (trigger == null)
        {
            trigger = obj.AddComponent<EventTrigger>();
        }

        // An empty list is replaced with a fresh one before the entry is added.
        if (trigger.triggers.Count == 0)
        {
            trigger.triggers = new List<EventTrigger.Entry>();
        }
        UnityEngine.Events.UnityAction<BaseEventData> temp = new UnityEngine.Events.UnityAction<BaseEventData>(action);
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = eventID;
        entry.callback.AddListener(temp);
        trigger.triggers.Add(entry);
    }


    private void PointerClick_UI(BaseEventData data)
    {
        //防止误操作
        if (isHandMoving_Forward || isHandMoving_Back)
            return;

        if (data.selectedObject == null)
            return;

        // The clicked element's sibling index selects its UI_Event in child_UI.
        curSiblingIndex = data.selectedObject.transform.GetSiblingIndex();

        UI_Event temp = objectOfCanvas[curCanvasIndex].child_UI[curSiblingIndex];

        //手移动
        if (temp.doesHandMove && hand != null)
        {
            // Index saved so the delayed OnTouch still finds its canvas if curCanvasIndex is
            // cleared below.
            handFollowIndex = curCanvasIndex;

            Transform tr = objectOfCanvas[curCanvasIndex].worldCanvasOwner.transform;

            // startPos and endPos are local offsets, rotated and scaled by the owner's transform
            // and then added to its world position.
            handStartPos = tr.position + tr.TransformVector(temp.startPos);

            handEndPos = tr.position + tr.TransformVector(temp.endPos);

            hand.position = handStartPos;
            hand.gameObject.SetActive(true);

            isHandMoving_Forward = true;
            isHandMoving_Back = false;
        }
        else
        {
            // Without a hand move, the action runs at once and the sibling index is cleared.
            temp.OnTouch.Invoke();

            curSiblingIndex = -1;
        }

        //UI消失
        if (temp.doesCanvasDisapper)
        {
            objectOfCanvas[curCanvasIndex].worldCanvasOwner.transform.Find("CanvasObj/WorldCanvas").gameObject.SetActive(false);

            // Cleared so the next release is not treated as a release over a menu element.
            isEnterUI = false;

            curCanvasIndex = -1;
        }
    }

    private void PointerEnter_UI(BaseEventData date)
    {
        isEnterUI = true;
    }

    private void PointerExit_UI(BaseEventData data)
    {
        isEnterUI = false;
    }


    //UI点击后触发的事件

    [System.Serializable]
    public class ObjectOfCanvas
    {
        [Tooltip("拥有WorldCanvas的第一节父节点")]
        public GameObject worldCanvasOwner;

        [Tooltip("该canvas下各个UI的触发")]
        public UI_Event[] child_UI;
    }

    [System.Serializable]
    public partial class UI_Event
    {
        // Declarations the scripts use and no file held.
        public Vector3 endPos;
        /// <summary>
        /// startPos and endPos are offsets in the owner's local space; the hand uses them only when
        /// doesHandMove is set.
        /// </summary>
        public Vector3 startPos;
        [Tooltip("是否有手的移动")]
        public bool doesHandMove;
        [Tooltip("执行方法函数后WorldCanvas是否消失")]
        public bool doesCanvasDisapper;

        [Tooltip("鼠标松开触发事件")]
        public UnityEngine.Events.UnityEvent OnTouch;

    }
}
