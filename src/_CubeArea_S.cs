/*
 * Keeps an editable box area: a body child whose localScale is the box size, and twelve corner
 * handles, two per face, placed on diagonally opposite corners of each face and pushed out along
 * that face's normal. Awake binds all children by name, and Start sizes the handles, then hides
 * and parks them. Each Update shows and re-sizes the handles only while this object or a handle is
 * on the IgnoreRaycast layer and the linked LabObject is visible and mouse-operable.
 * Set_Corner_XY_Size scales each handle with camera distance or orthographic size, capped by the
 * body. The CornerAdjust methods turn a moved handle's local position into a new body size and
 * object position, keeping the opposite edges in place, then re-place every handle; IsInArea tests
 * a world point against the box.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// All size and position math treats gmeBody.transform.localScale as the full box size in this
/// object's local axes, centred on this object's origin; IsInArea reads it, Set_Corner_XY_Size
/// places handles from it, and the CornerAdjust methods write it.
/// </summary>
public class _CubeArea_S : MonoBehaviour
{
    /// <summary>
    /// Stays null until the first Update looks it up; Update then reads its isVisible and
    /// isMouseOperateEnable flags every frame to decide whether the handles are shown.
    /// </summary>
    private LabObject labObj = null;

    //Area的Body
    public GameObject gmeBody;

    //Area的四個邊(共12個邊) (Z軸在後面，X軸朝右，Y軸朝上)
    public GameObject gme_Corner_LBB_XY;
    public GameObject gme_Corner_RTB_XY;

    /// <summary>
    /// This pair sits on the positive X face, at (-y, -z) and (+y, +z), pushed fPanel further along
    /// positive X.
    /// </summary>
    public GameObject gme_Corner_RBB_YZ;
    public GameObject gme_Corner_RTF_YZ;

    /// <summary>
    /// This pair sits on the positive Y face, at (-x, -z) and (+x, +z), pushed fPanel further along
    /// positive Y.
    /// </summary>
    public GameObject gme_Corner_LTB_XZ;
    public GameObject gme_Corner_RTF_XZ;

    /// <summary>
    /// Mirror of the XY pair on the positive Z face: the LBB handle goes to (+x, -y) and the RTB
    /// handle to (-x, +y), pushed fPanel along positive Z, so the X signs are swapped compared with
    /// the front pair.
    /// </summary>
    public GameObject gme_Corner_LBB_XY_OtherSide;
    public GameObject gme_Corner_RTB_XY_OtherSide;

    /// <summary>
    /// Mirror of the YZ pair on the negative X face: RBB goes to (+y, -z) and RTF to (-y, +z),
    /// pushed fPanel along negative X.
    /// </summary>
    public GameObject gme_Corner_RBB_YZ_OtherSide;
    public GameObject gme_Corner_RTF_YZ_OtherSide;

    /// <summary>
    /// Mirror of the XZ pair on the negative Y face: LTB goes to (-x, +z) and RTF to (+x, -z),
    /// pushed fPanel along negative Y.
    /// </summary>
    public GameObject gme_Corner_LTB_XZ_OtherSide;
    public GameObject gme_Corner_RTF_XZ_OtherSide;

    //要控制邊角大小的（最小範圍）
    public float fMin_Scale_X;
    public float fMin_Scale_Y;
    public float fMin_Scale_Z;
    /// <summary>
    /// Gap in this object's local units between a face and the handles placed on it; it is added
    /// only along the face normal, never to the two in-plane coordinates, and the CornerAdjust
    /// methods ignore that normal coordinate.
    /// </summary>
    public float fPanel;

    //第一次update時，要取得LabObject
    private bool isFirstUpdate = true;

    /// <summary>
    /// Overwrites every public handle field with the child found under this object by the exact
    /// name given, so a renamed child in the hierarchy needs the matching string changed here.
    /// </summary>
    public virtual void Awake()
    {
        gmeBody = Lab3D.GetChildGameObjectByName(gameObject, "CornerMid");

        gme_Corner_LBB_XY = Lab3D.GetChildGameObjectByName(gameObject, "Corner_LBB_XY");
        gme_Corner_RTB_XY = Lab3D.GetChildGameObjectByName(gameObject, "Corner_RTB_XY");
        gme_Corner_RBB_YZ = Lab3D.GetChildGameObjectByName(gameObject, "Corner_RBB_YZ");
        gme_Corner_RTF_YZ = Lab3D.GetChildGameObjectByName(gameObject, "Corner_RTF_YZ");
        gme_Corner_LTB_XZ = Lab3D.GetChildGameObjectByName(gameObject, "Corner_LTB_XZ");
        gme_Corner_RTF_XZ = Lab3D.GetChildGameObjectByName(gameObject, "Corner_RTF_XZ");

        gme_Corner_LBB_XY_OtherSide = Lab3D.GetChildGameObjectByName(gameObject, "Corner_LBB_XY_OtherSide");
        gme_Corner_RTB_XY_OtherSide = Lab3D.GetChildGameObjectByName(gameObject, "Corner_RTB_XY_OtherSide");
        gme_Corner_RBB_YZ_OtherSide = Lab3D.GetChildGameObjectByName(gameObject, "Corner_RBB_YZ_OtherSide");
        gme_Corner_RTF_YZ_OtherSide = Lab3D.GetChildGameObjectByName(gameObject, "Corner_RTF_YZ_OtherSide");
        gme_Corner_LTB_XZ_OtherSide = Lab3D.GetChildGameObjectByName(gameObject, "Corner_LTB_XZ_OtherSide");
        gme_Corner_RTF_XZ_OtherSide = Lab3D.GetChildGameObjectByName(gameObject, "Corner_RTF_XZ_OtherSide");
    }

    /// <summary>
    /// Runs Set_Corner_XY_Size first so each handle gets a scale computed at its real corner, then
    /// deactivates all twelve and moves them to a far-off world position; their corner positions
    /// come back only when Set_Corner_XY_Size next runs.
    /// </summary>
    public virtual void Start()
    {
        Set_Corner_XY_Size();

        // Handles start inactive; within this class only Update activates them.
        gme_Corner_LBB_XY.SetActive(false);
        gme_Corner_RTB_XY.SetActive(false);
        gme_Corner_RBB_YZ.SetActive(false);
        gme_Corner_RTF_YZ.SetActive(false);
        gme_Corner_LTB_XZ.SetActive(false);
        gme_Corner_RTF_XZ.SetActive(false);

        gme_Corner_LBB_XY_OtherSide.SetActive(false);
        gme_Corner_RTB_XY_OtherSide.SetActive(false);
        gme_Corner_RBB_YZ_OtherSide.SetActive(false);
        gme_Corner_RTF_YZ_OtherSide.SetActive(false);
        gme_Corner_LTB_XZ_OtherSide.SetActive(false);
        gme_Corner_RTF_XZ_OtherSide.SetActive(false);

        // A world position of 1e8 on each axis overrides the local positions just set, keeping the
        // hidden handles far from the box until they are re-placed.
        gme_Corner_LBB_XY.transform.position = new Vector3(1e8f, 1e8f, 1e8f);
        gme_Corner_RTB_XY.transform.position = new Vector3(1e8f, 1e8f, 1e8f);
        gme_Corner_RBB_YZ.transform.position = new Vector3(1e8f, 1e8f, 1e8f);
        gme_Corner_RTF_YZ.transform.position = new Vector3(1e8f, 1e8f, 1e8f);
        gme_Corner_LTB_XZ.transform.position = new Vector3(1e8f, 1e8f, 1e8f);
        gme_Corner_RTF_XZ.transform.position = new Vector3(1e8f, 1e8f, 1e8f);

        gme_Corner_LBB_XY_OtherSide.transform.position = new Vector3(1e8f, 1e8f, 1e8f);
        gme_Corner_RTB_XY_OtherSide.transform.position = new Vector3(1e8f, 1e8f, 1e8f);
        gme_Corner_RBB_YZ_OtherSide.transform.position = new Vector3(1e8f, 1e8f, 1e8f);
        gme_Corner_RTF_YZ_OtherSide.transform.position = new Vector3(1e8f, 1e8f, 1e8f);
        gme_Corner_LTB_XZ_OtherSide.transform.position = new Vector3(1e8f, 1e8f, 1e8f);
        gme_Corner_RTF_XZ_OtherSide.transform.position = new Vector3(1e8f, 1e8f, 1e8f);
    }

    /// <summary>
    /// Decides each frame whether the handles are shown: all twelve are either active and re-sized,
    /// or inactive, never a mix.
    /// </summary>
    public virtual void Update()
    {
        if (isFirstUpdate == true)
        {
            isFirstUpdate = false;
            // The lookup runs once; if it returns nothing, labObj stays null and is not looked up
            // again.
            labObj = Lab3D.FindLabObjectByGameObject(this.gameObject);
        }

        // The test passes if this object or any single handle is on IgnoreRaycast; the layer name
        // is resolved again for each comparison, and nothing in this class changes any of these
        // layers.
        if (base.gameObject.layer == LayerMask.NameToLayer("IgnoreRaycast")
            || gme_Corner_LBB_XY.layer == LayerMask.NameToLayer("IgnoreRaycast")
            || gme_Corner_RTB_XY.layer == LayerMask.NameToLayer("IgnoreRaycast")
            || gme_Corner_RBB_YZ.layer == LayerMask.NameToLayer("IgnoreRaycast")
            || gme_Corner_RTF_YZ.layer == LayerMask.NameToLayer("IgnoreRaycast")
            || gme_Corner_LTB_XZ.layer == LayerMask.NameToLayer("IgnoreRaycast")
            || gme_Corner_RTF_XZ.layer == LayerMask.NameToLayer("IgnoreRaycast")
            || gme_Corner_LBB_XY_OtherSide.layer == LayerMask.NameToLayer("IgnoreRaycast")
            || gme_Corner_RTB_XY_OtherSide.layer == LayerMask.NameToLayer("IgnoreRaycast")
            || gme_Corner_RBB_YZ_OtherSide.layer == LayerMask.NameToLayer("IgnoreRaycast")
            || gme_Corner_RTF_YZ_OtherSide.layer == LayerMask.NameToLayer("IgnoreRaycast")
            || gme_Corner_LTB_XZ_OtherSide.layer == LayerMask.NameToLayer("IgnoreRaycast")
            || gme_Corner_RTF_XZ_OtherSide.layer == LayerMask.NameToLayer("IgnoreRaycast"))
        {
            // Both LabObject flags must be true; otherwise control falls through to the hide block
            // below even though the layer test passed.
            if (labObj.isVisible == true && labObj.isMouseOperateEnable == true)
            {
                gme_Corner_LBB_XY.SetActive(true);
                gme_Corner_RTB_XY.SetActive(true);
                gme_Corner_RBB_YZ.SetActive(true);
                gme_Corner_RTF_YZ.SetActive(true);
                gme_Corner_LTB_XZ.SetActive(true);
                gme_Corner_RTF_XZ.SetActive(true);

                //********Other Side********

                gme_Corner_LBB_XY_OtherSide.SetActive(true);
                gme_Corner_RTB_XY_OtherSide.SetActive(true);
                gme_Corner_RBB_YZ_OtherSide.SetActive(true);
                gme_Corner_RTF_YZ_OtherSide.SetActive(true);
                gme_Corner_LTB_XZ_OtherSide.SetActive(true);
                gme_Corner_RTF_XZ_OtherSide.SetActive(true);

                // Re-placing every frame makes the handles follow body size changes and keep their
                // camera-based scale as the camera or object moves; the return skips the hide
                // block.
                Set_Corner_XY_Size();
                return;
            }
        }

        // Reached when the layer test or either LabObject flag fails; SetActive(false) on an
        // already inactive handle changes nothing, so repeating this every frame has no further
        // effect.
        gme_Corner_LBB_XY.SetActive(false);
        gme_Corner_RTB_XY.SetActive(false);
        gme_Corner_RBB_YZ.SetActive(false);
        gme_Corner_RTF_YZ.SetActive(false);
        gme_Corner_LTB_XZ.SetActive(false);
        gme_Corner_RTF_XZ.SetActive(false);
        gme_Corner_LBB_XY_OtherSide.SetActive(false);
        gme_Corner_RTB_XY_OtherSide.SetActive(false);
        gme_Corner_RBB_YZ_OtherSide.SetActive(false);
        gme_Corner_RTF_YZ_OtherSide.SetActive(false);
        gme_Corner_LTB_XZ_OtherSide.SetActive(false);
        gme_Corner_RTF_XZ_OtherSide.SetActive(false);
    }

    /// <summary>
    /// Tests whether a world point lies inside the box, faces included: the point is brought into
    /// this object's local space, where the box is centred on the origin with half-extents of half
    /// the body's localScale. With a body scale of (2, 4, 6), a local point (1, -2, 2.9) is inside,
    /// while (1.01, 0, 0) is outside.
    /// </summary>
    public bool IsInArea(float x, float y, float z)
    {
        Vector3 world_xyz = new Vector3(x, y, z);
        // InverseTransformPoint undoes this object's position, rotation and scale, so the test
        // follows the area when it is moved, turned or stretched.
        Vector3 local_xyz = base.transform.InverseTransformPoint(world_xyz);
        Vector3 localScale;

        // The three axis checks are nested, so the first axis whose absolute coordinate exceeds
        // its half-extent ends the test with false; equality counts as inside.
        if (Mathf.Abs(local_xyz.x) <= (localScale = gmeBody.transform.localScale).x * 0.5f)
        {
            if (Mathf.Abs(local_xyz.y) <= (localScale = gmeBody.transform.localScale).y * 0.5f)
            {
                if (Mathf.Abs(local_xyz.z) <= (localScale = gmeBody.transform.localScale).z * 0.5f)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Same inclusive box test as IsInArea, taking the world point as one Vector3 instead of three
    /// floats.
    /// </summary>
    public bool IsInArea_Vector3(Vector3 worldPosition)
    {
        Vector3 local_xyz = base.transform.InverseTransformPoint(worldPosition);
        Vector3 localScale;

        if (Mathf.Abs(local_xyz.x) <= (localScale = gmeBody.transform.localScale).x * 0.5f)
        {
            if (Mathf.Abs(local_xyz.y) <= (localScale = gmeBody.transform.localScale).y * 0.5f)
            {
                if (Mathf.Abs(local_xyz.z) <= (localScale = gmeBody.transform.localScale).z * 0.5f)
                {
                    return true;
                }
            }
        }

        return false;
    }

    //解決角落縮放的問題
    private void Set_Corner_XY_Size()
    {

        // Places and sizes all twelve handles from the current body size, camera and this object's
        // scale; each block sets a handle's local position first, because the camera distance is
        // then measured from that handle's resulting world position.
        float f_Dis_to_cam;
        float f_Corner_Sc_X, f_Corner_Sc_Y, f_Corner_Sc_Z;

        //LBB_XY
        gme_Corner_LBB_XY.transform.localPosition = new Vector3(-gmeBody.transform.localScale.x / 2f, -gmeBody.transform.localScale.y / 2f, -gmeBody.transform.localScale.z / 2f - fPanel);
        // Distance from this handle rather than from the box centre, so in perspective view a
        // nearer handle gets a smaller scale than a farther one.
        f_Dis_to_cam = Vector3.Distance(gme_Corner_LBB_XY.transform.position, Camera.main.transform.position);

        // In orthographic view the size ignores distance and equals orthographicSize times
        // Lab3D.f_Corner_BiLi times 1.6; with an orthographicSize of 5 and a factor of 0.02 that
        // is 0.16 before dividing by this object's scale.
        if (Camera.main.orthographic == true)
        {
            f_Corner_Sc_X = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_X = f_Corner_Sc_X / gameObject.transform.localScale.x;
            f_Corner_Sc_Y = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_Y = f_Corner_Sc_Y / gameObject.transform.localScale.y;
            f_Corner_Sc_Z = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_Z = f_Corner_Sc_Z / gameObject.transform.localScale.z;
        }
        else
        {
            // In perspective view the size grows linearly with distance, which keeps the handle's
            // on-screen size about constant; dividing by this object's localScale on each axis
            // takes that scale back out. With a factor of 0.02, a distance of 10 and an object x
            // scale of 0.5, x becomes 0.2 / 0.5 = 0.4.
            f_Corner_Sc_X = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_X = f_Corner_Sc_X / gameObject.transform.localScale.x;
            f_Corner_Sc_Y = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_Y = f_Corner_Sc_Y / gameObject.transform.localScale.y;
            f_Corner_Sc_Z = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_Z = f_Corner_Sc_Z / gameObject.transform.localScale.z;
        }
        // Only the two axes lying in this face are capped at the body's size, so a handle never
        // outgrows the face it marks; continuing the example, a body x of 0.3 caps 0.4 to 0.3. The
        // Z value, along the face normal, is left uncapped.
        if (f_Corner_Sc_X > gmeBody.transform.localScale.x)
        {
            f_Corner_Sc_X = gmeBody.transform.localScale.x;
        }
        if (f_Corner_Sc_Y > gmeBody.transform.localScale.y)
        {
            f_Corner_Sc_Y = gmeBody.transform.localScale.y;
        }
        // XY handles take the three values in plain X, Y, Z order.
        gme_Corner_LBB_XY.transform.localScale = new Vector3(f_Corner_Sc_X, f_Corner_Sc_Y, f_Corner_Sc_Z);

        //RTB_XY
        gme_Corner_RTB_XY.transform.localPosition = new Vector3(gmeBody.transform.localScale.x / 2f, gmeBody.transform.localScale.y / 2f, -gmeBody.transform.localScale.z / 2f - fPanel);
        // Same steps for the diagonal corner of the negative Z face, at positive X and Y.
        f_Dis_to_cam = Vector3.Distance(gme_Corner_RTB_XY.transform.position, Camera.main.transform.position);

        if (Camera.main.orthographic == true)
        {
            f_Corner_Sc_X = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_X = f_Corner_Sc_X / gameObject.transform.localScale.x;
            f_Corner_Sc_Y = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_Y = f_Corner_Sc_Y / gameObject.transform.localScale.y;
            f_Corner_Sc_Z = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_Z = f_Corner_Sc_Z / gameObject.transform.localScale.z;
        }
        else
        {
            f_Corner_Sc_X = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_X = f_Corner_Sc_X / gameObject.transform.localScale.x;
            f_Corner_Sc_Y = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_Y = f_Corner_Sc_Y / gameObject.transform.localScale.y;
            f_Corner_Sc_Z = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_Z = f_Corner_Sc_Z / gameObject.transform.localScale.z;
        }
        if (f_Corner_Sc_X > gmeBody.transform.localScale.x)
        {
            f_Corner_Sc_X = gmeBody.transform.localScale.x;
        }
        if (f_Corner_Sc_Y > gmeBody.transform.localScale.y)
        {
            f_Corner_Sc_Y = gmeBody.transform.localScale.y;
        }
        gme_Corner_RTB_XY.transform.localScale = new Vector3(f_Corner_Sc_X, f_Corner_Sc_Y, f_Corner_Sc_Z);

        //LBB_XY_OtherSide
        gme_Corner_LBB_XY_OtherSide.transform.localPosition = new Vector3(gmeBody.transform.localScale.x / 2f, -gmeBody.transform.localScale.y / 2f, gmeBody.transform.localScale.z / 2f + fPanel);
        // The positive Z pair repeats the front-pair steps with the Z offset added instead of
        // subtracted and the X signs of the two handles swapped.
        f_Dis_to_cam = Vector3.Distance(gme_Corner_LBB_XY_OtherSide.transform.position, Camera.main.transform.position);

        if (Camera.main.orthographic == true)
        {
            f_Corner_Sc_X = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_X = f_Corner_Sc_X / gameObject.transform.localScale.x;
            f_Corner_Sc_Y = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_Y = f_Corner_Sc_Y / gameObject.transform.localScale.y;
            f_Corner_Sc_Z = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_Z = f_Corner_Sc_Z / gameObject.transform.localScale.z;
        }
        else
        {
            f_Corner_Sc_X = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_X = f_Corner_Sc_X / gameObject.transform.localScale.x;
            f_Corner_Sc_Y = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_Y = f_Corner_Sc_Y / gameObject.transform.localScale.y;
            f_Corner_Sc_Z = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_Z = f_Corner_Sc_Z / gameObject.transform.localScale.z;
        }
        if (f_Corner_Sc_X > gmeBody.transform.localScale.x)
        {
            f_Corner_Sc_X = gmeBody.transform.localScale.x;
        }
        if (f_Corner_Sc_Y > gmeBody.transform.localScale.y)
        {
            f_Corner_Sc_Y = gmeBody.transform.localScale.y;
        }
        gme_Corner_LBB_XY_OtherSide.transform.localScale = new Vector3(f_Corner_Sc_X, f_Corner_Sc_Y, f_Corner_Sc_Z);

        //RTB_XY_OtherSide
        gme_Corner_RTB_XY_OtherSide.transform.localPosition = new Vector3(-gmeBody.transform.localScale.x / 2f, gmeBody.transform.localScale.y / 2f, gmeBody.transform.localScale.z / 2f + fPanel);
        f_Dis_to_cam = Vector3.Distance(gme_Corner_RTB_XY_OtherSide.transform.position, Camera.main.transform.position);

        if (Camera.main.orthographic == true)
        {
            f_Corner_Sc_X = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_X = f_Corner_Sc_X / gameObject.transform.localScale.x;
            f_Corner_Sc_Y = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_Y = f_Corner_Sc_Y / gameObject.transform.localScale.y;
            f_Corner_Sc_Z = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_Z = f_Corner_Sc_Z / gameObject.transform.localScale.z;
        }
        else
        {
            f_Corner_Sc_X = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_X = f_Corner_Sc_X / gameObject.transform.localScale.x;
            f_Corner_Sc_Y = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_Y = f_Corner_Sc_Y / gameObject.transform.localScale.y;
            f_Corner_Sc_Z = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_Z = f_Corner_Sc_Z / gameObject.transform.localScale.z;
        }
        if (f_Corner_Sc_X > gmeBody.transform.localScale.x)
        {
            f_Corner_Sc_X = gmeBody.transform.localScale.x;
        }
        if (f_Corner_Sc_Y > gmeBody.transform.localScale.y)
        {
            f_Corner_Sc_Y = gmeBody.transform.localScale.y;
        }
        gme_Corner_RTB_XY_OtherSide.transform.localScale = new Vector3(f_Corner_Sc_X, f_Corner_Sc_Y, f_Corner_Sc_Z);

        //RBB_YZ
        gme_Corner_RBB_YZ.transform.localPosition = new Vector3(gmeBody.transform.localScale.x / 2f + fPanel, -gmeBody.transform.localScale.y / 2f, -gmeBody.transform.localScale.z / 2f);
        // YZ handles on the positive X face use the same size computation, with fPanel added to X.
        f_Dis_to_cam = Vector3.Distance(gme_Corner_RBB_YZ.transform.position, Camera.main.transform.position);

        if (Camera.main.orthographic == true)
        {
            f_Corner_Sc_X = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_X = f_Corner_Sc_X / gameObject.transform.localScale.x;
            f_Corner_Sc_Y = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_Y = f_Corner_Sc_Y / gameObject.transform.localScale.y;
            f_Corner_Sc_Z = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_Z = f_Corner_Sc_Z / gameObject.transform.localScale.z;
        }
        else
        {
            f_Corner_Sc_X = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_X = f_Corner_Sc_X / gameObject.transform.localScale.x;
            f_Corner_Sc_Y = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_Y = f_Corner_Sc_Y / gameObject.transform.localScale.y;
            f_Corner_Sc_Z = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_Z = f_Corner_Sc_Z / gameObject.transform.localScale.z;
        }
        // For faces in the YZ plane the Y and Z values are capped by the body instead of X and Y.
        if (f_Corner_Sc_Y > gmeBody.transform.localScale.y)
        {
            f_Corner_Sc_Y = gmeBody.transform.localScale.y;
        }
        if (f_Corner_Sc_Z > gmeBody.transform.localScale.z)
        {
            f_Corner_Sc_Z = gmeBody.transform.localScale.z;
        }
        // Components are stored as (Z, Y, X), so the handle's local x carries the capped Z value
        // and its local z the uncapped X value; every YZ handle uses this order.
        gme_Corner_RBB_YZ.transform.localScale = new Vector3(f_Corner_Sc_Z, f_Corner_Sc_Y, f_Corner_Sc_X);

        //RTF_YZ
        gme_Corner_RTF_YZ.transform.localPosition = new Vector3(gmeBody.transform.localScale.x / 2f + fPanel, gmeBody.transform.localScale.y / 2f, gmeBody.transform.localScale.z / 2f);
        f_Dis_to_cam = Vector3.Distance(gme_Corner_RTF_YZ.transform.position, Camera.main.transform.position);

        if (Camera.main.orthographic == true)
        {
            f_Corner_Sc_X = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_X = f_Corner_Sc_X / gameObject.transform.localScale.x;
            f_Corner_Sc_Y = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_Y = f_Corner_Sc_Y / gameObject.transform.localScale.y;
            f_Corner_Sc_Z = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_Z = f_Corner_Sc_Z / gameObject.transform.localScale.z;
        }
        else
        {
            f_Corner_Sc_X = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_X = f_Corner_Sc_X / gameObject.transform.localScale.x;
            f_Corner_Sc_Y = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_Y = f_Corner_Sc_Y / gameObject.transform.localScale.y;
            f_Corner_Sc_Z = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_Z = f_Corner_Sc_Z / gameObject.transform.localScale.z;
        }
        if (f_Corner_Sc_Y > gmeBody.transform.localScale.y)
        {
            f_Corner_Sc_Y = gmeBody.transform.localScale.y;
        }
        if (f_Corner_Sc_Z > gmeBody.transform.localScale.z)
        {
            f_Corner_Sc_Z = gmeBody.transform.localScale.z;
        }
        gme_Corner_RTF_YZ.transform.localScale = new Vector3(f_Corner_Sc_Z, f_Corner_Sc_Y, f_Corner_Sc_X);

        //RBB_YZ_OtherSide
        gme_Corner_RBB_YZ_OtherSide.transform.localPosition = new Vector3(-gmeBody.transform.localScale.x / 2f - fPanel, gmeBody.transform.localScale.y / 2f, -gmeBody.transform.localScale.z / 2f);
        // The negative X pair, with fPanel subtracted from X and the Y signs of its two handles
        // swapped relative to the positive X pair.
        f_Dis_to_cam = Vector3.Distance(gme_Corner_RBB_YZ_OtherSide.transform.position, Camera.main.transform.position);

        if (Camera.main.orthographic == true)
        {
            f_Corner_Sc_X = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_X = f_Corner_Sc_X / gameObject.transform.localScale.x;
            f_Corner_Sc_Y = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_Y = f_Corner_Sc_Y / gameObject.transform.localScale.y;
            f_Corner_Sc_Z = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_Z = f_Corner_Sc_Z / gameObject.transform.localScale.z;
        }
        else
        {
            f_Corner_Sc_X = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_X = f_Corner_Sc_X / gameObject.transform.localScale.x;
            f_Corner_Sc_Y = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_Y = f_Corner_Sc_Y / gameObject.transform.localScale.y;
            f_Corner_Sc_Z = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_Z = f_Corner_Sc_Z / gameObject.transform.localScale.z;
        }
        if (f_Corner_Sc_Y > gmeBody.transform.localScale.y)
        {
            f_Corner_Sc_Y = gmeBody.transform.localScale.y;
        }
        if (f_Corner_Sc_Z > gmeBody.transform.localScale.z)
        {
            f_Corner_Sc_Z = gmeBody.transform.localScale.z;
        }
        gme_Corner_RBB_YZ_OtherSide.transform.localScale = new Vector3(f_Corner_Sc_Z, f_Corner_Sc_Y, f_Corner_Sc_X);

        //RTF_YZ_OtherSide
        gme_Corner_RTF_YZ_OtherSide.transform.localPosition = new Vector3(-gmeBody.transform.localScale.x / 2f - fPanel, -gmeBody.transform.localScale.y / 2f, gmeBody.transform.localScale.z / 2f);
        f_Dis_to_cam = Vector3.Distance(gme_Corner_RTF_YZ_OtherSide.transform.position, Camera.main.transform.position);

        if (Camera.main.orthographic == true)
        {
            f_Corner_Sc_X = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_X = f_Corner_Sc_X / gameObject.transform.localScale.x;
            f_Corner_Sc_Y = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_Y = f_Corner_Sc_Y / gameObject.transform.localScale.y;
            f_Corner_Sc_Z = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_Z = f_Corner_Sc_Z / gameObject.transform.localScale.z;
        }
        else
        {
            f_Corner_Sc_X = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_X = f_Corner_Sc_X / gameObject.transform.localScale.x;
            f_Corner_Sc_Y = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_Y = f_Corner_Sc_Y / gameObject.transform.localScale.y;
            f_Corner_Sc_Z = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_Z = f_Corner_Sc_Z / gameObject.transform.localScale.z;
        }
        if (f_Corner_Sc_Y > gmeBody.transform.localScale.y)
        {
            f_Corner_Sc_Y = gmeBody.transform.localScale.y;
        }
        if (f_Corner_Sc_Z > gmeBody.transform.localScale.z)
        {
            f_Corner_Sc_Z = gmeBody.transform.localScale.z;
        }
        gme_Corner_RTF_YZ_OtherSide.transform.localScale = new Vector3(f_Corner_Sc_Z, f_Corner_Sc_Y, f_Corner_Sc_X);

        //LTB_XZ
        gme_Corner_LTB_XZ.transform.localPosition = new Vector3(-gmeBody.transform.localScale.x / 2f, gmeBody.transform.localScale.y / 2f + fPanel, -gmeBody.transform.localScale.z / 2f);
        // XZ handles on the positive Y face, with fPanel added to Y; here X and Z are the capped
        // axes.
        f_Dis_to_cam = Vector3.Distance(gme_Corner_LTB_XZ.transform.position, Camera.main.transform.position);

        if (Camera.main.orthographic == true)
        {
            f_Corner_Sc_X = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_X = f_Corner_Sc_X / gameObject.transform.localScale.x;
            f_Corner_Sc_Y = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_Y = f_Corner_Sc_Y / gameObject.transform.localScale.y;
            f_Corner_Sc_Z = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_Z = f_Corner_Sc_Z / gameObject.transform.localScale.z;
        }
        else
        {
            f_Corner_Sc_X = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_X = f_Corner_Sc_X / gameObject.transform.localScale.x;
            f_Corner_Sc_Y = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_Y = f_Corner_Sc_Y / gameObject.transform.localScale.y;
            f_Corner_Sc_Z = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_Z = f_Corner_Sc_Z / gameObject.transform.localScale.z;
        }
        if (f_Corner_Sc_X > gmeBody.transform.localScale.x)
        {
            f_Corner_Sc_X = gmeBody.transform.localScale.x;
        }
        if (f_Corner_Sc_Z > gmeBody.transform.localScale.z)
        {
            f_Corner_Sc_Z = gmeBody.transform.localScale.z;
        }
        // Components are stored as (X, Z, Y): the handle's local y carries the capped Z value and
        // its local z the uncapped Y value, the same order for every XZ handle.
        gme_Corner_LTB_XZ.transform.localScale = new Vector3(f_Corner_Sc_X, f_Corner_Sc_Z, f_Corner_Sc_Y);

        //RTF_XZ
        gme_Corner_RTF_XZ.transform.localPosition = new Vector3(gmeBody.transform.localScale.x / 2f, gmeBody.transform.localScale.y / 2f + fPanel, gmeBody.transform.localScale.z / 2f);
        f_Dis_to_cam = Vector3.Distance(gme_Corner_RTF_XZ.transform.position, Camera.main.transform.position);

        if (Camera.main.orthographic == true)
        {
            f_Corner_Sc_X = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_X = f_Corner_Sc_X / gameObject.transform.localScale.x;
            f_Corner_Sc_Y = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_Y = f_Corner_Sc_Y / gameObject.transform.localScale.y;
            f_Corner_Sc_Z = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_Z = f_Corner_Sc_Z / gameObject.transform.localScale.z;
        }
        else
        {
            f_Corner_Sc_X = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_X = f_Corner_Sc_X / gameObject.transform.localScale.x;
            f_Corner_Sc_Y = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_Y = f_Corner_Sc_Y / gameObject.transform.localScale.y;
            f_Corner_Sc_Z = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_Z = f_Corner_Sc_Z / gameObject.transform.localScale.z;
        }
        if (f_Corner_Sc_X > gmeBody.transform.localScale.x)
        {
            f_Corner_Sc_X = gmeBody.transform.localScale.x;
        }
        if (f_Corner_Sc_Z > gmeBody.transform.localScale.z)
        {
            f_Corner_Sc_Z = gmeBody.transform.localScale.z;
        }
        gme_Corner_RTF_XZ.transform.localScale = new Vector3(f_Corner_Sc_X, f_Corner_Sc_Z, f_Corner_Sc_Y);

        //LTB_XZ_OtherSide
        gme_Corner_LTB_XZ_OtherSide.transform.localPosition = new Vector3(-gmeBody.transform.localScale.x / 2f, -gmeBody.transform.localScale.y / 2f - fPanel, gmeBody.transform.localScale.z / 2f);
        // The negative Y pair, with fPanel subtracted from Y and the Z signs of its two handles
        // swapped relative to the positive Y pair.
        f_Dis_to_cam = Vector3.Distance(gme_Corner_LTB_XZ_OtherSide.transform.position, Camera.main.transform.position);

        if (Camera.main.orthographic == true)
        {
            f_Corner_Sc_X = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_X = f_Corner_Sc_X / gameObject.transform.localScale.x;
            f_Corner_Sc_Y = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_Y = f_Corner_Sc_Y / gameObject.transform.localScale.y;
            f_Corner_Sc_Z = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_Z = f_Corner_Sc_Z / gameObject.transform.localScale.z;
        }
        else
        {
            f_Corner_Sc_X = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_X = f_Corner_Sc_X / gameObject.transform.localScale.x;
            f_Corner_Sc_Y = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_Y = f_Corner_Sc_Y / gameObject.transform.localScale.y;
            f_Corner_Sc_Z = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_Z = f_Corner_Sc_Z / gameObject.transform.localScale.z;
        }
        if (f_Corner_Sc_X > gmeBody.transform.localScale.x)
        {
            f_Corner_Sc_X = gmeBody.transform.localScale.x;
        }
        if (f_Corner_Sc_Z > gmeBody.transform.localScale.z)
        {
            f_Corner_Sc_Z = gmeBody.transform.localScale.z;
        }
        gme_Corner_LTB_XZ_OtherSide.transform.localScale = new Vector3(f_Corner_Sc_X, f_Corner_Sc_Z, f_Corner_Sc_Y);

        //RTF_XZ_OtherSide
        gme_Corner_RTF_XZ_OtherSide.transform.localPosition = new Vector3(gmeBody.transform.localScale.x / 2f, -gmeBody.transform.localScale.y / 2f - fPanel, -gmeBody.transform.localScale.z / 2f);
        f_Dis_to_cam = Vector3.Distance(gme_Corner_RTF_XZ_OtherSide.transform.position, Camera.main.transform.position);

        if (Camera.main.orthographic == true)
        {
            f_Corner_Sc_X = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_X = f_Corner_Sc_X / gameObject.transform.localScale.x;
            f_Corner_Sc_Y = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_Y = f_Corner_Sc_Y / gameObject.transform.localScale.y;
            f_Corner_Sc_Z = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
            f_Corner_Sc_Z = f_Corner_Sc_Z / gameObject.transform.localScale.z;
        }
        else
        {
            f_Corner_Sc_X = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_X = f_Corner_Sc_X / gameObject.transform.localScale.x;
            f_Corner_Sc_Y = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_Y = f_Corner_Sc_Y / gameObject.transform.localScale.y;
            f_Corner_Sc_Z = Lab3D.f_Corner_BiLi * f_Dis_to_cam;
            f_Corner_Sc_Z = f_Corner_Sc_Z / gameObject.transform.localScale.z;
        }
        if (f_Corner_Sc_X > gmeBody.transform.localScale.x)
        {
            f_Corner_Sc_X = gmeBody.transform.localScale.x;
        }
        if (f_Corner_Sc_Z > gmeBody.transform.localScale.z)
        {
            f_Corner_Sc_Z = gmeBody.transform.localScale.z;
        }
        // Last handle; after this all twelve have positions and scales derived from the same body
        // size and camera state.
        gme_Corner_RTF_XZ_OtherSide.transform.localScale = new Vector3(f_Corner_Sc_X, f_Corner_Sc_Z, f_Corner_Sc_Y);
    }

    //更改邊長後原本的微調
    private void CornerAdjust_LBB_XY()
    {
        // Resizes the box in X and Y from where the LBB_XY handle now sits, keeping the box's
        // positive X and Y edges in place. The handle's local coordinates are treated as measured
        // from the current centre, so twice their negated value is the dragged span mirrored
        // across the centre; averaging it with the current span gives the distance from the handle
        // to the opposite edge.
        float x_ori, y_ori;
        float x, y;
        float dx, dy;
        Vector3 v3_Pos;

        x_ori = gmeBody.transform.localScale.x;
        y_ori = gmeBody.transform.localScale.y;

        // Negation is needed because this handle sits at negative X and Y; a handle pulled out to
        // x = -1.5 on a box 2 wide gives x = 3.
        x = -gme_Corner_LBB_XY.transform.localPosition.x * 2f;
        y = -gme_Corner_LBB_XY.transform.localPosition.y * 2f;

        //修正
        if (x < fMin_Scale_X)
        {
            // The minimum applies to the mirrored span before averaging; when it kicks in, the
            // near edge lands at -fMin_Scale_X / 2 in the old frame instead of at the handle,
            // while the far edge still stays put.
            x = fMin_Scale_X;
        }
        if (y < fMin_Scale_Y)
        {
            y = fMin_Scale_Y;
        }

        //修正好的Size
        gmeBody.transform.localScale = new Vector3((x + x_ori) / 2f, (y + y_ori) / 2f, gmeBody.transform.localScale.z);

        //微調角色移動
        dx = (x_ori - x) / 4f;
        // The centre moves by a quarter of the span change: with old width 2 and x = 3 the new
        // width is (3 + 2) / 2 = 2.5 and dx = (2 - 3) / 4 = -0.25, so the box runs from -1.5 to
        // 1.0 in the old frame, reaching the handle while the edge at +1 stays where it was.
        dy = (y_ori - y) / 4f;
        // TransformPoint converts the local shift using this object's current rotation and scale,
        // matching the units of the body's localScale, and the result becomes the new world
        // position.
        v3_Pos = base.gameObject.transform.TransformPoint(dx, dy, 0f);
        base.gameObject.transform.position = v3_Pos;

        // Re-placing all handles is needed because both the body size and the object position
        // changed; this also snaps the dragged handle onto the new corner.
        Set_Corner_XY_Size();
    }

    /// <summary>
    /// Counterpart for the handle at positive X and Y: its position is read without negation and
    /// the shift signs are flipped, so the negative X and Y edges stay fixed. With old width 2 and
    /// the handle at x = 1.5, x = 3, the width becomes 2.5 and dx = +0.25, giving a span from -1 to
    /// 1.5.
    /// </summary>
    private void CornerAdjust_RTB_XY()
    {
        float x_ori, y_ori;
        float x, y;
        float dx, dy;
        Vector3 v3_Pos;

        x_ori = gmeBody.transform.localScale.x;
        y_ori = gmeBody.transform.localScale.y;

        x = gme_Corner_RTB_XY.transform.localPosition.x * 2f;
        y = gme_Corner_RTB_XY.transform.localPosition.y * 2f;

        //修正
        if (x < fMin_Scale_X)
        {
            x = fMin_Scale_X;
        }
        if (y < fMin_Scale_Y)
        {
            y = fMin_Scale_Y;
        }

        //修正好的Size
        gmeBody.transform.localScale = new Vector3((x + x_ori) / 2f, (y + y_ori) / 2f, gmeBody.transform.localScale.z);

        //微調角色移動
        dx = -(x_ori - x) / 4f;
        dy = -(y_ori - y) / 4f;
        v3_Pos = base.gameObject.transform.TransformPoint(dx, dy, 0f);
        base.gameObject.transform.position = v3_Pos;

        Set_Corner_XY_Size();
    }

    /// <summary>
    /// Handle at positive X and negative Y on the positive Z face: X is read as is and Y negated,
    /// and the shift signs follow, so the edges at negative X and positive Y stay fixed; Z size and
    /// position are untouched.
    /// </summary>
    private void CornerAdjust_LBB_XY_OtherSide()
    {
        float x_ori, y_ori;
        float x, y;
        float dx, dy;
        Vector3 v3_Pos;

        x_ori = gmeBody.transform.localScale.x;
        y_ori = gmeBody.transform.localScale.y;

        x = gme_Corner_LBB_XY_OtherSide.transform.localPosition.x * 2f;
        y = -gme_Corner_LBB_XY_OtherSide.transform.localPosition.y * 2f;

        //修正
        if (x < fMin_Scale_X)
        {
            x = fMin_Scale_X;
        }
        if (y < fMin_Scale_Y)
        {
            y = fMin_Scale_Y;
        }

        //修正好的Size
        gmeBody.transform.localScale = new Vector3((x + x_ori) / 2f, (y + y_ori) / 2f, gmeBody.transform.localScale.z);

        //微調角色移動
        dx = -(x_ori - x) / 4f;
        dy = (y_ori - y) / 4f;
        v3_Pos = base.gameObject.transform.TransformPoint(dx, dy, 0f);
        base.gameObject.transform.position = v3_Pos;

        Set_Corner_XY_Size();
    }

    /// <summary>
    /// Handle at negative X and positive Y on the positive Z face; the negated X reading with a
    /// positive dx keeps the positive X edge fixed, and the direct Y reading with a negated dy
    /// keeps the negative Y edge fixed.
    /// </summary>
    private void CornerAdjust_RTB_XY_OtherSide()
    {
        float x_ori, y_ori;
        float x, y;
        float dx, dy;
        Vector3 v3_Pos;

        x_ori = gmeBody.transform.localScale.x;
        y_ori = gmeBody.transform.localScale.y;

        x = -gme_Corner_RTB_XY_OtherSide.transform.localPosition.x * 2f;
        y = gme_Corner_RTB_XY_OtherSide.transform.localPosition.y * 2f;

        //修正
        if (x < fMin_Scale_X)
        {
            x = fMin_Scale_X;
        }
        if (y < fMin_Scale_Y)
        {
            y = fMin_Scale_Y;
        }

        //修正好的Size
        gmeBody.transform.localScale = new Vector3((x + x_ori) / 2f, (y + y_ori) / 2f, gmeBody.transform.localScale.z);

        //微調角色移動
        dx = (x_ori - x) / 4f;
        dy = -(y_ori - y) / 4f;
        v3_Pos = base.gameObject.transform.TransformPoint(dx, dy, 0f);
        base.gameObject.transform.position = v3_Pos;

        Set_Corner_XY_Size();
    }

    /// <summary>
    /// YZ version of the same resize for the handle on the positive X face at negative Y and Z;
    /// only the body's Y and Z change, and the shift passes zero for X, so the positive Y and Z
    /// edges stay fixed.
    /// </summary>
    private void CornerAdjust_RBB_YZ()
    {
        float y_ori, z_ori;
        float y, z;
        float dy, dz;
        Vector3 v3_Pos;

        y_ori = gmeBody.transform.localScale.y;
        z_ori = gmeBody.transform.localScale.z;

        // Both coordinates are negated because the handle sits at negative Y and Z; the X
        // coordinate, which carries fPanel, plays no part.
        y = -gme_Corner_RBB_YZ.transform.localPosition.y * 2f;
        z = -gme_Corner_RBB_YZ.transform.localPosition.z * 2f;

        //修正
        if (y < fMin_Scale_Y)
        {
            y = fMin_Scale_Y;
        }
        if (z < fMin_Scale_Z)
        {
            z = fMin_Scale_Z;
        }

        //修正好的Size
        gmeBody.transform.localScale = new Vector3(gmeBody.transform.localScale.x, (y + y_ori) / 2f, (z + z_ori) / 2f);

        //微調角色移動
        dy = (y_ori - y) / 4f;
        dz = (z_ori - z) / 4f;
        // With old depth 4 and the handle dragged to z = -3, z = 6, the new depth is (6 + 4) / 2 =
        // 5 and dz = (4 - 6) / 4 = -0.5, so the box spans -3 to 2 and the edge at +2 stays.
        v3_Pos = base.gameObject.transform.TransformPoint(0f, dy, dz);
        base.gameObject.transform.position = v3_Pos;

        Set_Corner_XY_Size();
    }

    /// <summary>
    /// Handle at positive Y and Z: coordinates are read without negation and the shifts are
    /// negated, keeping the negative Y and Z edges fixed.
    /// </summary>
    private void CornerAdjust_RTF_YZ()
    {
        float y_ori, z_ori;
        float y, z;
        float dy, dz;
        Vector3 v3_Pos;

        y_ori = gmeBody.transform.localScale.y;
        z_ori = gmeBody.transform.localScale.z;

        y = gme_Corner_RTF_YZ.transform.localPosition.y * 2f;
        z = gme_Corner_RTF_YZ.transform.localPosition.z * 2f;

        // 修正
        if (y < fMin_Scale_Y)
        {
            y = fMin_Scale_Y;
        }
        if (z < fMin_Scale_Z)
        {
            z = fMin_Scale_Z;
        }

        //修正好的Size
        gmeBody.transform.localScale = new Vector3(gmeBody.transform.localScale.x, (y + y_ori) / 2f, (z + z_ori) / 2f);

        //微調角色移動
        dy = -(y_ori - y) / 4f;
        dz = -(z_ori - z) / 4f;
        v3_Pos = base.gameObject.transform.TransformPoint(0f, dy, dz);
        base.gameObject.transform.position = v3_Pos;

        Set_Corner_XY_Size();
    }

    /// <summary>
    /// Handle on the negative X face at positive Y and negative Z; Y is read directly and Z
    /// negated, with dy negated and dz not, so the negative Y and positive Z edges stay fixed.
    /// </summary>
    private void CornerAdjust_RBB_YZ_OtherSide()
    {
        float y_ori, z_ori;
        float y, z;
        float dy, dz;
        Vector3 v3_Pos;

        y_ori = gmeBody.transform.localScale.y;
        z_ori = gmeBody.transform.localScale.z;

        y = gme_Corner_RBB_YZ_OtherSide.transform.localPosition.y * 2f;
        z = -gme_Corner_RBB_YZ_OtherSide.transform.localPosition.z * 2f;

        //修正
        if (y < fMin_Scale_Y)
        {
            y = fMin_Scale_Y;
        }
        if (z < fMin_Scale_Z)
        {
            z = fMin_Scale_Z;
        }

        //修正好的Size
        gmeBody.transform.localScale = new Vector3(gmeBody.transform.localScale.x, (y + y_ori) / 2f, (z + z_ori) / 2f);

        //微調角色移動
        dy = -(y_ori - y) / 4f;
        dz = (z_ori - z) / 4f;
        v3_Pos = base.gameObject.transform.TransformPoint(0f, dy, dz);
        base.gameObject.transform.position = v3_Pos;

        Set_Corner_XY_Size();
    }

    /// <summary>
    /// Handle on the negative X face at negative Y and positive Z; the signs mirror
    /// CornerAdjust_RBB_YZ_OtherSide, so the positive Y and negative Z edges stay fixed.
    /// </summary>
    private void CornerAdjust_RTF_YZ_OtherSide()
    {
        float y_ori, z_ori;
        float y, z;
        float dy, dz;
        Vector3 v3_Pos;

        y_ori = gmeBody.transform.localScale.y;
        z_ori = gmeBody.transform.localScale.z;

        y = -gme_Corner_RTF_YZ_OtherSide.transform.localPosition.y * 2f;
        z = gme_Corner_RTF_YZ_OtherSide.transform.localPosition.z * 2f;

        // 修正
        if (y < fMin_Scale_Y)
        {
            y = fMin_Scale_Y;
        }
        if (z < fMin_Scale_Z)
        {
            z = fMin_Scale_Z;
        }

        //修正好的Size
        gmeBody.transform.localScale = new Vector3(gmeBody.transform.localScale.x, (y + y_ori) / 2f, (z + z_ori) / 2f);

        //微調角色移動
        dy = (y_ori - y) / 4f;
        dz = -(z_ori - z) / 4f;
        v3_Pos = base.gameObject.transform.TransformPoint(0f, dy, dz);
        base.gameObject.transform.position = v3_Pos;

        Set_Corner_XY_Size();
    }

    /// <summary>
    /// XZ version for the positive Y face handle at negative X and Z; the body's Y size and the
    /// object's Y position are kept, and the Y coordinate holding fPanel is ignored.
    /// </summary>
    private void CornerAdjust_LTB_XZ()
    {
        float x_ori, z_ori;
        float x, z;
        float dx, dz;
        Vector3 v3_Pos;

        x_ori = gmeBody.transform.localScale.x;
        z_ori = gmeBody.transform.localScale.z;

        x = -gme_Corner_LTB_XZ.transform.localPosition.x * 2f;
        z = -gme_Corner_LTB_XZ.transform.localPosition.z * 2f;

        //修正
        if (x < fMin_Scale_X)
        {
            x = fMin_Scale_X;
        }
        if (z < fMin_Scale_Z)
        {
            z = fMin_Scale_Z;
        }

        //修正好的Size
        gmeBody.transform.localScale = new Vector3((x + x_ori) / 2f, gmeBody.transform.localScale.y, (z + z_ori) / 2f);

        //微調角色移動
        dx = (x_ori - x) / 4f;
        dz = (z_ori - z) / 4f;
        // The shift passes zero for Y, so the box moves only along its own X and Z, and its
        // positive X and Z edges keep their places.
        v3_Pos = base.gameObject.transform.TransformPoint(dx, 0f, dz);
        base.gameObject.transform.position = v3_Pos;

        Set_Corner_XY_Size();
    }

    /// <summary>
    /// Positive Y face handle at positive X and Z: read directly, shift negated, leaving the
    /// negative X and Z edges fixed.
    /// </summary>
    private void CornerAdjust_RTF_XZ()
    {
        float x_ori, z_ori;
        float x, z;
        float dx, dz;
        Vector3 v3_Pos;

        x_ori = gmeBody.transform.localScale.x;
        z_ori = gmeBody.transform.localScale.z;

        x = gme_Corner_RTF_XZ.transform.localPosition.x * 2f;
        z = gme_Corner_RTF_XZ.transform.localPosition.z * 2f;

        // 修正
        if (x < fMin_Scale_X)
        {
            x = fMin_Scale_X;
        }
        if (z < fMin_Scale_Z)
        {
            z = fMin_Scale_Z;
        }

        //修正好的Size
        gmeBody.transform.localScale = new Vector3((x + x_ori) / 2f, gmeBody.transform.localScale.y, (z + z_ori) / 2f);

        //微調角色移動
        dx = -(x_ori - x) / 4f;
        dz = -(z_ori - z) / 4f;
        v3_Pos = base.gameObject.transform.TransformPoint(dx, 0f, dz);
        base.gameObject.transform.position = v3_Pos;

        Set_Corner_XY_Size();
    }

    /// <summary>
    /// Negative Y face handle at negative X and positive Z; X negated with a positive dx, Z direct
    /// with a negated dz, so the positive X and negative Z edges stay fixed.
    /// </summary>
    private void CornerAdjust_LTB_XZ_OtherSide()
    {
        float x_ori, z_ori;
        float x, z;
        float dx, dz;
        Vector3 v3_Pos;

        x_ori = gmeBody.transform.localScale.x;
        z_ori = gmeBody.transform.localScale.z;

        x = -gme_Corner_LTB_XZ_OtherSide.transform.localPosition.x * 2f;
        z = gme_Corner_LTB_XZ_OtherSide.transform.localPosition.z * 2f;

        //修正
        if (x < fMin_Scale_X)
        {
            x = fMin_Scale_X;
        }
        if (z < fMin_Scale_Z)
        {
            z = fMin_Scale_Z;
        }

        //修正好的Size
        gmeBody.transform.localScale = new Vector3((x + x_ori) / 2f, gmeBody.transform.localScale.y, (z + z_ori) / 2f);

        //微調角色移動
        dx = (x_ori - x) / 4f;
        dz = -(z_ori - z) / 4f;
        v3_Pos = base.gameObject.transform.TransformPoint(dx, 0f, dz);
        base.gameObject.transform.position = v3_Pos;

        Set_Corner_XY_Size();
    }

    /// <summary>
    /// Negative Y face handle at positive X and negative Z, the mirror of
    /// CornerAdjust_LTB_XZ_OtherSide; the negative X and positive Z edges stay fixed.
    /// </summary>
    private void CornerAdjust_RTF_XZ_OtherSide()
    {
        float x_ori, z_ori;
        float x, z;
        float dx, dz;
        Vector3 v3_Pos;

        x_ori = gmeBody.transform.localScale.x;
        z_ori = gmeBody.transform.localScale.z;

        x = gme_Corner_RTF_XZ_OtherSide.transform.localPosition.x * 2f;
        z = -gme_Corner_RTF_XZ_OtherSide.transform.localPosition.z * 2f;

        // 修正
        if (x < fMin_Scale_X)
        {
            x = fMin_Scale_X;
        }
        if (z < fMin_Scale_Z)
        {
            z = fMin_Scale_Z;
        }

        //修正好的Size
        gmeBody.transform.localScale = new Vector3((x + x_ori) / 2f, gmeBody.transform.localScale.y, (z + z_ori) / 2f);

        //微調角色移動
        dx = -(x_ori - x) / 4f;
        dz = (z_ori - z) / 4f;
        v3_Pos = base.gameObject.transform.TransformPoint(dx, 0f, dz);
        base.gameObject.transform.position = v3_Pos;

        // As in every CornerAdjust method, the handles are re-placed last, after both the body
        // scale and the object position are updated, so they are measured from the final box.
        Set_Corner_XY_Size();
    }
}
