/*
 * Constrains a draggable object along x by choosing TCControler bounds each frame from where it
 * sits relative to jingDianJi, dianRongQiLeft and dianRongQiRight. Above y 0.4 fixed bounds apply;
 * below, one of four x ranges picks the bounds, and the range between the two plates sets
 * isBetween, which phy_zenvano_029_DianRongQiLeft reads. SetTC writes bounds and calls Refresh
 * only when a value moves by more than 0.01. Dragging runs while Lab3D.mouseState is 1 and the
 * layer is 8, with StartMove and StopMove called once at its start and end.
 */
using DG.Tweening;
using System.Linq;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using zSpace.Core;

public class phy_zenvano_029_DianJieZhi : MonoBehaviour {
    private bool isMoving;
    public bool isBetween;

    public Transform cube;
    public Transform nameText;
    public Transform dianRongQiLeft;
    public Transform dianRongQiRight;
    public Transform jingDianJi;
    public float offset;
    public Transform message;

    private TCControler tc;
    private Rigidbody rb;
    private float min;
    private float max;

    private float x; // 当前 x 坐标

    // 是否改变过 TC
    // 因为这个状态在穿透接触点状态下不能改变
    private bool doesChange_TC;

    void Start () {
        rb = GetComponent<Rigidbody> ();
        tc = GetComponent<TCControler> ();
        isBetween = false;
        min = 0;
        max = 0;
        x = 0;
        isMoving = false;
        doesChange_TC = false;
    }

    void Update() {
        // Velocity is cleared every frame, so the body's position changes only through code, never
        // through leftover velocity.
        rb.velocity = Vector3.zero;

        // The first frame of a drag calls StartMove, later frames call OnMove, and the first frame
        // after it calls StopMove once.
        if (Lab3D.mouseState == 1 && gameObject.layer == 8) {
            if (isMoving) {
                OnMove ();
            } else {
                isMoving = true;
                StartMove ();
            }
        } else if (isMoving) {
            isMoving = false;
            StopMove ();
        }

        if (transform.position.y > 0.4f) {
            // isBetween is cleared only here, when y is above 0.4.
            isBetween = false;

            // 刷新一下要不然会有异常运动
            if (tc.min.x != -1 || tc.max.x != 0.4f) {
                tc.min.x = -1;
                tc.max.x = 0.4f;
                tc.min.y = 0;
                tc.Refresh ();
            }
        } else {
            // An x below -1 or above 0.4 matches no branch and leaves the bounds unchanged.
            x = transform.position.x;

            if (x >= -1 && x < jingDianJi.position.x) {
                // With jingDianJi at -0.6, max = Min(-0.4, -0.7) = -0.7, giving bounds -1 to -0.7.
                max = Mathf.Min (-0.4f, jingDianJi.position.x - 0.1f);
                SetTC (-1, max);
            } else if (x >= jingDianJi.position.x && x < dianRongQiLeft.position.x) {
                // With jingDianJi at -0.6, dianRongQiLeft at -0.2 and offset 0.05, the bounds
                // become Max(-0.8, -0.5) = -0.5 to Min(-0.1, -0.25) = -0.25.
                min = Mathf.Max (-0.8f, jingDianJi.position.x + 0.1f);
                max = Mathf.Min (-0.1f, dianRongQiLeft.position.x - offset);
                SetTC (min, max);
            } else if (x >= dianRongQiLeft.position.x && x <= dianRongQiRight.position.x) {
                // x 在两个接触点之间
                isBetween = true;

                // With a gap of 0.085 or less, min and max are pinned to one point 0.01 right of
                // dianRongQiLeft, leaving no x travel, and min.y rises to 0.13.
                if (dianRongQiRight.position.x - dianRongQiLeft.position.x <= 0.085f) {
                    float pos = dianRongQiLeft.position.x + 0.01f;
                    if (Mathf.Abs (tc.min.x - pos) > 0.01f) {
                        tc.min.x = tc.max.x = pos;
                        tc.min.y = 0.13f;
                        tc.Refresh ();
                    }
                } else if (Mathf.Abs (dianRongQiLeft.position.x + offset - tc.min.x) > 0.01f
                    || Mathf.Abs (dianRongQiRight.position.x - offset - tc.max.x) > 0.01f) {
                    tc.min.x = dianRongQiLeft.position.x + offset;
                    tc.max.x = dianRongQiRight.position.x - offset;
                    tc.min.y = 0.13f;
                    tc.Refresh ();
                }
            } else if (x > dianRongQiRight.position.x && x <= 0.4f) {
                min = Mathf.Max (0.1f, dianRongQiRight.position.x + offset);
                SetTC (min, 0.4f);
            }
        }
    }

    /// <summary>
    /// With the current position, it set the tc.
    /// </summary>
    /// <param name="xMin">X minimum.</param>
    /// <param name="xMax">X max.</param>
    private void SetTC(float xMin, float xMax) {
        // The flag is reset on each call, so Refresh runs only when this call changed a bound.
        doesChange_TC = false;

        if (Mathf.Abs (tc.min.x - xMin) > 0.01f) {
            doesChange_TC = true;
            tc.min.x = xMin;
        }
        if (Mathf.Abs (tc.max.x - xMax) > 0.01f) {
            doesChange_TC = true;
            tc.max.x = xMax;
        }

        if (doesChange_TC) {
            tc.Refresh ();
        }
    }

    /// <summary>
    /// Starts the move.
    /// </summary>
    private void StartMove() {

        // 提示电介质对电场的影响
        phy_zenvano_029.TiShiJieDianChangShu ();

        // The cube is lifted by 0.15 and turned to 90 degrees only while its z angle is exactly 0,
        // so later drags skip this while it stays turned.
        if (cube.eulerAngles.z == 0) {
            Vector3 pos = cube.position;
            pos += new Vector3 (0, 0.15f, 0);
            cube.position = pos;
            cube.eulerAngles = new Vector3 (0, 0, 90);
            nameText.localPosition = new Vector3(0, 0.2f, 0);
        }
    }

    private void OnMove() {
        
    }

    /// <summary>
    /// Stops the move.
    /// </summary>
    private void StopMove() {

        // The message is cleared only while it is active in the hierarchy.
        if (message.gameObject.activeInHierarchy) {
            TiShiCtrl.instance.TiShiMess (string.Empty, 0f);
        }

        // Moving off layer 8 stops the drag condition in Update from matching again.
        gameObject.layer = 0;

        ShowLine.UseObj = null;
	}
}
