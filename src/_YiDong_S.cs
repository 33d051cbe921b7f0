/*
 * Lets the user rotate obj by dragging one of three rotation rings. Start finds the rings and
 * their colliders under "Rotation_Colliders" in "Cut(Clone)". Every LateUpdate calls InLateUpdate.
 * On a mouse or trigger press it raycasts from the cursor, and hitting a ring collider highlights
 * that ring yellow and sets its drag flag. While a flag is set, each frame turns the cursor's
 * sweep around the object into degrees and rotates obj about the matching local axis. Release
 * restores the ring colours and clears the flag. LateUpdate also scales fScaleBiLi while the minus
 * or equals key is held.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Xml.Schema;
using Newtonsoft.Json.Linq;

public partial class _YiDong_S : MonoBehaviour
{
    public static GameObject RayHitObj;
    /// <summary>
    /// Camera-to-hit distance taken at press. It is the depth for every ScreenToWorldPoint call
    /// during the drag, so the cursor maps onto a sphere through the grabbed point.
    /// </summary>
    float fCameraZ;
    public Camera CameraMain;
    public GameObject xuanZhuan;
    public GameObject obj;
    GameObject x_Rotation;
    GameObject y_Rotation;
    GameObject z_Rotation;
    GameObject X_Collider;
    GameObject Y_Collider;
    GameObject Z_Collider;
    float Angle_X;
    float Angle_Y;
    float Angle_Z;
    float fScaleBiLi;
    float Ratio;
    float Cam_XYZDistance;
    bool lookFather;
    bool bolMouseZ;
    bool bolMouseX;
    bool bolMouseY;
    float RotaSpeed;
    int reverse;
    TCControler tmpTC;
    private Lab3D.TranslateControl SourceTC;
    /// <summary>
    /// Static, so the latest press ray and hit are readable from other classes.
    /// </summary>
    public static Ray ray;
    public static RaycastHit hitInfo;
    LayerMask mask;
    Color colX;
    Color colY;
    Color colZ;
    Color colXY;
    Color colXZ;
    Color colYZ;
    Quaternion oldQuaternion;
    void Start()
    {
        // Needs an active object named exactly "Cut(Clone)" when Start runs. Its direct child
        // "Rotation_Colliders" holds the rings, which are matched by name prefix.
        xuanZhuan = GameObject.Find("Cut(Clone)").transform.Find("Rotation_Colliders").gameObject;
        x_Rotation = Lab3D.GetChildGameObjectStartsWith(xuanZhuan, "X_Rotation");
        y_Rotation = Lab3D.GetChildGameObjectStartsWith(xuanZhuan, "Y_Rotation");
        z_Rotation = Lab3D.GetChildGameObjectStartsWith(xuanZhuan, "Z_Rotation");
        X_Collider = Lab3D.GetChildGameObjectStartsWith(xuanZhuan, "X_Collider");
        Y_Collider = Lab3D.GetChildGameObjectStartsWith(xuanZhuan, "Y_Collider");
        Z_Collider = Lab3D.GetChildGameObjectStartsWith(xuanZhuan, "Z_Collider");
    }
    void InLateUpdate()
    {
        // A press comes from the mouse or from ShowLine's trigger. In both cases the ray is built
        // from Input.mousePosition.
        if (Input.GetMouseButtonDown(0) || ShowLine.TriggerPressedThisFrame)
        {
            ray = UnityEngine.Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hitInfo))
            {
                RayHitObj = hitInfo.collider.gameObject;
                hitPosition = hitInfo.point;
                oldQuaternion = obj.transform.rotation;
                fCameraZ = Vector3.Distance(hitPosition, UnityEngine.Camera.main.transform.position);
                mouseOldPosition = UnityEngine.Camera.main.ScreenToWorldPoint(new Vector3(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y, fCameraZ));
                // Names are compared exactly here, though Start found the colliders by prefix. A
                // hit on any other object changes no flag but still moves RayHitObj and the press
                // state.
                if (RayHitObj.name == "X_Collider")
                {
                    x_Rotation.GetComponent<MeshRenderer>().material.color = UnityEngine.Color.yellow;
                    bolMouseX = true;
                    // Set on every ring grab. Nothing in this class clears it.
                    Lab3D.isMouseCtrlButton = true;
                }
                else if (RayHitObj.name == "Y_Collider")
                {
                    y_Rotation.GetComponent<MeshRenderer>().material.color = UnityEngine.Color.yellow;
                    bolMouseY = true;
                    Lab3D.isMouseCtrlButton = true;
                }
                else if (RayHitObj.name == "Z_Collider")
                {
                    z_Rotation.GetComponent<MeshRenderer>().material.color = UnityEngine.Color.yellow;
                    bolMouseZ = true;
                    Lab3D.isMouseCtrlButton = true;
                }
            }
        }

        // Colours are restored on release of either input, and the drag flags below are cleared
        // by release of either input as well.
        if (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame)
        {
            x_Rotation.GetComponent<MeshRenderer>().material.color = colX;
            y_Rotation.GetComponent<MeshRenderer>().material.color = colY;
            z_Rotation.GetComponent<MeshRenderer>().material.color = colZ;
        }

        // The else-if chain handles one axis per frame, checking X first. Each flag is cleared
        // only inside its own branch, after that frame's movement has been applied. So the release
        // frame still rotates by the last mouse delta.
        if (bolMouseX)
        {
            Vector3 mouseNewPosition = UnityEngine.Camera.main.ScreenToWorldPoint(new Vector3(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y, fCameraZ));
            // Angle between the object's local X and the camera's view direction. Below 75° or
            // above 105° the ring faces the camera enough to measure the sweep in camera space.
            // Between them it is nearly edge-on, and the screen-space branch runs.
            float angleAxis = Vector3.Angle(obj.transform.right, UnityEngine.Camera.main.transform.forward);
            if (angleAxis <= 75 || angleAxis >= 105)
            {
                // Both cursor points and the object centre go into camera space, so x and y are
                // offsets across the view from the centre. The change in their angles is how far
                // the cursor swept around the object. A 10° sweep turns obj 30° about X, because X
                // uses a factor of 3.
                Vector3 NowMouse = UnityEngine.Camera.main.transform.InverseTransformPoint(mouseNewPosition) - UnityEngine.Camera.main.transform.InverseTransformPoint(obj.transform.position);
                Vector3 OldMouse = UnityEngine.Camera.main.transform.InverseTransformPoint(mouseOldPosition) - UnityEngine.Camera.main.transform.InverseTransformPoint(obj.transform.position);
                float angleMouse = Math3D.XYToRad(NowMouse.x, NowMouse.y);
                float angleOldMouse = Math3D.XYToRad(OldMouse.x, OldMouse.y);
                float NewRotade = (angleMouse - angleOldMouse) * Mathf.Rad2Deg;
                // When the axis points away from the camera (105° or more), the rotation axis is
                // flipped. On-screen the ring then turns the same way as the cursor.
                if (angleAxis <= 75)
                {
                    obj.transform.Rotate(new Vector3(1, 0, 0).normalized, 3 * NewRotade, Space.Self);
                }
                else
                {
                    obj.transform.Rotate(new Vector3(-1, 0, 0).normalized, 3 * NewRotade, Space.Self);
                }
            }
            else
            {
                // In the edge-on case the pivot is the screen projection of the local point one
                // unit along -X, so it moves with the object's scale. Sweep angles are measured in
                // screen pixels around that pivot.
                Vector3 NowOBJ1 = UnityEngine.Camera.main.WorldToScreenPoint(obj.transform.TransformPoint(new Vector3(-1, 0, 0)));
                Vector3 NowMouse = UnityEngine.Camera.main.WorldToScreenPoint(mouseNewPosition);
                Vector3 OldMouse = UnityEngine.Camera.main.WorldToScreenPoint(mouseOldPosition);
                float angleMouse = Math3D.XYToRad(NowMouse.x - NowOBJ1.x, NowMouse.y - NowOBJ1.y);
                float angleOldMouse = Math3D.XYToRad(OldMouse.x - NowOBJ1.x, OldMouse.y - NowOBJ1.y);
                float NewRotade = (angleMouse - angleOldMouse) * Mathf.Rad2Deg;
                // A change of 180° or more in magnitude is dropped without rotating. The old
                // position below still advances, so the next frame measures from the new cursor
                // point.
                if (Mathf.Abs(NewRotade) < 180)
                {
                    obj.transform.Rotate(new Vector3(1, 0, 0).normalized, 3 * NewRotade, Space.Self);
                }
            }
            // Rotation is incremental: each frame applies only the sweep since the previous frame.
            mouseOldPosition = mouseNewPosition;
            if (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame)
            {
                bolMouseX = false;
            }
        }
        else if (bolMouseY)
        {
            // Same procedure as X, about local Y with a factor of 2. A 10° sweep gives 20°.
            Vector3 mouseNewPosition = UnityEngine.Camera.main.ScreenToWorldPoint(new Vector3(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y, fCameraZ));
            float angleAxis = Vector3.Angle(obj.transform.up, UnityEngine.Camera.main.transform.forward);
            if (angleAxis <= 75 || angleAxis >= 105)
            {
                Vector3 NowMouse = UnityEngine.Camera.main.transform.InverseTransformPoint(mouseNewPosition) - UnityEngine.Camera.main.transform.InverseTransformPoint(obj.transform.position);
                Vector3 OldMouse = UnityEngine.Camera.main.transform.InverseTransformPoint(mouseOldPosition) - UnityEngine.Camera.main.transform.InverseTransformPoint(obj.transform.position);
                float angleMouse = Math3D.XYToRad(NowMouse.x, NowMouse.y);
                float angleOldMouse = Math3D.XYToRad(OldMouse.x, OldMouse.y);
                float NewRotade = (angleMouse - angleOldMouse) * Mathf.Rad2Deg;
                if (angleAxis <= 75)
                {
                    obj.transform.Rotate(new Vector3(0, 1, 0).normalized, 2 * NewRotade, Space.Self);
                }
                else
                {
                    obj.transform.Rotate(new Vector3(0, -1, 0).normalized, 2 * NewRotade, Space.Self);
                }
            }
            else
            {
                // The edge-on pivot sits one unit along local -Y, while the rotation itself uses
                // +Y.
                Vector3 NowOBJ1 = UnityEngine.Camera.main.WorldToScreenPoint(obj.transform.TransformPoint(new Vector3(0, -1, 0)));
                Vector3 NowMouse = UnityEngine.Camera.main.WorldToScreenPoint(mouseNewPosition);
                Vector3 OldMouse = UnityEngine.Camera.main.WorldToScreenPoint(mouseOldPosition);
                float angleMouse = Math3D.XYToRad(NowMouse.x - NowOBJ1.x, NowMouse.y - NowOBJ1.y);
                float angleOldMouse = Math3D.XYToRad(OldMouse.x - NowOBJ1.x, OldMouse.y - NowOBJ1.y);
                float NewRotade = (angleMouse - angleOldMouse) * Mathf.Rad2Deg;
                if (Mathf.Abs(NewRotade) < 180)
                {
                    obj.transform.Rotate(new Vector3(0, 1, 0).normalized, 2 * NewRotade, Space.Self);
                }
            }
            mouseOldPosition = mouseNewPosition;
            if (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame)
            {
                bolMouseY = false;
            }
        }
        else if (bolMouseZ)
        {
            // Same procedure about local Z, using the angle between the object's forward and the
            // camera's forward, with a factor of 2.
            Vector3 mouseNewPosition = UnityEngine.Camera.main.ScreenToWorldPoint(new Vector3(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y, fCameraZ));
            float angleAxis = Vector3.Angle(obj.transform.forward, UnityEngine.Camera.main.transform.forward);
            if (angleAxis <= 75 || angleAxis >= 105)
            {
                Vector3 NowMouse = UnityEngine.Camera.main.transform.InverseTransformPoint(mouseNewPosition) - UnityEngine.Camera.main.transform.InverseTransformPoint(obj.transform.position);
                Vector3 OldMouse = UnityEngine.Camera.main.transform.InverseTransformPoint(mouseOldPosition) - UnityEngine.Camera.main.transform.InverseTransformPoint(obj.transform.position);
                float angleMouse = Math3D.XYToRad(NowMouse.x, NowMouse.y);
                float angleOldMouse = Math3D.XYToRad(OldMouse.x, OldMouse.y);
                float NewRotade = (angleMouse - angleOldMouse) * Mathf.Rad2Deg;
                if (angleAxis <= 75)
                {
                    obj.transform.Rotate(new Vector3(0, 0, 1).normalized, 2 * NewRotade, Space.Self);
                }
                else
                {
                    obj.transform.Rotate(new Vector3(0, 0, -1).normalized, 2 * NewRotade, Space.Self);
                }
            }
            else
            {
                // The edge-on pivot sits one unit along local -Z. Positive sweeps rotate about +Z.
                Vector3 NowOBJ1 = UnityEngine.Camera.main.WorldToScreenPoint(obj.transform.TransformPoint(new Vector3(0, 0, -1)));
                Vector3 NowMouse = UnityEngine.Camera.main.WorldToScreenPoint(mouseNewPosition);
                Vector3 OldMouse = UnityEngine.Camera.main.WorldToScreenPoint(mouseOldPosition);
                float angleMouse = Math3D.XYToRad(NowMouse.x - NowOBJ1.x, NowMouse.y - NowOBJ1.y);
                float angleOldMouse = Math3D.XYToRad(OldMouse.x - NowOBJ1.x, OldMouse.y - NowOBJ1.y);
                float NewRotade = (angleMouse - angleOldMouse) * Mathf.Rad2Deg;
                if (Mathf.Abs(NewRotade) < 180)
                {
                    obj.transform.Rotate(new Vector3(0, 0, 1).normalized, 2 * NewRotade, Space.Self);
                }
            }
            mouseOldPosition = mouseNewPosition;
            if (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame)
            {
                bolMouseZ = false;
            }
        }
    }
    /// <summary>
    /// Runs after every Update in the frame, so the drag is applied after other scripts have moved
    /// the camera or object.
    /// </summary>
    void LateUpdate()
    {
        InLateUpdate();
        // The key scaling below runs only when obj is assigned. InLateUpdate above has already run
        // by then.
        if (obj == null)
            return;
        if (Input.GetKey(KeyCode.Minus))
        {
            // This is a per-frame factor, so the rate depends on frame rate. Holding the key for
            // 100 frames gives 0.99^100 ≈ 0.366, and equals gives 1.01^100 ≈ 2.70. If both keys
            // are held, minus wins.
            fScaleBiLi *= 0.99f;
        }
        else if (Input.GetKey(KeyCode.Equals))
        {
            fScaleBiLi *= 1.01f;
        }
    }
    /// <summary>
    /// Signed angle from a to b in degrees. Vector2.Angle gives 0 to 180, and the z of the cross
    /// product sets the sign. For a=(1,0), b=(0,1) the cross z is 1, giving +90. Swapping them
    /// gives z=-1, so -90. Parallel or zero vectors give z=0 and fall through to the negation, so
    /// opposite vectors return -180.
    /// </summary>
    private float Angle(Vector2 a, Vector2 b)
    {
        float angle;
        angle = Vector2.Angle(a, b);
        Vector3 normal = Vector3.Cross((Vector3)a, (Vector3)b);
        if (normal.z > 0)
        {
            return angle;
        }
        return -angle;
    }
}
