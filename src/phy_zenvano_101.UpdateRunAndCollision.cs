/*
 * Moves two readout objects, yanShiQi and jiShiQi, and two bodies, left and right, along x, and
 * keeps timers, minimum gaps and collision readings for them, all from one per-frame Update. Each
 * frame it first restores resting poses and the right body's height. It then branches on
 * isSelectLookMove: the normal branch handles picks, drag releases, zone timers, gap keeping and
 * speed recording, and the select branch only watches for contact and waits for both readouts to
 * reach their targets. State is shared through static members of CameraMain_S, ShowLine and Lab3D
 * and through fields of the partial class. A final block turns a left click on a readout into
 * showing its move hint.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class phy_zenvano_101 : MonoBehaviour
{
    /// <summary>
    /// Several paths return early, after a layer-8 release or on leaving select mode, and this
    /// skips the click handling at the end of the method for that frame.
    /// </summary>
    void Update()
    {
        // While the camera is not changing, this puts both readouts back on their target poses and
        // resets both bodies' rotations every frame, before any other logic runs, so later
        // distance checks find the readouts already in place.
        if (!CameraMain_S.IsChange) {
            yanShiQi.position = targetPosYSQ;
            jiShiQi.position = targetPosJSQ;
            yanShiQi.rotation = targetRot;
            jiShiQi.rotation = targetRot;
            right.localEulerAngles = resetLocalEulerAngel;
            left.localEulerAngles = resetLocalEulerAngel;
        }
        // Pins the right body to height rightUpPosY, and ShowLine.UseObj is cleared only when a
        // correction is needed.
        if (right.position.y != rightUpPosY)
        {
            right.position = new Vector3(right.position.x, rightUpPosY, right.position.z);
            ShowLine.UseObj = null;
        }
        if (!isSelectLookMove)
        {
            if (isStart)
            {
                if (!CameraMain_S.IsChange)
                {
                    // Each frame this closes a moveSpeed * deltaTime fraction of the remaining
                    // gap, so the motion slows near the target, and the snap ends it within 0.001
                    // units. Example: moveSpeed 5 at 0.02 s per frame closes 10% of the gap each
                    // frame.
                    if (Vector3.Distance(yanShiQi.position, targetPosYSQ) > 0.001f)
                    {
                        yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPosYSQ, moveSpeed * Time.deltaTime);//右边测得数回原位
                    }
                    else
                    {
                        yanShiQi.position = targetPosYSQ;
                    }
                }
            }
            else
            {
                if (Input.GetMouseButtonDown(0))
                {
                    if (!CameraMain_S.IsChange)
                    {
                        ShowLine.UseObj = null;
                        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
                        {
                            // A click on yanShiQi enters select mode from the next frame. In the
                            // same frame, the click block at the end of Update can show
                            // rightMoveText again and store it as ObjInHandforRay.
                            if (hit.collider.name == "yanShiQi")//如果点中右边测得数
                            {
                                rightMoveText.SetActive(false);
                                ShowLine.ObjInHandforRay = null;
                                isSelectLookMove = true;
                            }
                        }
                    }
                }
                if (Input.GetMouseButtonUp(0))
                {
                    if (!CameraMain_S.IsChange)
                    {
                        // mouseState 1 is a drag release: the held object is matched by name, hint
                        // texts are hidden, readouts snap back to their targets, and then the hold
                        // is cleared.
                        if (Lab3D.mouseState == 1)
                        {
                            if (ShowLine.ObjInHandforRay != null)
                            {
                                if (ShowLine.ObjInHandforRay.name == "leftMoveText")
                                {
                                    leftMoveText.SetActive(false);
                                }
                                else if (ShowLine.ObjInHandforRay.name == "yanShiQi")
                                {
                                    yanShiQi.position = targetPosYSQ;

                                }
                                else if (ShowLine.ObjInHandforRay.name == "jiShiQi")
                                {
                                    jiShiQi.position = targetPosJSQ;

                                }
                                else if (ShowLine.ObjInHandforRay.name == "rightMoveText")
                                {
                                    rightMoveText.SetActive(false);
                                }
                                ShowLine.ObjInHandforRay = null;
                            }
                        }
                        else if (Lab3D.mouseState == 0)
                        {
                            // A release while rightZhiLiangDir is on layer 8 only adds one to
                            // rightTiePianNum, then returns and skips tags, timers and the rest of
                            // Update.
                            if (rightZhiLiangDir.gameObject.layer == 8)
                            {
                                rightTiePianNum += 1;
                                ShowLine.UseObj = null;
                                return;
                            }
                            // Only the first readout carrying the tag from AiVF0Wc6T(114698) is
                            // handled, and retagging it means a later release no longer matches
                            // it. A nonzero late value arms the matching record flag, and a zero
                            // value writes the fixed text instead.
                            if (yanShiQi.tag == CheckUsedTag.AiVF0Wc6T(114698))
                            {
                                yanShiQi.tag = CheckUsedTag.AiVF0Wc6T(190494);
                                print("yanShiQi实验数" + v2Late);
                                if (v2Late != 0)
                                {
                                    isRecordT22 = true;

                                }
                                else
                                {
                                    rightText2.text = string.Format(CheckUsedTag.AiVF0Wc6T(281514));
                                }
                            }
                            else if (jiShiQi.tag == CheckUsedTag.AiVF0Wc6T(114698))
                            {
                                jiShiQi.tag = CheckUsedTag.AiVF0Wc6T(190494);
                                print("jiShiQi实验数" + v1Late);
                                if (v1Late != 0)
                                {
                                    isRecordT21 = true;
                                }
                                else
                                {
                                    rightText1.text = string.Format(CheckUsedTag.AiVF0Wc6T(281514));
                                }
                            }
                            // Runs on every mouseState 0 release that gets past the layer check,
                            // whether or not a tag matched.
                            UpdataLeftTiePian();
                        }
                    }
                    // Reached for every release that did not return early, whatever the mouse
                    // state.
                    ShowLine.UseObj = null;
                }
                if (!CameraMain_S.IsChange) {
                    //平移计时器
                    float rightZhiLiangDirX = rightZhiLiangDir.position.x;
                    // While rightZhiLiangDir is past rightJiGuang's x minus half of zheGuangPian,
                    // t12 grows at half the frame time. Example: zheGuangPian 0.1 with
                    // rightJiGuang at x = 2 gives a threshold of 1.95, and one second past it adds
                    // 0.5. Outside the zone, t12 resets to 0 and rightTc is refreshed.
                    if (rightZhiLiangDirX > rightJiGuang.position.x - zheGuangPian * 0.5f)
                    {
                        rightTc.max = new Vector3(rightTc.max.x, rightUpPosY, 0);
                        t12 += Time.deltaTime / 2;
                        rightText2.text = string.Format(CheckUsedTag.AiVF0Wc6T(281418), t12);

                    }
                    else
                    {
                        isRecordT22 = false;

                        rightTc.max = new Vector3(rightTc.max.x, 0.376f, 0);
                        t12 = 0;
                        rightText2.text = string.Format(CheckUsedTag.AiVF0Wc6T(281514));
                        rightTc.Refresh();
                    }
                    float leftZhiLiangDirX = leftZhiLiangDir.position.x;
                    // The left side is tested against the same rightJiGuang threshold, using t21,
                    // leftTc and leftText2.
                    if (leftZhiLiangDirX > rightJiGuang.position.x - zheGuangPian * 0.5f)
                    {
                        leftTc.max = new Vector3(leftTc.max.x, rightUpPosY, 0);
                        t21 += Time.deltaTime / 2;
                        leftText2.text = string.Format(CheckUsedTag.AiVF0Wc6T(281330), t21);
                    }
                    else
                    {
                        leftTc.max = new Vector3(leftTc.max.x, 0.376f, 0);
                        t21 = 0;
                        leftText2.text = string.Format(CheckUsedTag.AiVF0Wc6T(281486));
                        // Once t22 is positive, leaving the zone shows |zheGuangPian / v2Late| and
                        // arms isRecordT21. Example: 0.05 and -0.25 show 0.2.
                        if (t22 > 0)
                        {
                            isRecordT21 = true;
                            leftText2.text = string.Format(CheckUsedTag.AiVF0Wc6T(281330), Mathf.Abs(zheGuangPian / v2Late));
                            UpdataLeftTiePian();
                        }
                        leftTc.Refresh();
                    }
                    float leftDirX = left.position.x;
                    // If left is closer than leftRightPush to rightZhiLiang, rightZhiLiangDir is
                    // held leftRightPush to the right of right; otherwise it tracks rightZhiLiang.
                    if (leftDirX - rightZhiLiang.position.x < leftRightPush)
                    {
                        rightZhiLiangDir.position = right.position + Vector3.right * leftRightPush;
                    }
                    else
                    {
                        rightZhiLiangDir.position = rightZhiLiang.position;
                    }

                    float leftDirX2 = left.position.x;
                    // The NoRecordBefore flags use a margin about 11% wider than leftRightPush: a
                    // push of 0.2 sets the flag for gaps under 0.22222.
                    if (leftDirX2 - rightZhiLiang.position.x < leftRightPush * 1.1111f)
                    {
                        leftNoRecordBefore = true;
                    }
                    else
                    {
                        leftNoRecordBefore = false;
                    }


                    float rightZhiLiang2X = right.position.x;
                    // Keeps left at least leftRightPush behind right by moving only left. After
                    // this correction the gap equals leftRightPush, so for a positive push
                    // rightNoRecordBefore is set in the same frame.
                    if (rightZhiLiang2X - left.position.x < leftRightPush)
                    {
                        left.position = right.position - Vector3.right * leftRightPush;
                    }
                    float rightZhiLiang2X2 = right.position.x;
                    if (rightZhiLiang2X2 - left.position.x < leftRightPush * 1.1111f)
                    {
                        rightNoRecordBefore = true;
                    }
                    else
                    {
                        rightNoRecordBefore = false;
                    }



                    //碰撞切换
                    if (v1Slider.value < vZeroOffset)
                    {
                        // If v1Slider is below vZeroOffset, left's x and the v2 slider are used;
                        // otherwise rightJiGuang's x and the v1 slider are used. SetNumber
                        // receives |zheGuangPian / slider|, so 0.1 over -0.5 gives 0.2, and this
                        // repeats every frame the test holds.
                        if (left.position.x - rightPengZhuangBackPosX < 0.5f * zheGuangPian)
                        {
                            SetNumber(Mathf.Abs(zheGuangPian / v2Slider.value));
                            UpdataRightTiePian();
                        }
                    }
                    else
                    {
                        if (rightJiGuang.position.x - rightPengZhuangBackPosX < 0.5f * zheGuangPian)
                        {
                            SetNumber(Mathf.Abs(zheGuangPian / v1Slider.value));
                            UpdataRightTiePian();
                        }
                    }
                    //左边碰撞
                    if (Vector3.Distance(left.position, rightZhiLiang.position) < 0.001f)
                    {

                    }
                    else if (leftPengZhuangForwardCheck && leftRecordT22 < v2Late)
                    {
                        // At most one reading is stored per frame, and only if it exceeds the
                        // stored one, so these keep the largest late value seen since their flag
                        // was armed. Nothing is stored while left and rightZhiLiang coincide
                        // within 0.001.
                        leftPengZhuangForwardCheck = false;
                        leftRecordT22 = v2Late;
                    }
                    else if (rightPengZhuangBackCheck && rightRecordT12 < v1Late)
                    {
                        rightPengZhuangBackCheck = false;
                        rightRecordT12 = v1Late;
                    }
                    // leftDirX2 was read before left could be moved by the gap keeping above.
                    // Flags armed here are consumed by the record step from the next frame on.
                    if(leftDirX2 >= rightPengZhuangForwardPosX) {
                        leftPengZhuangForwardCheck = true;
                    }
                    if (rightZhiLiang2X2 <= leftPengZhuangBackPosX)
                    {
                        rightPengZhuangBackCheck = true;
                    }
                }
                else
                {

                    // When the camera is changing, contact means a gap under 0.2 units from either
                    // side. isPengZhuang latches, so only the first contact in this branch writes
                    // a text.
                    float leftDirX = left.position.x;
                    if (leftDirX - rightZhiLiang.position.x < 0.2f)
                    {
                        if (!isPengZhuang)
                        {
                            isPengZhuang = true;
                            if (v2Late != 0)
                            {
                                isRecordT11 = true;
                                leftText1.text = string.Format(CheckUsedTag.AiVF0Wc6T(281330), t11);
                            }
                            else
                            {
                                rightText1.text = string.Format(CheckUsedTag.AiVF0Wc6T(281418), Mathf.Abs(zheGuangPian / v1Slider.value));
                            }
                        }
                    }
                    // This branch arms leftPengZhuangBackCheck and rightPengZhuangForwardCheck,
                    // not the Forward/Back pair that is consumed in the branch above.
                    if (leftDirX >= rightPengZhuangBackPosX)
                    {
                        leftPengZhuangBackCheck = true;
                    }
                    float rightZhiLiang2X = right.position.x;
                    if (rightZhiLiang2X - left.position.x < 0.2f)
                    {
                        if (!isPengZhuang)
                        {
                            isPengZhuang = true;
                            if (v2Late != 0)
                            {
                                isRecordT11 = true;
                                leftText1.text = string.Format(CheckUsedTag.AiVF0Wc6T(281330), t11);
                            }
                            else
                            {
                                rightText1.text = string.Format(CheckUsedTag.AiVF0Wc6T(281418), Mathf.Abs(zheGuangPian / v1Slider.value));
                            }
                        }
                    }
                    if (rightZhiLiang2X <= leftPengZhuangForwardPosX)
                    {
                        rightPengZhuangForwardCheck = true;
                    }
                }
            }
        }
        else
        {
            // In select mode the same 0.2-unit contact test is keyed on v1Late and isRecordT12,
            // and each side writes to a different text.
            float leftDirX = left.position.x;
            if (leftDirX - rightZhiLiang.position.x < 0.2f)
            {
                if (!isPengZhuang)
                {
                    isPengZhuang = true;
                    if (v1Late != 0)
                    {
                        isRecordT12 = true;
                        leftText2.text = string.Format(CheckUsedTag.AiVF0Wc6T(281330));
                    }
                    else
                    {
                        rightText2.text = string.Format(CheckUsedTag.AiVF0Wc6T(281514));
                    }
                }
            }
            float rightZhiLiang2X = right.position.x;
            if (rightZhiLiang2X - left.position.x < 0.2f)
            {
                if (!isPengZhuang)
                {
                    isPengZhuang = true;
                    if (v1Late != 0)
                    {
                        isRecordT12 = true;
                        rightText2.text = string.Format(CheckUsedTag.AiVF0Wc6T(281450));
                    }
                    else
                    {
                        leftText2.text = string.Format(CheckUsedTag.AiVF0Wc6T(281486));
                    }
                }
            }
            // These are the distances, not speeds, of the readouts from their targets. When the
            // camera is not changing, the snap at the top of Update makes both zero in the same
            // frame.
            float spdJsq = (jiShiQi.position - targetPosJSQ).magnitude;
            float spdYsq = (yanShiQi.position - targetPosYSQ).magnitude;
            if (spdJsq < 0.001f)
            {
                if (spdYsq < 0.001f)
                {
                    isSelectLookMove = false;
                    ShowLine.ObjInHandforRay = null;
                    rightMoveText.SetActive(false);
                    if (isKaiGuan)
                        isKaiGuan = false;
                    // Returning here skips the click block below for this frame.
                    return;
                }
            }
        }

        // Runs on any left click that was not cut off by an early return. It shows the hint of the
        // object that was hit and stores it so that a later mouseState 1 release can hide it by
        // name.
        if (Input.GetMouseButtonDown(0))
        {
            ShowLine.UseObj = null;
            if (!CameraMain_S.IsChange)
            {
                if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
                {
                    if (hit.collider.name == "jiShiQiFollow")
                    {
                        rightMoveText.SetActive(false);
                        ShowLine.ObjInHandforRay = null;
                        leftMoveText.SetActive(true);
                        ShowLine.ObjInHandforRay = leftMoveText;
                    }
                    else if (hit.collider.name == "yanShiQi")
                    {
                        leftMoveText.SetActive(false);
                        ShowLine.ObjInHandforRay = null;
                        rightMoveText.SetActive(true);
                        ShowLine.ObjInHandforRay = rightMoveText;
                    }
                }
            }
            if (Input.GetMouseButtonDown(0))
            {
                if (isStart)
                {
                    // This runs whenever isStart is set, even while the camera is changing.
                    TiShiStop();
                }
            }
        }
    }
}
