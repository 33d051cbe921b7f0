/*
 * Keeps the object's charge state in step with phy_zenvano_029_DianRongQiRight, bounds its x
 * travel, and turns gravity off while it is dragged. Each Update first runs CheckDianHe, then
 * derives x bounds from jingDianJi, dianJieZhi and dianRongQiRight and passes them to SetTC.
 * fuValue grows as the object nears dianRongQiRight. FixedUpdate zeroes velocity at every physics
 * step.
 */
using DG.Tweening;
using System.Linq;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using zSpace.Core;

public class phy_zenvano_029_DianRongQiLeft : MonoBehaviour {
    public bool doesDaiDian;

    public Transform dianHe;

    // 左侧面电荷密度
    public float fuValue;

    public Transform worldCanvas;

    public phy_zenvano_029_DianRongQiRight dianRongQiRight;
    public phy_zenvano_029_DianJieZhi dianJieZhi;
    public phy_zenvano_029_JingDianQi jingDianJi;

    public phy_zenvano_029_LineMgr1 line2;

    private TCControler tc;
    private Rigidbody rb;
    private bool isMoving;
    private float min;
    private float max;

    // 是否改变过 TC
    // 因为这个状态在穿透接触点状态下不能改变
    private bool doesChange_TC;

    // Use this for initialization
    void Start () {
        tc = GetComponent<TCControler>();
        rb = GetComponent<Rigidbody>();
        dianHe.gameObject.SetActive (false);
        doesDaiDian = false;
        fuValue = 0;
        min = 0;
        max =0;
        doesChange_TC = false;
    }
	
	// Update is called once per frame
	void Update () {
        CheckDianHe ();

        Vector3 v = dianJieZhi.transform.position;
        // dianJieZhi low and to the left also keeps min 0.03 right of it; with jingDianJi at -0.6
        // and dianJieZhi at -0.2, min = Max(-0.3, -0.5, -0.17) = -0.17.
        if (v.y < 0.4f && v.x < transform.position.x) {
            float[] arr = new float[3];
            arr [0] = -0.3f;
            arr [1] = jingDianJi.transform.position.x + 0.1f;
            arr [2] = dianJieZhi.transform.position.x + 0.03f;

            min = Mathf.Max (arr);
        } else {
            min = Mathf.Max (-0.3f, jingDianJi.transform.position.x + 0.1f);
        }

        // While dianJieZhi is between the plates, max stops 0.01 short of it instead of 0.034
        // short of dianRongQiRight.
        if (dianJieZhi.isBetween) {
            max = dianJieZhi.transform.position.x - 0.01f;
        } else {
            max = dianRongQiRight.transform.position.x - 0.034f;
        }

        SetTC (min, max);

        // Gravity is off only during a drag; the last branch restores it whenever no drag is
        // running.
        if (Lab3D.mouseState == 1 && gameObject.layer == 8) {
            if (!isMoving) {
                isMoving = true;
                rb.useGravity = false;
            }
        } else if (isMoving) {
            isMoving = false;
            gameObject.layer = 0;
            ShowLine.UseObj = null;
            rb.useGravity = true;
        } else if (!rb.useGravity) {
            rb.useGravity = true;
        }
	}

    void FixedUpdate() {
        rb.velocity = Vector3.zero;
    }

    /// <summary>
    /// Checks the dian he.
    /// </summary>
    void CheckDianHe() {
        // Charge state changes only while line2.state is down.
        if (line2.state == phy_zenvano_029_LineMgr1.State.down) {
            if (dianRongQiRight.doesDaiDian) {
                float distance = Mathf.Abs( transform.position.x - dianRongQiRight.transform.position.x);
                // Within 0.2, the first frame only sets doesDaiDian and shows dianHe; fuValue is
                // computed from the next frame on.
                if (distance <= 0.2f) {
                    if (doesDaiDian) {
                        // fuValue = 45 - 225 × distance: 0 gives 45, 0.1 gives 22.5, 0.2 gives 0.
                        fuValue = 45 - distance * 5 * 45;

                        fuValue = Mathf.Clamp (fuValue, 0, 45);
                    } else {
                        doesDaiDian = true;
                        dianHe.gameObject.SetActive (true);
                    }
                } else {
                    if (doesDaiDian) {
                        doesDaiDian = false;
                        dianHe.gameObject.SetActive (false);
                    }
                }
            } else {
                // An uncharged dianRongQiRight discharges this object.
                QuDian ();
            }
        }
    }

    void ShowDianHe(int count) {
    }

    /// <summary>
    /// 去电
    /// </summary>
    private void QuDian() {
        // QuDian acts only when charged, and it resets fuValue to 0.
        if (doesDaiDian) {
            doesDaiDian = false;
            dianHe.gameObject.SetActive (false);

            fuValue = 0;
        }
    }

    /// <summary>
    /// 触碰之外的清点
    /// </summary>
    public void ChuMo() {
        QuDian ();
    }


    /// <summary>
    /// Same tolerance rule as elsewhere: a bound is written only when it moves by more than 0.01,
    /// and Refresh runs only then.
    /// </summary>
    void SetTC(float xMin, float xMax) {
        doesChange_TC = false;

        if (Mathf.Abs (tc.max.x - xMax) > 0.01f) {
            doesChange_TC = true;
            tc.max.x = xMax;
        }
        if (Mathf.Abs (tc.min.x - xMin) > 0.01f) {
            doesChange_TC = true;
            tc.min.x = xMin;
        }

        if (doesChange_TC) {
            tc.Refresh ();
        }
    }
}
