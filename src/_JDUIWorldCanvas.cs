/*
 * Runs a world-space canvas that pops open beside its parent object. Start caches the raycasters
 * and the resting scale, then shrinks the canvas to zero. Update picks the raycaster and camera
 * for the current mode, turns mouse state into open or close requests and steps the scale
 * animation. LateUpdate keeps the canvas to the camera's right with the camera's rotation. Exactly
 * one of isOpening, isOpened, isClosing and isClosed holds after every transition, and isTouchMax
 * splits opening into an overshoot phase and a settle phase.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 世界空间Canvas组件
/// </summary>
public partial class _JDUIWorldCanvas : MonoBehaviour {

    _JDUICanvasRayCast curRayCast;

    GraphicRaycaster graphicRaycaster;
    WorldCanvasRaycast worldCanvasRaycast;
    Canvas canvas;

    Transform mainCamera;

    //开启和关闭时的状态
    bool isOpened, isOpening;
    bool isClosed, isClosing;
    bool isTouchMax;

    bool isClicked;//每帧只执行一次

    //缩放上限
    float maxScale;

    //差值速度
    float lerpSpeed;

    float offsetScale;//缩放偏移量

    // Use this for initialization
    void Start()
    {
        //获取射线组件
        if(!GetComponent<GraphicRaycaster>())
        {
            gameObject.AddComponent<GraphicRaycaster>();
        }
        graphicRaycaster = GetComponent<GraphicRaycaster>();

        //绑定组件
        if(!GetComponent<WorldCanvasRaycast>())
        {
            gameObject.AddComponent<WorldCanvasRaycast>();
        }
        worldCanvasRaycast = GetComponent<WorldCanvasRaycast>();
        worldCanvasRaycast.enabled = false;

        canvas = GetComponent<Canvas>();
        canvas.enabled = true;

        //设置偏移
        offsetWorld = transform.position - transform.parent.position;

        //全局变量的初始化
        isOpened = isOpening = isClosing = false;
        isClosed = true;

        localScale = transform.localScale;

        // Starting at zero scale matches isClosed, while localScale keeps the size the canvas
        // returns to when opened.
        transform.localScale = Vector3.zero;

        //设置初值
        maxScale = 1.2f;//增大系数

        // This is used as Lerp's t, which Mathf.Lerp clamps to 0..1. With localScale.x at 0.01, t
        // is 0.08, so each frame covers 8% of the remaining gap. From 0.125 upward, t is 1 and
        // each phase finishes in one frame.
        lerpSpeed = localScale.x * 8;//经验之谈

        // The snap tolerance scales with size: a localScale.x of 0.01 gives 0.00004.
        offsetScale = localScale.x / 250;

        //获取摄像机对象
        mainCamera = Camera.main.transform;
    }

    // Update is called once per frame
    void Update()
    {
        //1.根据当前模式选择射线和摄像机
        if (CameraMain_S.IsChange)
        {
            SelectRayCast(_JDUICanvasRayCast.World);
            mainCamera = ShowLine.VR_Head.transform;
        }
        else
        {
            SelectRayCast(_JDUICanvasRayCast.Graphic);
            mainCamera = Camera.main.transform;
        }

        //2.左键点击可能触发开启或关闭动画
        if (Lab3D.mouseState == 1)
        {
            // A press counts only while the parent is on layer 8, and a press elsewhere closes an
            // open canvas. In IsChange mode the press opens the canvas at once; otherwise it only
            // sets isClicked, and opening waits for the release.
            if (transform.parent.gameObject.layer == 8)
            {
                //开启动画
                if (CameraMain_S.IsChange && isClosed)
                {
                    isOpening = true;
                    isClosing = isClosed = isOpened = false;
                }
                isClicked = true;
            }
            else if (isOpened)
            {
                //关闭动画
                isClosing = true;
                isTouchMax = isOpening = isOpened = isClosed = false;
            }
        }
        else if(Lab3D.mouseState == 0)//松开
        {
            //上次鼠标按下后位置未改变则开启动画
            if (!CameraMain_S.IsChange && beforeClickPos == transform.parent.position && isClicked && isClosed)
            {
                isOpening = true;
                isClosing = isClosed = isOpened = false;
            }

            isClicked = false;
            beforeClickPos = transform.parent.position;
        }

        if (isOpening)
        {
            OpenWorldCanvasAnimation();
            return;
        }

        if (isClosing)
        {
            CloseWorldCanvasAnimation();
            return;
        }
    }

    /// <summary>
    /// 总是朝右偏移
    /// </summary>
    void LateUpdate()
    {
        // Only the length of the Start-time offset is kept, so the canvas stays that far from the
        // parent along the camera's right axis whichever way the camera faces.
        transform.position = transform.parent.position + offsetWorld.magnitude * mainCamera.right;
        transform.rotation = mainCamera.rotation;

    }

    /// <summary>
    /// 射线器的鼠标目标选择
    /// </summary>
    void SelectRayCast(_JDUICanvasRayCast rayCast)
    {
        // Returns early when the mode is unchanged, so the raycasters are reconfigured only on a
        // switch.
        if (rayCast != curRayCast)
        {
            curRayCast = rayCast;
        }
        else
        {
            return;
        }

        DisPoseCanvasRayCast();
    }

    /// <summary>
    /// 处理射线操作
    /// </summary>
    void DisPoseCanvasRayCast()
    {
        if (curRayCast == _JDUICanvasRayCast.Graphic)
        {
            GetComponent<Canvas>().worldCamera = null;

            graphicRaycaster.enabled = true;
            worldCanvasRaycast.enabled = false;
        }
        else if (curRayCast == _JDUICanvasRayCast.World)
        {
            graphicRaycaster.enabled = false;
            worldCanvasRaycast.enabled = true;
        }
    }

    /// <summary>
    /// 开启动画
    /// </summary>
    void OpenWorldCanvasAnimation()
    {
        Vector3 afterScale;

        //缩放到一定范围后会动态的缩回去
        if(isTouchMax)
        {
            // Only x is interpolated and applied to all axes, so a non-uniform resting scale comes
            // back only with the final snap.
            transform.localScale = Vector3.one * Mathf.Lerp(transform.localScale.x, localScale.x, lerpSpeed);

            afterScale = transform.localScale;

            if(Mathf.Abs(afterScale.x - localScale.x) < offsetScale)
            {
                isOpening = false;
                isOpened = true;
                transform.localScale = localScale;
            }
        }
        else
        {
            //打开
            transform.localScale = Vector3.one * Mathf.Lerp(transform.localScale.x, localScale.x * maxScale, lerpSpeed);

            afterScale = transform.localScale;

            // The overshoot target is 1.2 times the resting scale. Once within offsetScale of it,
            // the scale snaps there and the settle phase begins.
            if(Mathf.Abs(afterScale.x - localScale.x * maxScale) < offsetScale)
            {
                transform.localScale = localScale * maxScale;
                isTouchMax = true;
            }
        }
    }

    /// <summary>
    /// 关闭动画
    /// </summary>
    void CloseWorldCanvasAnimation()
    {
        transform.localScale = Vector3.one * Mathf.Lerp(transform.localScale.x, 0f, lerpSpeed);

        Vector3 afterScale;

        afterScale = transform.localScale;

        // Snapping to exactly zero keeps the closed canvas hidden and lets the next opening start
        // from zero.
        if (Mathf.Abs(afterScale.x) < offsetScale)
        {
            transform.localScale = Vector3.zero;
            isClosing = false;
            isClosed = true;
        }
    }
}
