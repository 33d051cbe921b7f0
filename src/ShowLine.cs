// The VR pointer: its shared state (static: the controller's pose and ray, what the hand and the
// ray touch, what is held, the trigger and touchpad state of this frame, and the keyboard), and as
// a component on a scene's pointer-line object, whether that line may point. No file of the
// scripts declares it; its members and their types are those its callers (some 170 scripts) use.
// The controller scripts (JD_VR_Ctr, Pico ...) write the state each frame; objects and menus read it.
using UnityEngine;
using UnityEngine.UI;

public class ShowLine : MonoBehaviour
{
    /// <summary>Whether this pointer line may point at things; scenes turn it off while nothing may be picked.</summary>
    public bool isCanPointLine = true;

    #region 控制器
    public static string VRcontroller_name = "VRcontroller";
    public static GameObject VRcontroller_obj;
    public static Vector3 VRcontroller_pos;
    public static Vector3 VRcontroller_Lastpos;
    public static Vector3 VRcontroller_dir;
    public static Quaternion VRcontroller_rot;
    public static GameObject VR_Head;
    public static GameObject RayOrigin;
    public static GameObject Obj_trigger;
    public static GameObject Obj_trackpad;
    public static int ProModel;
    public static int SoftState;
    public static bool DeBugging;
    #endregion

    #region 按键
    public static bool isTriggerPressed;
    public static bool TriggerPressedThisFrame;
    public static bool TriggerReleasedThisFrame;
    public static int TriggerByVR;
    public static bool isAxisPressed;
    public static bool isAxisTouch;
    public static bool AxisPressedThisFrame;
    public static bool AxisReleasedThisFrame;
    public static bool IsRocker;
    public static Vector2 TouchPos;
    public static float Touch_angel;
    public static float Touch_dif_angel;
    public static int TouchInt;
    public static int Sliding_Dir;
    #endregion

    #region 射线与手
    public static GameObject HitPos;
    public static Vector3 RayCastPoint;
    public static GameObject ShotObj;
    public static GameObject NormalTr;
    public static GameObject ObjInHandforRay;
    public static GameObject ObjInHandforTrigger;
    public static GameObject ObjInSelecting;
    public static bool IsTriggerEnter;
    public static float fTimeTriggleExit;
    public static int HandState;
    public static bool IsVRUI;
    public static Vector3 UIPoint;
    public static GameObject UIHitObj;
    #endregion

    #region 抓取
    public static GameObject UseObj;
    public static GameObject lastUseObj;
    public static GameObject HitParnet;
    public static int ChildIndex;
    public static bool UsedByRay;
    public static bool UsedByTrigger;
    public static bool IsResUse;
    public static Vector3 relativeVector3;
    public static Vector3 oldPositionUsedByMove;
    public static bool isFirstMove;
    public static Vector3 Move_Dir;
    public static float Move_Angle;
    public static int Move_State;
    #endregion

    #region 创建
    public static bool IsCreating;
    public static GameObject isCreatingObj;
    public static int QJXState;
    #endregion

    #region 移动
    public static int MoveState;
    public static bool Droping;
    public static Vector3 Drop_point;
    public static Vector3 PosOffset;
    #endregion

    #region 键盘
    public static InputField InstanceInputField;
    public static GameObject VRKeyBoard;
    public static Transform KeyBoardTra;
    #endregion

    /// <summary>
    /// The angle from a to b in degrees, counter-clockwise, from 0 up to 360: with a = (1, 0),
    /// b = (0, 1) gives 90 and b = (0, -1) gives 270 (the touchpad's up and down).
    /// </summary>
    public static float Angle(Vector2 a, Vector2 b)
    {
        float angle = Vector2.Angle(a, b);
        if (Vector3.Cross(a, b).z < 0)
        {
            angle = 360f - angle;
        }
        return angle;
    }

    /// <summary>
    /// The point where the line through linePoint along lineDir meets the plane through
    /// planePoint with the normal planeNormal (Math3D's intersection, in this argument order).
    /// </summary>
    public static Vector3 Plane_Line_Point(Vector3 planeNormal, Vector3 planePoint, Vector3 lineDir, Vector3 linePoint)
    {
        return Math3D.CrossPointOfLineAndPlane(linePoint, lineDir, planePoint, planeNormal);
    }

    /// <summary>
    /// The object that a hit collider belongs to: the top of its hierarchy.
    /// </summary>
    public static GameObject CheckParent(Transform obj)
    {
        return obj.root.gameObject;
    }

    /// <summary>
    /// Takes an object's whole hierarchy out of the pointer's ray while it is held (state 2), and
    /// puts it back (state 1) when another is taken or the selection is cleared.
    /// </summary>
    public static void CheckChild(GameObject obj, int state)
    {
        if (obj == null)
        {
            return;
        }
        Lab3D.SetChildLayer(obj, state == 2 ? "Ignore Raycast" : "Default");
    }

    /// <summary>
    /// Moves the object held on the ray along the ray: a push (Move_State 2) takes it further
    /// away, a pull (1) brings it nearer, by as far as the controller moved. Each move is used once.
    /// </summary>
    public static void CtrOBJ()
    {
        if (UseObj == null || Move_State == 0)
        {
            return;
        }
        float step = Move_Dir.magnitude;
        Vector3 dir = VRcontroller_dir.normalized;
        UseObj.transform.position += Move_State == 2 ? dir * step : -dir * step;
        Move_State = 0;
    }

    /// <summary>
    /// The hand touches an object: it becomes the one a trigger press takes.
    /// </summary>
    public static void HandEnterObj(Collider other)
    {
        ObjInHandforTrigger = CheckParent(other.transform);
        IsTriggerEnter = true;
    }

    /// <summary>
    /// The hand stays in an object: it stays the one a trigger press takes.
    /// </summary>
    public static void HandStayObj(Collider other)
    {
        if (ObjInHandforTrigger == null)
        {
            HandEnterObj(other);
        }
    }

    /// <summary>
    /// The hand leaves an object; the time is kept so the ray waits a moment before it takes
    /// what lies behind.
    /// </summary>
    public static void HandExitObj(Collider other)
    {
        if (ObjInHandforTrigger == CheckParent(other.transform))
        {
            ObjInHandforTrigger = null;
            IsTriggerEnter = false;
            fTimeTriggleExit = Time.time;
        }
    }

    /// <summary>
    /// A press on a world-space panel (the keyboard): the pointer is on UI at this point, so the
    /// press chooses no object behind it.
    /// </summary>
    public static void PassChose(GameObject obj, Vector3 point)
    {
        IsVRUI = true;
        UIPoint = point;
        UIHitObj = obj;
        ObjInSelecting = null;
    }
}
