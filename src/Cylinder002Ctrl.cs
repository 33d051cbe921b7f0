/*
 * Reads the pointer from either a left-click raycast (100 units) or ShowLine.NormalTr when
 * Lab3D.mouseState is 1. Hitting Object001, Object002 or Object003 sets Lab3D.isMouseCtrlButton.
 * Object001 calls TiShiJinGuZhuangTai while Cylinder001Ctrl reports IsJinGu, and Object002 starts
 * StartMath tracking. IsFirstFrameUp is armed on mouseState 1 frames and consumed on the first
 * mouseState 0 frame. That frame ends tracking and resets phygao046.
 */
using UnityEngine;

public partial class Cylinder002Ctrl : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 MousePos;
    public phy_zenvano_046 phygao046;
    public Cylinder001Ctrl cylinder001ctrl;

    bool StartMath;
    bool StartDrag;
    bool IsFirstFrameUp;
    bool IsFirstFrameDown;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out RaycastHit res, 100))
            {
                // The IsJinGu check comes before the name test, so the raycast path calls
                // TiShiJinGuZhuangTai on every click of Object001 while clamped.
                if (cylinder001ctrl.IsJinGu && res.collider.name == "Object001")
                {
                    phy_zenvano_046.TiShiJinGuZhuangTai();
                }

                if (res.collider.name == "Object003" || res.collider.name == "Object002" || res.collider.name == "Object001")
                {
                    Lab3D.isMouseCtrlButton = true;

                    if (res.collider.name == "Object002")
                    {
                        MousePos = Input.mousePosition;
                        StartMath = true;
                    }
                }
            }
        }

        if (StartMath)
        {
            if (!CameraMain_S.IsChange)
            {
                // MousePos is recorded only on the raycast path. The call repeats every frame
                // while the pointer's x differs from it.
                Vector3 delta = Input.mousePosition - MousePos;
                if (delta.x != 0)
                {
                    phy_zenvano_046.TiShiTongGuoGunLunYiDong();
                }
            }

            if (CameraMain_S.IsVR)
            {
                if (StartDrag)
                {
                    phy_zenvano_046.TiShiTongGuoGunLunYiDong();
                    // Clearing the flag makes each Drag call produce one call, and only while
                    // StartMath is set in VR.
                    StartDrag = false;
                }
            }
        }

        if (Lab3D.mouseState == 1)
        {
            if (ShowLine.NormalTr != null)
            {
                if (ShowLine.NormalTr.name == "Object001" && cylinder001ctrl.IsJinGu)
                {
                    phy_zenvano_046.TiShiJinGuZhuangTai();
                }

                if (ShowLine.NormalTr.name == "Object003" || ShowLine.NormalTr.name == "Object002" || ShowLine.NormalTr.name == "Object001")
                {
                    Lab3D.isMouseCtrlButton = true;
                }

                if (ShowLine.NormalTr.name == "Object002")
                {
                    StartMath = true;
                }
            }
        }

        if (Lab3D.mouseState == 0)
        {
            if (IsFirstFrameUp)
            {
                IsFirstFrameUp = false;
                // This runs once per release because IsFirstFrameUp is re-armed only by a
                // mouseState 1 frame.
                phygao046.IsMove = false;
                phygao046.ClearRecordPos();
                StartMath = false;
                ShowLine.NormalTr = null;
            }

            if (!IsFirstFrameDown)
                IsFirstFrameDown = true;
        }

        if (Lab3D.mouseState == 1)
        {
            if (!IsFirstFrameUp)
                IsFirstFrameUp = true;
        }
    }

    public void JinGuTips()
    {
        // TiShiXianJinGu is called only when CLZ_Right and IsReduce are false and the cylinder is
        // not clamped.
        if (!Instance046.instance.readData.CLZ_Right)
        {
            if (!Instance046.instance.Cyl001Ctrl.IsReduce)
            {
                if (!cylinder001ctrl.IsJinGu)
                {
                    phy_zenvano_046.TiShiXianJinGu();
                }
            }
        }
    }

    public void Drag()
    {
        StartDrag = true;
    }
}
