/*
 * Drives a draggable lever object. It snaps the lever to set heights and resets or records a
 * spring-length value in the data table when the lever moves. Update first handles dragging, which
 * happens while the object is on layer 8 and Lab3D.mouseState is 1: it fixes the lever's rotation,
 * snaps it to a band's height, then releases it by setting layer 0 and clearing ShowLine.UseObj.
 * Once phy_zenvano_009_HangUp.instance.isHange is true, movement clears any entered length. A
 * lever that reaches a narrow gap below the hanging point records the length. The CanXiFuSetTrue
 * coroutine gates snapping behind a 0.5 s delay per drag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
/// <summary>
/// 杠杆脚本类
/// </summary>
public partial class phy_zenvano_009_GangChi : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 downPos;
    /// <summary>
    /// Position from the previous frame, compared each frame while CameraMain_S.IsChange is true.
    /// </summary>
    Vector3 oldPos;
    /// <summary>
    /// Captured in Start and restored by Reset.
    /// </summary>
    Vector3 resetPosition;
    Vector3 upPos;
    #region 成员
    /// <summary>
    /// 杠杆的初始位置
    /// </summary>
    public float posX = default(float);
    public float posY = default(float);
    /// <summary>
    /// 杠杆的初始角度
    /// </summary>
    public Quaternion resetRotation;
    /// <summary>
    /// 杠杆警告
    /// </summary>
    public Transform gangChiYiDongJingZenvano = null;
    /// <summary>
    /// 杠杆刚体组件
    /// </summary>
    private Rigidbody rigid = null;
    /// <summary>
    /// 是否可以吸附
    /// </summary>
    public bool canXiFu = false;
    /// <summary>
    /// 用于自动吸附
    /// </summary>
    public bool isFirstChangeCanXiFu = false;
    /// <summary>
    /// 是否在使用杠杆平移
    /// </summary>
    public bool isGangChiMove = false;
    #endregion

    #region Unity回调
    // Use this for initialization
    private void Start()
    {
        // Saves the starting pose for Reset. It also clears the snap flags so that the first drag
        // can start the delay coroutine.
        resetPosition = transform.position;
        rigid = GetComponent<Rigidbody>();
        isFirstChangeCanXiFu = true;
        canXiFu = false;
        resetRotation = transform.rotation;
        isGangChiMove = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Mouse states 0 and 3 disarm snapping and allow the next drag to start a fresh delay.
        if (Lab3D.mouseState == 0 || Lab3D.mouseState == 3)
        {
            canXiFu = false;
            isFirstChangeCanXiFu = true;
        }

        if (gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            transform.rotation = Quaternion.Euler(0f, 180f, 90f);
            isGangChiMove = true;
            // isFirstChangeCanXiFu is set false inside the coroutine, so each drag starts at most
            // one coroutine.
            if (!canXiFu && isFirstChangeCanXiFu)
            {
                StartCoroutine(CanXiFuSetTrue());
            }

            Vector3 a = transform.position;
            // At or below 0.1 the lever is moved back up and released, and snapping is not
            // involved.
            if (a.y <= 0.1f)
            {
                if (phy_zenvano_009_HangUp.instance.isHange)
                {
                    transform.position = new Vector3(-0.033f, phy_zenvano_009_HangUp.instance.hangTra.GetChild(1).GetChild(0).position.y - 0.1562f, 0.01f);
                    Lab3D.mouseState = 0;
                }
                else
                {
                    transform.position = new Vector3(-0.033f, 0.2f, 0.01f);
                }
                gameObject.layer = 0;
                ShowLine.UseObj = null;
            }
            //杠杆移动到一定范围则吸附
            else if (phy_zenvano_009_HangUp.instance.hangTra.name == "GangChi" && a.y < 0.413f && a.y > 0.403f && canXiFu)
            {
                // For example, a y of 0.408 lies inside (0.403, 0.413) and is snapped to 0.4087.
                // The drag then ends.
                transform.position = new Vector3(transform.position.x, 0.4087f, transform.position.z);
                Lab3D.mouseState = 0;
                gameObject.layer = 0;
                ShowLine.UseObj = null;
                canXiFu = false;
            }
            else if (phy_zenvano_009_HangUp.instance.hangTra.name == "lgTitleSimu" && a.y < 0.403f && a.y > 0.393f && canXiFu)
            {
                transform.position = new Vector3(transform.position.x, 0.3984f, transform.position.z);
                Lab3D.mouseState = 0;
                gameObject.layer = 0;
                ShowLine.UseObj = null;
                canXiFu = false;
            }

            // Clearing the velocities keeps the physics engine from carrying the lever away from
            // the position that was just set.
            rigid.velocity = Vector3.zero;
            rigid.angularVelocity = Vector3.zero;
        }

        // The measurement logic below runs only while the object is hung.
        if (!phy_zenvano_009_HangUp.instance.isHange)
        {
            return;
        }

        if (CameraMain_S.IsChange)
        {
            // Any change in position makes an entered length stale, so it is cleared and a hint is
            // shown.
            if (oldPos != transform.position)
            {
                if (phy_zenvano_009_BiaoGeData.l0Text.GetComponent<InputField>().text != string.Empty)
                {
                    phy_zenvano_009_BiaoGeData.TanHuangLengthNull();
                    phy_zenvano_009.TiShiKeDuChiBeiYiDong();
                }
            }
            oldPos = transform.position;
        }
        else if (Input.GetMouseButtonDown(0))
        {
            downPos = Input.mousePosition;
        }
        else if (Input.GetMouseButtonUp(0) && gameObject.layer == 8)
        {
            upPos = Input.mousePosition;

            Vector3 offPos = upPos - downPos;

            // downPos is zeroed after use, so one press clears the length at most once.
            if (offPos.magnitude != 0 && downPos != Vector3.zero)
            {
                downPos = Vector3.zero;
                if (phy_zenvano_009_BiaoGeData.l0Text.GetComponent<InputField>().text != string.Empty)
                {
                    phy_zenvano_009_BiaoGeData.TanHuangLengthNull();
                    phy_zenvano_009.TiShiKeDuChiBeiYiDong();
                }
            }
        }

        Vector3 zddfxg = phy_zenvano_009_HangUp.instance.hangTra.GetChild(1).GetChild(0).position;
        //计算当前杠杆的位置与目标杠杆位置 的差距
        float posYCha = zddfxg.y - (transform.position.y + 0.15f);
        // The gap is the hang point's y minus (lever y + 0.15). For example, 0.5562 − (0.4 + 0.15)
        // = 0.0062 falls in the window, so the length is recorded once and isGangChiMove stops
        // repeats.
        if (posYCha > 0.006f && posYCha < 0.0064f && isGangChiMove)
        {
            if (phy_zenvano_009_BiaoGeData.l0Text.GetComponent<InputField>().text == string.Empty)
            {
                phy_zenvano_009_BiaoGeData.TanHuangLength();
                isGangChiMove = false;
            }
        }
    }
    #endregion

    #region 方法
    IEnumerator GangChiYiDongJingZenvanoColse()
    {
        yield return new WaitForSeconds(5f);
        gangChiYiDongJingZenvano.gameObject.SetActive(false);
    }

    IEnumerator CanXiFuSetTrue()
    {
        // The flag is cleared before the wait, so further frames of the same drag do not start
        // another coroutine.
        isFirstChangeCanXiFu = false;
        yield return new WaitForSeconds(0.5f);
        canXiFu = true;
    }

    /// <summary>
    /// 重置仪器
    /// </summary>
    public void Reset()
    {
        // This restores only the transform. The velocities and snap flags keep their current
        // values.
        transform.position = resetPosition;
        transform.rotation = resetRotation;
    }
    #endregion
}
