/*
 * Runs the cart-and-timer stage of the experiment: ReleaseCar checks the setup, records the cart
 * mass and arms the run, and then FixedUpdate pushes the cart and stamps dots on the paper tape
 * each physics step while the timer switch is on. OpenOnOff toggles that switch and keeps both
 * sliders in step with it. RefreshDaDian undoes a finished run once the tape has been detached.
 * The cart is pulled either by a hanging mass (MethordIsChange) or by a spring force that decays
 * until the target speed for the chosen spring count is reached.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_zenvano_021 : MonoBehaviour
{
    private void FixedUpdate()
    {
        if (!Instance021.instance.IsStart)
        {
            return;
        }
        // Fixed at 0.02 s, so there are 50 physics steps per second, and the /50 and /100 force
        // decay in ReleaseCar lasts 1 s or 2 s.
        Time.fixedDeltaTime = 0.02f;
        if (OnOffIsOpen)
        {
            Vector3 carPosition = Car.transform.localPosition;
            if (carPosition.z >= 0.2f && TheCarKnock)
            {
                KnockAtPaper();
            }
            else
            {
                // Once the cart is below z 0.2, TheCarKnock stays false, so no more dots are
                // stamped until ReleaseCar sets it again.
                TheCarKnock = false;
            }
        }
        if (!TheCarMove)
        {
            return;
        }
        Vector3 releasePosition = ReleaseCarObj.transform.localPosition;
        if (releasePosition.x != -0.0187f)
        {
            // Slides the release part toward x -0.0187 by at most 0.1 per step, with y and z held
            // fixed.
            ReleaseCarObj.transform.localPosition = new Vector3(Mathf.MoveTowards(releasePosition.x, -0.0187f, 0.1f), -0.0216f, 1.2137f);
        }
        if (MethordIsChange)
        {
            // Hanging-mass mode applies a constant weight force, GoMaMass times 9.8, and skips the
            // spring logic.
            CarRigid.AddForce(-Car.transform.right * GoMaMass * 9.8f);
            return;
        }
        CarRigid.AddForce(-Car.transform.right * TotalSpringForce);
        if (TotalSpringForce > 0.0f)
        {
            Vector3 carVelocity = CarRigid.velocity;
            // Indexes by SpringNum - 1, so SpringNum must be at least 1. ReleaseCar refuses to
            // start spring mode when it is 0.
            if (carVelocity.magnitude < ListTheCarLastSpeed[SpringNum - 1])
            {
                TotalSpringForce -= DeletForcePerframe;
                // Rounding to two decimals keeps the stepped value on a 0.01 grid for the zero
                // test below. For example, with a force of 2 and a step of 0.04, it reaches 0
                // after 50 steps.
                TotalSpringForce = float.Parse(TotalSpringForce.ToString("f2"));
            }
            else
            {
                // When the cart already reaches the target speed, the force is dropped at once.
                TotalSpringForce = 0.0f;
            }
        }
        if (TotalSpringForce == 0.0f)
        {
            // With no force left, the speed is pinned to the target speed for this spring count,
            // so the cart then moves at a constant rate.
            CarRigid.velocity = -Car.transform.right.normalized * ListTheCarLastSpeed[SpringNum - 1];
        }
    }

    //点击手时的动画效果
    public void HandPushCarAnim()
    {
        // Each call closes a quarter of the remaining gap per second of frame time, so the hand
        // slows as it nears the target.
        hand.transform.position = Vector3.Lerp(hand.transform.position, handDestPostion, Time.deltaTime * 4);
        float targetX = handDestPostion.x;
        Vector3 handPosition = hand.transform.position;
        // The animation ends when the hand is within 0.001 of the target in x. The hand is then
        // hidden and moved back to its start point.
        if (Mathf.Abs(targetX - handPosition.x) < 0.001f)
        {
            isClickHand = false;
            CanShowTiShi = true;
            hand.gameObject.SetActive(false);
            hand.transform.position = handMoveStartPostion;
        }
    }

    //当点击开关液压杆的时候
    public void OpenOnOff()
    {
        // isChanging is true only while the sliders are being written below, so a call that
        // re-enters during those writes returns at once.
        if (isChanging)
        {
            return;
        }
        if (!isBalance)
        {
            // Without balanced friction the switch cannot turn on, so both sliders snap back to 0.
            OpenSlider.value = 0;
            OpenSliderVR.value = 0;
            return;
        }
        if (!OnOffIsOpen)
        {
            OnOffIsOpen = true;
            OnOff_Object015InTieJiaTai.transform.localEulerAngles += new Vector3(0, 180, 0);
            Light_Sphere001InTieJiaTai.transform.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 0, 0));
            isChanging = true;
            OpenSlider.value = 1;
            OpenSliderVR.value = 1;
            isChanging = false;
        }
        else
        {
            OnOffIsOpen = false;
            OnOff_Object015InTieJiaTai.transform.localEulerAngles += new Vector3(0, 180, 0);
            Light_Sphere001InTieJiaTai.transform.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(0, 0, 0));
            isChanging = true;
            OpenSlider.value = 0;
            OpenSliderVR.value = 0;
            isChanging = false;
            // The tape hint shows only once, on the first switch-off after the tape has been
            // detached. RefreshDaDian clears isFirst again.
            if (!isFirst && PaperTape.transform.parent == null)
            {
                isFirst = true;
                TiShiDianJiZhiDai();
            }
        }
    }

    //点击脱纸带时
    public void ReleaseCar()
    {
        if (!isBalance)
        {
            TiShiXianPingHengMoCa();
            return;
        }
        if (TheCarMove && GuiDao.activeSelf)
        {
            TiShiXiaoCheHuiWei();
            return;
        }
        if (!MethordIsChange && SpringNum == 0)
        {
            TiShiTuoYiGengXiangPiJin();
            return;
        }
        for (int i = 0; i < Instance021.instance.ListGouMa.Count; i++)
        {
            // Only weights flagged as in the cart are parented to it, so they ride along with the
            // cart.
            if (Instance021.instance.ListGouMa[i].GetComponent<GouMaMoveCtrl021>().GouMaInTheCar)
            {
                Instance021.instance.ListGouMa[i].transform.SetParent(Car.transform);
            }
        }
        // A changed total mass makes the recorded data invalid, so both tables and the settings
        // panel are cleared.
        if (!Mathf.Approximately(Instance021.instance.RecordCarMass, TheCarMass + AddCarMass))
        {
            Instance021.instance._DataCtrl021.TableOneClear();
            Instance021.instance._DataCtrl021.TableTwoClear();
            Instance021.instance._DataCtrl021.panelSetting.OnButtonClearClick();
            Instance021.instance._DataCtrl021.IsNiHeBtnDown = false;
        }
        Instance021.instance.RecordCarMass = TheCarMass + AddCarMass;
        TheCarMove = true;
        TheCarKnock = true;
        PointIndex = 0;
        if (MethordIsChange)
        {
            Instance021.instance.CiTieParent.transform.SetParent(GoMa_20.transform);
            Instance021.instance.text2g.gameObject.SetActive(false);
            gouma21.gameObject.SetActive(false);
            gouma22.gameObject.SetActive(false);
            gouma23.gameObject.SetActive(false);
            gouma24.gameObject.SetActive(false);
            gouma25.gameObject.SetActive(false);
        }
        else
        {
            TotalSpringForce = SpringForce * SpringNum;
            if (ListTheCarLastSpeed[SpringNum - 1] > 0.0f)
            {
                // The spring force is spent over 50 steps when the target speed is positive, and
                // over 100 steps otherwise.
                DeletForcePerframe = TotalSpringForce / 50;
            }
            else
            {
                DeletForcePerframe = TotalSpringForce / 100;
            }
        }
    }

    /// <summary>
    /// 撞击纸带
    /// </summary>
    public void KnockAtPaper()
    {
        GameObject dot = UnityEngine.Object.Instantiate(Point);
        dot.transform.localScale = new Vector3(0.001f, 0.00002f, 0.001f);
        dot.transform.SetParent(PaperTape.transform);
        // Position is set after parenting, so the dot lands at the template's world position on
        // the tape.
        dot.transform.position = Point.transform.position;
        dot.transform.localEulerAngles = new Vector3(0, 270, 0);
        dot.transform.GetComponent<PointIndexCtrl021>().PointIndex = PointIndex;
        if (!MethordIsChange)
        {
            dot.transform.GetComponent<PointIndexCtrl021>().PointText.transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(-6.5f, -1);
        }
        if (PointIndex == 0)
        {
            Vector3 localPosition = dot.transform.localPosition;
            // The first dot (index 0) is lifted to a fixed local height on the tape.
            dot.transform.localPosition = new Vector3(localPosition.x, 0.00035f, localPosition.z);
        }
        PointList.Add(dot);
        dot.SetActive(true);
        PointIndex++;
    }

    /// <summary>
    /// 重置打点实验
    /// </summary>
    public void RefreshDaDian()
    {
        // The reset runs only after the tape has been taken off, that is, when its parent is null.
        if (PaperTape.transform.parent != null)
        {
            return;
        }
        RuleObj.SetActive(false);
        IsSelectedPointZero = false;
        SelectPointEnd = false;
        isFirst = false;
        TiShiCtrl.instance._Message.gameObject.SetActive(false);
        PaperTape.transform.localScale = Vector3.one;
        PaperTape.GetComponent<BoxCollider>().enabled = false;
        RuleObj.transform.localScale = new Vector3(1.689f, 0.81f, 1.689f);
        RuleObj.transform.localEulerAngles = new Vector3(0, 180, 0);
        CarEndMove(true);
        if (MethordIsChange)
        {
            // In hanging-mass mode, a new cart mass is drawn and the magnet is detached from the
            // hanging mass.
            RandomCarMass();
            Instance021.instance.CiTieParent.transform.SetParent(null);
        }
        MainCamera.transform.position = new Vector3(0.7f, 0.4f, -1);
        Lab3D.labScene.lookAtPositionNow1 = new Vector3(0.7f, 0.35f, 0);
        for (int i = 0; i < Instance021.instance.ListGouMa.Count; i++)
        {
            // All weights are unparented, which reverses the parenting done in ReleaseCar.
            Instance021.instance.ListGouMa[i].transform.SetParent(null);
        }
        if (MethordIsChange)
        {
            Instance021.instance.text2g.gameObject.SetActive(true);
            gouma21.gameObject.SetActive(true);
            gouma22.gameObject.SetActive(true);
            gouma23.gameObject.SetActive(true);
            gouma24.gameObject.SetActive(true);
            gouma25.gameObject.SetActive(true);
        }
        Lab3D.UpdatePlayerAndPlayerControl();
    }
}
