/*
 * Shows controller input on text meshes and draws a pointer line from a hand model. Start turns
 * the material white, adds the LineRenderer and subscribes to static input events, and OnDestroy
 * removes those subscriptions. TouchBegin and TouchEnd for device 0 switch isAxisTouch, which
 * decides whether Update reads the touchpad position and angle. Any key press gives the object a
 * random colour through onClick, and Update returns at once while HandModel is inactive.
 */
using UnityEngine;
using ShadowKit;
using ShadowKit.Action;
public partial class AnyClick : MonoBehaviour
{
    public GameObject Pr;

    public TextMesh touchpos;
    public TextMesh handPosRot;
    public TextMesh keyInfo;
    public TextMesh dis;


    private int clickCount = 0;

    /// <summary>
    /// Written only by the touch event handlers, so it is true between a TouchBegin and a TouchEnd
    /// for device 0.
    /// </summary>
    private bool isAxisTouch = false;
    private bool isTriggerPressed = false;

    private Vector2 mTouchPos;
    private float mTouch_angel;
    private bool mTriggerPressedThisFrame;
    private bool mTriggerReleasedThisFrame;
    private Quaternion mVRcontroller_rot;
    private Vector3 mVRcontroller_pos;
    /// <summary>
    /// Set only while the touchpad is touched and OTHER goes down, and read by the line-end update
    /// in later frames.
    /// </summary>
    private Vector3 VRcontroller_dir;
    private bool HasPointerHit;

    /// <summary>
    /// Outside code can read these values, but only this class can set them.
    /// </summary>
    public Vector2 TouchPos
    {
        get
        {
            return this.mTouchPos;
        }
        private set
        {
            this.mTouchPos = value;
        }
    }
    public float Touch_angel
    {
        get
        {
            return this.mTouch_angel;
        }
        private set
        {
            this.mTouch_angel = value;
        }
    }
    public bool TriggerPressedThisFrame
    {
        get
        {
            return this.mTriggerPressedThisFrame;
        }
        private set
        {
            this.mTriggerPressedThisFrame = value;
        }
    }
    public bool TriggerReleasedThisFrame
    {
        get
        {
            return this.mTriggerReleasedThisFrame;
        }
        private set
        {
            this.mTriggerReleasedThisFrame = value;
        }
    }
    public Quaternion VRcontroller_rot
    {
        get
        {
            return this.mVRcontroller_rot;
        }
        private set
        {
            this.mVRcontroller_rot = value;
        }
    }
    public Vector3 VRcontroller_pos
    {
        get
        {
            return this.mVRcontroller_pos;
        }
        private set
        {
            this.mVRcontroller_pos = value;
        }
    }
    void Start()
    {
        // Reading materials gives this renderer its own material instances, so the colour change
        // affects only this object.
        gameObject.GetComponent<MeshRenderer>().materials[0].color = Color.white;

        // The line narrows from 0.003 units at the hand to 0.001 units at its far end.
        _stylusLine = this.gameObject.AddComponent<LineRenderer>();
        _stylusLine.startWidth = 0.003f;
        _stylusLine.endWidth = 0.001f;

        // These are removed in OnDestroy so the static events stop calling into a destroyed
        // object.
        SCInput.AnyKeyDownEvent += onClick;
        ActionInput.TouchEndEvent += TouchEnd;
        ActionInput.TouchBeginEvent += TouchBegin;
    }
    public void onClick()
    {
        // The integer Random.Range excludes its upper bound, so each channel runs from 0 to
        // 254/255.
        float r = Random.Range(0, 255) / 255f;
        float g = Random.Range(0, 255) / 255f;
        float b = Random.Range(0, 255) / 255f;
        gameObject.GetComponent<MeshRenderer>().materials[0].color = new Color(r, g, b);
    }

    void Update()
    {

        // While the hand model is hidden nothing updates, including the line's start point.
        if (!HandModel.activeSelf)
        {
            return;
        }

        // The start point follows the hand on every active frame, while the end point moves only
        // when OTHER goes down.
        _stylusLine.SetPosition(0, HandModel.transform.position);

        touchpos.text = "x:" + TouchPos.x + " y:" + TouchPos.y;


        if (Touch_angel >= 135)
        {
            if (Touch_angel <= 225)
            {

                dis.text = "TouchChu  " + Touch_angel;
            }
            else
            {
                dis.text = "TouchChu  " + Touch_angel;
            }
        }
        else
        {
            dis.text = "TouchChu  " + Touch_angel;
        }

        if (ActionInput.ActionKeys[ActionKeyCode.OTHER] == ActionKeyEvent.DOWN)
        {
            // VRcontroller_dir is only assigned further down, inside the touch block. The line end
            // therefore uses the direction from an earlier frame, and a zero vector puts both ends
            // at the hand.
            _stylusLine.SetPosition(1, VRcontroller_dir * 6 + HandModel.transform.position);
        }

    

        // The same counter is incremented by POWER below, so the trigger text shows the combined
        // count.
        if (ActionInput.ActionKeys[ActionKeyCode.TIGGER] == ActionKeyEvent.DOWN)
        {
            TIGGERNum++;
            keyInfo.text = "虚拟按下扳机键" + TIGGERNum;
        }


        if (ActionInput.ActionKeys[ActionKeyCode.POWER] == ActionKeyEvent.DOWN)
        {

            // Reads the rotation of handle 0 only at the moment POWER goes down, so the stored
            // value does not track later motion.
            VRcontroller_rot = ActionInput.getBluetoothHandleRotation(0);

            TIGGERNum++;
            keyInfo.text = "POWER扳机键" + TIGGERNum;



        }


        if (isAxisTouch == true)
        {
            // Subtracting 127.5 moves a raw reading of (127.5, 127.5) to the origin. For example,
            // (255, 127.5) becomes (127.5, 0), which gives an angle of 0.
            TouchPos = new Vector2(ActionInput.DeviceTouchPosition[0].x - 127.5f, ActionInput.DeviceTouchPosition[0].y - 127.5f);

            //求两个矢量夹角函数；
            Touch_angel = Angle(new Vector2(127.5f, 0), TouchPos);

            // The hand position is stored only on an OTHER release during a touch.
            if (ActionInput.ActionKeys[ActionKeyCode.OTHER] == ActionKeyEvent.UP)
            {
                VRcontroller_pos = HandModel.transform.position;
            }

            if (ActionInput.ActionKeys[ActionKeyCode.TIGGER] == ActionKeyEvent.DOWN)
            {
                keyInfo.text = "虚拟按下扳机键" + TIGGERNum;
            }
            // This captured forward direction is what the line end uses on later OTHER presses.
            if (ActionInput.ActionKeys[ActionKeyCode.OTHER] == ActionKeyEvent.DOWN)
            {
                VRcontroller_dir = HandModel.transform.forward;//按键


            }
        }

        if (ActionInput.ActionKeys[ActionKeyCode.TIGGER] == ActionKeyEvent.UP)
        {
            keyInfo.text = "虚拟释放扳机键" + TIGGERNum;


            // clickCount rises only for trigger releases while HasPointerHit is true.
            if (HasPointerHit)
            {
                clickCount++;
            }
        }
    }

    void OnDestroy()
    {
        ActionInput.TouchEndEvent -= TouchEnd;
        SCInput.AnyKeyDownEvent -= onClick;
        ActionInput.TouchBeginEvent -= TouchBegin;
    }
    private void TouchEnd(int _deviceId)
    {
        // Touches from any other device id are ignored and leave the flag unchanged.
        if (_deviceId == 0)
        {
            isAxisTouch = false;
            return;
        }
    }
    private void TouchBegin(int _deviceId)
    {
        if (_deviceId == 0)
        {
            isAxisTouch = true;
            return;

        }
    }
    /// <summary>
    /// Update reads activeSelf on this object before doing anything else, so it must be assigned.
    /// </summary>
    public GameObject HandModel;
    private LineRenderer _stylusLine;


    private int TIGGERNum = 0;


    //求夹角方法
    public float Angle(Vector2 a, Vector2 b)
    {
        float angle = 0;
        angle = Vector2.Angle(a, b);

        // The Vector2 arguments convert to Vector3 with z = 0, so only the z component of the
        // cross product can be non-zero.
        Vector3 c = Vector3.Cross(a, b);
        if (c.z > 0)
        {
            angle = 360 - angle;

            if (360 - angle == 0)
            {
                angle = 0;

            }
        }

        return angle;
    }
}
