/*
 * Moves a cart along its local z axis in physics steps, slowing it by carASpeed and, while the
 * timer flag is on, dropping dot copies under dotTra. Once the cart falls back below z 0.08, the
 * cart and zhiDai are reset, and the scene switches between two groups of objects. The flag
 * isJiShiQiStart is shared with the slider handlers, which keep startSlider and vrstartSlider in
 * step and set jiShiQiButton and the light emission to match.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;


public partial class phy_zenvano_012 : MonoBehaviour {

    /// <summary>
    /// Waits one frame, then ends without doing anything else.
    /// </summary>
    IEnumerator SetJianTouSZero() {
        yield return null;
    }

    public void LateUpdate() {
    }

    public void FixedUpdate() {
        // Nothing runs while carASpeed is zero or negative. The reset branch flips its sign, so
        // after one reset the cart stays still until carASpeed is made positive again.
        if (carASpeed > 0) {
            Vector3 carLocalPos = car.localPosition;
            if (carLocalPos.z >= 0.08f) {
                // Takes carASpeed times the step length off the velocity along car.right each
                // step. For example, carASpeed 2 with a 0.02 s step removes 0.04 per step.
                carRigid.velocity -= car.right.normalized * (carASpeed * Time.fixedDeltaTime);

                // Dots appear only once the cart's local z reaches 0.21 and the timer flag is on.
                if (car.localPosition.z >= 0.21f && isJiShiQiStart) {
                    Vector3 dotPos = new Vector3(jiShiQi.position.x,
                        jiShiQi.position.y + 0.0175f + 0.0004f, 0.007150429f);
                    // Unity's Vector3 equality allows tiny differences. If the newest dot already
                    // sits at this point, no duplicate is made, so one dot is placed per distinct
                    // jiShiQi height.
                    if (dotTra.childCount > 0 && dotTra.GetChild(dotTra.childCount - 1).position == dotPos)
                        return;

                    // The world position is set before SetParent, which keeps the world pose, so
                    // the dot stays at dotPos.
                    Transform newDot = Instantiate(blackDot);
                    newDot.gameObject.SetActive(true);
                    newDot.position = dotPos;
                    newDot.SetParent(dotTra);
                }
            }
            else {
                // Below z 0.08 the cart stops, carASpeed changes sign and the cart goes back to
                // its saved local position.
                carRigid.velocity = Vector3.zero;
                carASpeed = -carASpeed;
                car.localPosition = carResetLocalPos;

                zhiDai.parent = null;
                zhiDai.rotation = Quaternion.Euler(0, 180, 0);
                zhiDai.position = new Vector3(-0.3f, 0, 0);
                zhiDai.GetComponent<BoxCollider>().enabled = true;

                // The delayed switch is scheduled only when startSlider reads exactly 1.
                if (startSlider.value == 1) {
                    StartCoroutine(WaitShowCloseDaDian());
                }

                OnlyShowZhiDaiAndZhiChi();
            }
        }
    }

    private IEnumerator WaitShowCloseDaDian() {
        // Waits 30 seconds of scaled game time, then runs both display methods in this order.
        yield return new WaitForSeconds(30);

        ShowYanShiQi();
        OnlyShowZhiDaiAndZhiChi();
    }

    /// <summary>
    /// Does nothing when isAandF is true. Otherwise it calls ChangeFTishi if the Text found at this
    /// fixed child path under biao3 is non-empty. The path needs that exact hierarchy.
    /// </summary>
    public void AandMChangeMassTiShi() {
        if (isAandF)
            return;

        if (biao3.GetChild(1).GetChild(3).GetChild(1).GetChild(0).GetChild(1).GetComponent<Text>().text != string.Empty)
            ChangeFTishi();
    }

    /// <summary>
    /// Mirrors the method above: it acts only when isAandF is true and reads a different path under
    /// biao2.
    /// </summary>
    public void AandFChangeMassTiShi() {
        if (!isAandF)
            return;

        if (biao2.GetChild(1).GetChild(4).GetChild(1).GetChild(0).GetChild(1).GetComponent<Text>().text != string.Empty)
            ChangeMassTishi();
    }

    /// <summary>
    /// 只显示支带 和 支尺
    /// </summary>
    void OnlyShowZhiDaiAndZhiChi() {
        // Shows gangChi and hides every object that ShowYanShiQi turns on.
        gangChi.gameObject.SetActive(true);

        Lab3D.UpdatePlayerAndPlayerControl();

        yanShiQi.gameObject.SetActive(false);
        chaZuo.gameObject.SetActive(false);
        lineTra.gameObject.SetActive(false);
        blackLine.gameObject.SetActive(false);
        leftDir.gameObject.SetActive(false);
        gouMa20.gameObject.SetActive(false);
        gouMa21.gameObject.SetActive(false);
        gouMa22.gameObject.SetActive(false);
        gouMa23.gameObject.SetActive(false);
        gouMa24.gameObject.SetActive(false);
        gouMa25.gameObject.SetActive(false);
        text2g.gameObject.SetActive(false);
        gouMa501.gameObject.SetActive(false);
        gouMa502.gameObject.SetActive(false);
        gouMa503.gameObject.SetActive(false);
        gouMa504.gameObject.SetActive(false);
        gouMa505.gameObject.SetActive(false);
        gouMa506.gameObject.SetActive(false);
    }

    void ShowYanShiQi() {
        // SetParent keeps the world pose, so localScale is then forced to one under the cart.
        zhiDai.SetParent(car);
        zhiDai.localScale = Vector3.one;

        gangChi.gameObject.SetActive(false);
        gangChi.localScale = gangchiResetLocalScale;
        gangChi.position = gangchiResetPos;
        gangChi.rotation = Quaternion.Euler(0, 180, 0);

        yanShiQi.gameObject.SetActive(true);
        chaZuo.gameObject.SetActive(true);

        lineTra.gameObject.SetActive(true);
        // The spline meshes are refreshed after their objects are activated.
        lineTra.GetChild(1).GetComponent<SplinePathMeshBuilder>().Refresh();
        blackLine.gameObject.SetActive(true);
        blackLine.GetComponent<SplinePathMeshBuilder>().Refresh();
        leftDir.gameObject.SetActive(true);

        gouMa20.gameObject.SetActive(true);
        gouMa21.gameObject.SetActive(true);
        gouMa22.gameObject.SetActive(true);
        gouMa23.gameObject.SetActive(true);
        gouMa24.gameObject.SetActive(true);
        gouMa25.gameObject.SetActive(true);
        text2g.gameObject.SetActive(true);
        gouMa501.gameObject.SetActive(true);
        gouMa502.gameObject.SetActive(true);
        gouMa503.gameObject.SetActive(true);
        gouMa504.gameObject.SetActive(true);
        gouMa505.gameObject.SetActive(true);
        gouMa506.gameObject.SetActive(true);
    }

    /// <summary>
    /// index counts red dots from 1. Returns the child index of the index-th red dot, or -1 if
    /// there are fewer red dots. Zero or a negative index always gives -1. Every child needs a
    /// phy_zenvano_012_Dot component.
    /// </summary>
    public int GetDotTraChild(int index) {
        int redCount = 0;
        for (int i = 0; i < dotTra.childCount; i++) {
            if (!dotTra.GetChild(i).GetComponent<phy_zenvano_012_Dot>().isRed)
                continue;

            redCount++;
            // With red flags [false, true, true], index 2 returns child 2.
            if (redCount == index) {
                return i;
            }
        }

        return -1;
    }

    void JiShiQiButtonChangePos() {
        // The flag picks the button x, either -0.107 with red emission or -0.0825 with black, and
        // both sliders are set to the same value.
        if (isJiShiQiStart) {
            jiShiQiButton.localPosition = new Vector3(-0.107f, jiShiQiButton.localPosition.y,
                jiShiQiButton.localPosition.z);
            lightMat.SetColor("_EmissionColor", new Color(1f, 0f, 0f));

            startSlider.value = 1;
            vrstartSlider.value = 1;
        }
        else {
            jiShiQiButton.localPosition = new Vector3(-0.0825f, jiShiQiButton.localPosition.y,
                jiShiQiButton.localPosition.z);
            lightMat.SetColor("_EmissionColor", new Color(0f, 0f, 0f));

            startSlider.value = 0;
            vrstartSlider.value = 0;
        }
    }

    /// <summary>
    /// 手推车
    /// </summary>
    public void HandPushCarAnim() {
        // Each frame the hand moves deltaTime times 4 of the way that is left. At 60 fps that is
        // about 6.7%. It finishes once the x gap is under 0.001, then the hand is hidden and put
        // back at its reset position.
        hand.position = Vector3.Lerp(hand.position, handDestPostion, Time.deltaTime * 4);

        if (Mathf.Abs(handDestPostion.x - hand.position.x) < 0.001f) {
            isClickHand = false;
            hand.gameObject.SetActive(false);
            hand.position = handResetPostion;
        }
    }

    public void OnChangeValueJiShiQi() {
        // When isBalance is false or deskLine is active, the timer is forced off and both sliders
        // return to 0.
        if (!isBalance || deskLine.gameObject.activeSelf) {
            isJiShiQiStart = false;
            JiShiQiButtonChangePos();

            startSlider.value = 0;
            vrstartSlider.value = 0;
            return;
        }

        // Values other than 0 or 1 leave the flag as it is but still reapply the button state.
        if (startSlider.value == 0) {
            vrstartSlider.value = 0;
            isJiShiQiStart = false;
        }
        else if (startSlider.value == 1) {
            vrstartSlider.value = 1;
            isJiShiQiStart = true;
        }

        JiShiQiButtonChangePos();
    }

    public void OnChangeValueJiShiQiVR(float f) {
        if (!isBalance || deskLine.gameObject.activeSelf) {
            isJiShiQiStart = false;
            JiShiQiButtonChangePos();

            startSlider.value = 0;
            vrstartSlider.value = 0;
            return;
        }

        // Reads vrstartSlider.value directly and copies it to startSlider.
        if (vrstartSlider.value == 1) {
            startSlider.value = 1;
            isJiShiQiStart = true;
        }
        else if (vrstartSlider.value == 0) {
            startSlider.value = 0;
            isJiShiQiStart = false;
        }

        JiShiQiButtonChangePos();
    }
}
