/*
 * Moves a board object between a hanging state, where gravity and its hinge act on it, and a flat
 * state, where it is pinned in place, and reacts each frame to mouse or VR-controller input.
 * Update reads shared state from phy_zenvano_007, Lab3D.mouseState, CameraMain_S.IsChange and
 * phy_zenvano_007_Kong.lineNum, and calls phy_zenvano_007's step and hint methods as conditions
 * are met. Start must run before Update, because it sets the static instance and the Rigidbody
 * that Update uses. The flags isHang, isShowCenter, canDrag and canVRDaKong carry state from one
 * frame to the next.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

/// <summary>
/// 和控件交互的类
/// </summary>
public partial class phy_zenvano_007_Board : MonoBehaviour {
    // Declarations the scripts use and no file held.
    Vector3 originalPosition;
    /// <summary>
    /// Screen-space mouse position recorded every frame while Lab3D.mouseState is 0. It is the
    /// start point for the 15-pixel drag test.
    /// </summary>
    Vector3 pointerDown;
    /// <summary>
    /// World-space hit points of the left and right controller rays, recorded while mouseState is
    /// 0. They are the start points for the 0.01-unit VR drag test.
    /// </summary>
    Vector3 pointerDownLeft;
    Vector3 pointerDownRight;
    /// <summary>
    /// Positions sampled while mouseState is 1. Each is compared with its matching pointerDown
    /// value to decide whether a drag has begun.
    /// </summary>
    Vector3 pointerStay;
    Vector3 pointerStayLeft;
    Vector3 pointerStayRight;

    /// <summary>
    /// Set to the most recent instance in Start. Update's hole-ray branches damp angular velocity
    /// through this reference rather than through this.
    /// </summary>
    public static phy_zenvano_007_Board instance;

    /// <summary>
    /// When a drag starts, its connectedBody is switched to emptyRigid and its motor is turned off.
    /// </summary>
    public HingeJoint hingeJoint;

    /// <summary>
    /// 挖坑指示实体对象的Tra
    /// </summary>
    public Transform empty;

    /// <summary>
    /// 挖空过多的提示对象的Tra
    /// </summary>
    public Transform kongNumMaxTiShi;

    /// <summary>
    /// 居中按钮的Tra
    /// </summary>
    public Transform center;

    /// <summary>
    /// 不周(挖空的提示版)
    /// </summary>
    public Transform buZhouYi;

    /// <summary>
    /// 不周(挖空的提示版)
    /// </summary>
    public Transform buZhouEr;

    /// <summary>
    /// 不周(挖空的画线版)
    /// </summary>
    public Transform buZhouSan;

    /// <summary>
    /// 显示居中提示的Tra
    /// </summary>
    public Transform showCenterTiShi;

    /// <summary>
    /// 荒洞提示的Tra
    /// </summary>
    public Transform huangDongTiShi;


    /// <summary>
    /// 进行挖孔的按钮Tra
    /// </summary>

    public Transform daKongButtonTra;

    public Transform lineTra;

    /// <summary>
    /// Start overwrites this with the Rigidbody on the same GameObject, so any value set in the
    /// inspector is replaced.
    /// </summary>
    public Rigidbody rigid;

    public Rigidbody emptyRigid;

    /// <summary>
    /// False pins the board at posZ with no gravity or motion. True lets gravity act and allows a
    /// drag to be detected.
    /// </summary>
    public bool isHang;

    /// <summary>
    /// Latches to true the first frame the hung board has two or more lines. This makes the centre
    /// reveal run only once, and it stops the repeated BuZhouEr call.
    /// </summary>
    public bool isShowCenter;

    /// <summary>
    /// Set by the drag-distance tests and cleared as soon as the drag is acted on, so one detected
    /// drag unhangs the board only once.
    /// </summary>
    public bool canDrag;

    public Quaternion originalRotation;

    /// <summary>
    /// Gates marking: a click is only handled while this is 10 or less. When the board is not in
    /// dig mode, a value of 2 or more with no centre shown triggers BuZhouEr every frame.
    /// </summary>
    public int kongNum;

    /// <summary>
    /// 控件的Z轴数值
    /// </summary>
    public float posZ;


    public float posX;
    public float posY;

    /// <summary>
    /// Rebuilt from the mouse only when CameraMain_S.IsChange is false. The dig-click test later in
    /// Update reuses this frame's ray.
    /// </summary>
    Ray ray;
    Ray rayRight;
    Ray rayLeft;

    /// <summary>
    /// Shared result of the mouse raycasts; the hole test and the dig-click test both overwrite it.
    /// </summary>
    public RaycastHit hit;

    /// <summary>
    /// 左手柄射线碰撞的对象
    /// </summary>
    public RaycastHit hitLeft;


    /// <summary>
    /// 右手柄射线碰撞的对象
    /// </summary>
    public RaycastHit hitRight;


    /// <summary>
    /// 控制器射线的垂点对象
    /// </summary>
    public GameObject shitPosRight;

    /// <summary>
    /// Refreshed every frame from ShowLine.VRcontroller_obj in VR mode. While it is null, rayLeft
    /// keeps its previous value.
    /// </summary>
    public GameObject shitPosLeft;

    /// <summary>
    /// vr 进行挖空
    /// </summary>
    public bool canVRDaKong;

    /// <summary>
    /// 控件吊起来挖空的位置
    /// </summary>
    public Transform hangKongTra;

    /// <summary>
    /// Records the starting position, rotation and depth, and takes the first child as the centre
    /// marker. It resets the flags so the board starts unhung with nothing shown, then calls
    /// phy_zenvano_007.BuZhouYi.
    /// </summary>
    void Start()
    {
        instance = this;
        originalPosition = transform.position;
        rigid = GetComponent<Rigidbody>();
        originalRotation = transform.rotation;
        posZ = transform.position.z;
        center = transform.GetChild(0);
        isHang = true;
        isHang = false;
        isShowCenter = false;
        canDrag = false;
        canVRDaKong = true;

        phy_zenvano_007.BuZhouYi();
    }
    /// <summary>
    /// Per-frame state machine. The steps run in order: input reset, hole damping, pinning when not
    /// hung, the one-time centre reveal, then either dig-mode marking or drag detection, and
    /// finally button display. Later steps see the flags that earlier steps changed in the same
    /// frame.
    /// </summary>
    void Update()
    {
        // While phy_zenvano_007.instance.isSelectLookMove is true, the whole frame is skipped, so
        // no flag, physics or input change happens.
        if (phy_zenvano_007.instance.isSelectLookMove)
        {
            return;
        }

        // A released input (mouseState 0) moves the board from layer 8 back to 0 and re-arms the
        // single VR mark per press. Later layer-8 checks in this frame therefore fail.
        if (Lab3D.mouseState == 0)
        {
            if (gameObject.layer == 8)
            {
                gameObject.layer = 0;
            }
            canVRDaKong = true;
        }

        if (!CameraMain_S.IsChange)
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                // Multiplying by 0.9 each frame the pointer rests on a hole shrinks the spin
                // geometrically. For example, 1 rad/s falls to about 0.35 rad/s after ten frames.
                if (hit.collider.tag == "phy_zenvano_007_Kong")
                {
                    instance.rigid.angularVelocity *= 0.9F;
                }
            }
        }
        else
        {
            shitPosLeft = ShowLine.VRcontroller_obj;
            if (shitPosLeft != null)
            {
                rayLeft = new Ray(shitPosLeft.transform.position, shitPosLeft.transform.forward);
                if (Physics.Raycast(rayLeft, out hitLeft))
                {
                    if (hitLeft.collider.tag == "phy_zenvano_007_Kong")
                    {
                        instance.rigid.angularVelocity *= 0.9F;
                    }
                }
            }
        }

        if (!isHang)
        {
            // Holds the board at its starting depth and removes gravity and all motion every frame
            // it is not hung.
            transform.position = new Vector3(transform.position.x, transform.position.y, posZ);

            rigid.useGravity = false;

            rigid.velocity = Vector3.zero;

            rigid.angularVelocity = Vector3.zero;
        }

        if (isHang)
        {
            if (isShowCenter == false)
            {
                // Runs once: when two or more lines exist, it reveals the centre child, moves on
                // to BuZhouSan, hides the hole hint and calls TiShiZhongXinZhaoDao.
                if (phy_zenvano_007_Kong.lineNum >= 2)
                {
                    center.gameObject.SetActive(true);
                    phy_zenvano_007.BuZhouSan();
                    huangDongTiShi.gameObject.SetActive(false);
                    phy_zenvano_007.TiShiZhongXinZhaoDao();
                    isShowCenter = true;
                }
            }
        }

        if (phy_zenvano_007.instance.isDaKong)
        {
            // A board that has fallen below y 0.02 is lifted to y 0.3, laid at -90 degrees on X
            // and frozen, so it cannot stay lost under the floor.
            if (transform.position.y < 0.02f)
            {
                transform.position = new Vector3(transform.position.x, 0.3f, transform.position.z);
                transform.rotation = Quaternion.Euler(new Vector3(-90, 0, 0));
                transform.GetComponent<Rigidbody>().useGravity = false;
                transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            }

            if (gameObject.layer == 8)
            {
                rigid.velocity = Vector3.zero;
                rigid.angularVelocity = Vector3.zero;
                rigid.useGravity = false;
            }

            // Marking needs a board above y 0.01, and kongNum at 10 or less.
            if (kongNum <= 10 && transform.position.y > 0.01f)
            {
                if (!CameraMain_S.IsChange)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        if (Physics.Raycast(ray, out hit))
                        {
                            if (hit.collider.gameObject.tag == "phy_zenvano_007_Kong")
                            {
                                // The marker is placed 0.001 units along +Z from the surface
                                // point. A ray that misses every hole calls TiShiKaoJinBianYuan
                                // instead.
                                empty.position = hit.point + Vector3.forward * 0.001f;
                            }
                            else
                            {
                                phy_zenvano_007.TiShiKaoJinBianYuan();
                            }
                        }
                    }
                }
                else if (Lab3D.mouseState == 1 && canVRDaKong)
                {
                    // Cleared at once so one trigger press places at most one marker. The flag is
                    // re-armed only after mouseState returns to 0.
                    canVRDaKong = false;

                    if (Physics.Raycast(rayLeft, out hitLeft))
                    {
                        if (hitLeft.collider.gameObject.tag == "phy_zenvano_007_Kong")
                        {
                            empty.position = hitLeft.point + Vector3.forward * 0.001f;
                        }
                        else
                        {
                            phy_zenvano_007.TiShiKaoJinBianYuan();
                        }
                    }

                    // Tested after the left ray, so when both rays hit a hole, the marker ends at
                    // the right-hand hit point.
                    if (Physics.Raycast(rayRight, out hitRight))
                    {
                        if (hitRight.collider.gameObject.tag == "phy_zenvano_007_Kong")
                        {
                            empty.position = hitRight.point + Vector3.forward * 0.001f;
                        }
                        else
                        {
                            phy_zenvano_007.TiShiKaoJinBianYuan();
                        }
                    }
                }
            }
        }
        else
        {
            if (kongNum >= 2 && !isShowCenter)
            {
                phy_zenvano_007.BuZhouEr();
            }

            if (!isHang)
            {
                if (gameObject.layer == 8)
                {
                    if (transform.position.y < 0.02f)
                    {
                        transform.rotation = Quaternion.Euler(new Vector3(-90, 0, 0));
                        transform.position = new Vector3(transform.position.x, 0.3f, transform.position.z);
                    }
                    rigid.velocity = Vector3.zero;
                    rigid.angularVelocity = Vector3.zero;
                    rigid.useGravity = false;
                }
            }
            else
            {
                // Only the hung board receives gravity. The drag tests below decide when it is
                // taken down.
                rigid.useGravity = true;

                if (!CameraMain_S.IsChange)
                {
                    if (Lab3D.mouseState == 0)
                    {
                        pointerDown = Input.mousePosition;
                    }
                    else if (Lab3D.mouseState == 1 && gameObject.layer == 8)
                    {
                        pointerStay = Input.mousePosition;
                        // Screen movement greater than 15 pixels counts as a drag; smaller
                        // movement is treated as a click.
                        if ((pointerStay - pointerDown).magnitude > 15f)
                        {
                            canDrag = true;
                        }
                    }
                }
                else
                {
                    if (Physics.Raycast(rayLeft, out hitLeft))
                    {
                        if (Lab3D.mouseState == 0)
                        {
                            pointerDownLeft = hitLeft.point;
                        }
                        else if (Lab3D.mouseState == 1 && gameObject.layer == 8)
                        {
                            pointerStayLeft = hitLeft.point;
                            // Controller rays compare world-space hit points, so the threshold is
                            // 0.01 scene units instead of pixels.
                            if ((pointerStayLeft - pointerDownLeft).magnitude > 0.01f)
                            {
                                canDrag = true;
                            }
                        }
                    }

                    if (Physics.Raycast(rayRight, out hitRight))
                    {
                        if (Lab3D.mouseState == 0)
                        {
                            pointerDownRight = hitRight.point;
                        }
                        else if (Lab3D.mouseState == 1 && gameObject.layer == 8)
                        {
                            pointerStayRight = hitRight.point;
                            if ((pointerStayRight - pointerDownRight).magnitude > 0.01f)
                            {
                                canDrag = true;
                            }
                        }
                    }
                }

                // Acting on a drag moves the board from the hinge's current body to emptyRigid and
                // marks it unhung. The board is then frozen without gravity or motor.
                if (gameObject.layer == 8 && canDrag)
                {
                    canDrag = false;
                    hingeJoint.connectedBody = emptyRigid;
                    isHang = false;
                    // A local Y angle above 300 or below 80 snaps the rotation to -90 degrees on
                    // X. For example, 350 and 40 both snap, while 180 keeps its angle.
                    if (transform.localEulerAngles.y > 300f || transform.localEulerAngles.y < 80f)
                    {
                        transform.rotation = Quaternion.Euler(new Vector3(-90, 0, 0));
                    }
                    rigid.velocity = Vector3.zero;
                    rigid.angularVelocity = Vector3.zero;
                    rigid.useGravity = false;
                    hingeJoint.useMotor = false;
                }
            }
        }

        // The left, right and dig buttons are switched on here but never switched off in Update.
        if (!isHang && gameObject.layer == 8)
        {
            phy_zenvano_007.instance.leftButton.gameObject.SetActive(true);
            phy_zenvano_007.instance.rightButton.gameObject.SetActive(true);
            daKongButtonTra.gameObject.SetActive(true);
        }
    }

    public void ShowKongNumMaxTiShi()
    {

    }

    /// <summary>
    /// Hides the too-many-holes hint 5 seconds after it is started.
    /// </summary>
    IEnumerator KongNumMaxTiShi()
    {
        yield return new WaitForSeconds(5);
        kongNumMaxTiShi.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the hole hint after 5 seconds.
    /// </summary>
    IEnumerator CloseHuangDongTiShi()
    {
        yield return new WaitForSeconds(5);
        huangDongTiShi.gameObject.SetActive(false);
    }
    /// <summary>
    /// Hides phy_zenvano_007's board-edge hint after 3 seconds.
    /// </summary>
    IEnumerator SetNoBoardEdgeTiShiFalse()
    {
        yield return new WaitForSeconds(3);
        phy_zenvano_007.instance.noBoardEdgeTiShiTra.gameObject.SetActive(false);

    }

    /// <summary>
    /// Hides the centre hint after 3 seconds.
    /// </summary>
    IEnumerator SetShowCenterTiShiFalse()
    {

        yield return new WaitForSeconds(3);
        showCenterTiShi.gameObject.SetActive(false);

    }

}
