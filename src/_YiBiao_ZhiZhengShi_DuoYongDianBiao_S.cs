/*
 * Simulates a needle multimeter as one voltage-source circuit cell whose EMF and internal
 * resistance follow the selected range, then animates the needle from that cell's solved current.
 * UpdateData pushes the range values into the cell and marks the circuit changed. FixedUpdate
 * samples current into a timed ring buffer for the AC ranges. AfterCircuitUpdate turns the current
 * into a target angle and moves the needle toward it with damped integration. Range, resistances,
 * zero adjustment and display flag are kept in fixed labObj data slots, and the property panel
 * reads them back in the same order.
 */
using Lab.Electrics.Kernel;
using UnityEngine;

public class _YiBiao_ZhiZhengShi_DuoYongDianBiao_S : ElectricsDevice
{
    #region 成员变量

    /// <summary>
    /// Selected range; its integer value also sets the knob's local Y rotation in degrees.
    /// </summary>
    public XuanNiuGear xuanNiuGear;
    /// <summary>
    /// Zero-adjust knob model, turned 5 degrees per fangdawei or suoxiaowei click.
    /// </summary>
    public GameObject gmeXuanNiuOuMuTiaoLing;

    /// <summary>
    /// Needle model, rotated about local Z to angle_current after each circuit update.
    /// </summary>
    public GameObject zhi_zhen;
    public GameObject xuan_niu;

    DampedVibrationMotion motion; // 震荡马达
    /// <summary>
    /// Written into cells[0].r by UpdateData for the current range.
    /// </summary>
    float r;     //阻抗
    float u;     //电动势
    float r_A = 0.1f;  //电源阻
    float r_V = 100000;  //电压表阻
    /// <summary>
    /// Cell current that puts the needle at full deflection. It is a divisor in AfterCircuitUpdate,
    /// so every range branch in UpdateData gives it a non-zero value.
    /// </summary>
    float fIMaxg;  //最大电流
    /// <summary>
    /// Multiplies the measured current on the ohm ranges only. Clicks and the property panel keep
    /// it within 0.937 to 1.063.
    /// </summary>
    float fTiaoLing = 1.063f; //调零

    float over_i; //超载范围

    float offset; //震荡范围
    /// <summary>
    /// Needle angle integrated across updates, clamped to the motion range.
    /// </summary>
    float angle_current; //当前角度
    float angle_stable; //稳恒角度
    /// <summary>
    /// Needle angular velocity, carried between AfterCircuitUpdate calls.
    /// </summary>
    float fSpeed;

    /// <summary>
    /// Ring buffer of sampled currents (gIs) and their fixed-step timestamps (gITimes). A timestamp
    /// of 0 marks a slot that has not been filled yet.
    /// </summary>
    float[] gIs = new float[1000];
    float[] gITimes = new float[1000];
    /// <summary>
    /// Slot of the newest sample in the ring buffers.
    /// </summary>
    int index;

    #endregion

    #region 生命周期函数
    
    /// <summary>
    /// Builds the one-cell circuit, clears the sample buffers, opens the persisted data slots and
    /// sets up the label and the menu.
    /// </summary>
    protected override void InitCircuit()
    {
        motion = new DampedVibrationMotion();
        motion.SetRange(-58f, 58f);

        for (int i = 0; i < 1000; i++)
        {
            gIs[i] = 0;
            gITimes[i] = 0;
        }

        index = 0;
        // Slot order is fixed: intDates[0] holds the range, floatDates[0..2] hold r_A, r_V and
        // fTiaoLing, and boolDates[0] holds the display flag. Start, AfterCircuitUpdate and the
        // property panel use these same indices.
        labObj.intDates.Add((int)xuanNiuGear);
        labObj.floatDates.Add(r_A);
        labObj.floatDates.Add(r_V);
        labObj.floatDates.Add(fTiaoLing);
        labObj.boolDates.Add(isShowParam);

        // The meter is two nodes joined by a single source cell; both probes connect through these
        // nodes.
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        // The value and r given here are replaced by UpdateData a few lines below, once the range
        // is known.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, 0, -1.5f);

        // A new meter starts on OFF, and the knob is turned to match before the cell is
        // configured.
        xuanNiuGear = XuanNiuGear.OFF;
        xuan_niu.transform.localEulerAngles = new Vector3(0, (int)xuanNiuGear, 0);
        UpdateData();
        Debug.Log(cells[0].value + "  " + cells[0].r);

        RunElectrics.Circuit.AddCell(cells[0]);
        SetParamText();
        // The label is "A" plus the part of the object name after its last underscore, so
        // "Meter_3" becomes "A3". With no underscore, LastIndexOf returns -1 and the whole name is
        // used.
        labObj.showName = "A" + labObj.name.Substring(labObj.name.LastIndexOf("_") + 1, labObj.name.Length - labObj.name.LastIndexOf("_") - 1);

        labObj.isMenuEnable = true;
        // Two-entry context menu; both entries start in state 2.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "断开光源";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "闭合光源";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "MultiMeter_Dialog";
    }

    /// <summary>
    /// Restores the range, resistances, zero adjustment and display flag from the persisted slots,
    /// then reapplies them to the cell and the label.
    /// </summary>
    public override void Start()
    {
        base.Start();
        // The stored integer is matched against each enum value. A value with no match leaves
        // xuanNiuGear unchanged.
        int gear = labObj.intDates[0];
        if (gear == 20)
            xuanNiuGear = XuanNiuGear.DA100;
        else if (gear == 40)
            xuanNiuGear = XuanNiuGear.OFF;
        else if (gear == 60)
            xuanNiuGear = XuanNiuGear.Rx1K;
        else if (gear == 80)
            xuanNiuGear = XuanNiuGear.Rx100;
        else if (gear == 100)
            xuanNiuGear = XuanNiuGear.Rx10;
        else if (gear == 120)
            xuanNiuGear = XuanNiuGear.Rx1;
        else if (gear == 140)
            xuanNiuGear = XuanNiuGear.AV2_5;
        else if (gear == 160)
            xuanNiuGear = XuanNiuGear.AV10;
        else if (gear == 180)
            xuanNiuGear = XuanNiuGear.AV50;
        else if (gear == 200)
            xuanNiuGear = XuanNiuGear.AV250;
        else if (gear == 220)
            xuanNiuGear = XuanNiuGear.AV500;
        else if (gear == 240)
            xuanNiuGear = XuanNiuGear.DV500;
        else if (gear == 260)
            xuanNiuGear = XuanNiuGear.DV250;
        else if (gear == 280)
            xuanNiuGear = XuanNiuGear.DV50;
        else if (gear == 300)
            xuanNiuGear = XuanNiuGear.DV10;
        else if (gear == 320)
            xuanNiuGear = XuanNiuGear.DV2_5;
        else if (gear == 340)
            xuanNiuGear = XuanNiuGear.DA1;
        else if (gear == 360)
            xuanNiuGear = XuanNiuGear.DA10;

        // These indices must match the order in which InitCircuit added the slots.
        r_A = labObj.floatDates[0];
        r_V = labObj.floatDates[1];
        fTiaoLing = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];
        UpdateData();
        SetParamText();
        SetShowParam(isShowParam);
    }

    /// <summary>
    /// Records one current sample per physics step so the AC ranges can find a recent peak.
    /// </summary>
    void FixedUpdate()
    {
        // The index advances before the write, so afterwards it points at the newest sample and
        // wraps from 999 to 0.
        index++;
        if (index == 1000)
        {
            index = 0;
        }

        if (xuanNiuGear == XuanNiuGear.AV2_5 || xuanNiuGear == XuanNiuGear.AV10 ||
            xuanNiuGear == XuanNiuGear.AV50 || xuanNiuGear == XuanNiuGear.AV250 || xuanNiuGear == XuanNiuGear.AV500)
        {
            // Only the AC ranges record the negated cell current. Other ranges store 0 but still
            // get a timestamp, so the buffer stays continuous when the range changes.
            gIs[index] = -cells[0].i;
        }
        else
        {
            gIs[index] = 0;
        }
        // A non-zero timestamp is what marks the slot as filled for the backward scan.
        gITimes[index] = Time.fixedTime;
    }

    /// <summary>
    /// 更新事件
    /// </summary>
    protected override void AfterCircuitUpdate()
    {
        // Mirrors the live settings into the persisted slots on every update, so a saved scene
        // picks up the latest values.
        labObj.intDates[0] = (int)xuanNiuGear;
        labObj.floatDates[0] = r_A;
        labObj.floatDates[1] = r_V;
        labObj.floatDates[2] = fTiaoLing;
        labObj.boolDates[0] = isShowParam;

        float current = cells[0].i;
        if (xuanNiuGear == XuanNiuGear.AV2_5 ||
            xuanNiuGear == XuanNiuGear.AV10 ||
            xuanNiuGear == XuanNiuGear.AV50 ||
            xuanNiuGear == XuanNiuGear.AV250 ||
            xuanNiuGear == XuanNiuGear.AV500
            )
        {
            //找0.3s内最大的i
            float tempFIMaxg = 0;
            // Walks backward from the newest sample and keeps the largest absolute current seen
            // within 0.3 s of it.
            float lastTime = gITimes[index];
            int tmpIndex = index;
            // The loop runs at most 1001 times, so it always ends even if every slot is filled and
            // recent.
            for (int i = 0; i <= 1000; i++)
            {
                // The scan steps past slot 0 back to the end of the buffer.
                if (tmpIndex == -1)
                {
                    tmpIndex = 999;
                }
                // The scan stops at an unfilled slot or at the first sample more than 0.3 s older
                // than the newest. With a 0.02 s fixed step, that window holds about 16 samples.
                if (gITimes[tmpIndex] == 0 || lastTime - gITimes[tmpIndex] > 0.3f)
                {
                    break;
                }
                if (Mathf.Abs(gIs[tmpIndex]) > tempFIMaxg)
                {
                    tempFIMaxg = Mathf.Abs(gIs[tmpIndex]);
                }
                tmpIndex--;
            }
            // The peak is multiplied by 1/√2 to give an RMS value. A 0.01 A peak reads as about
            // 0.00707 A.
            current = tempFIMaxg * 0.70710677f;
        }

        if (xuanNiuGear == XuanNiuGear.Rx1 || xuanNiuGear == XuanNiuGear.Rx10 ||
            xuanNiuGear == XuanNiuGear.Rx100 || xuanNiuGear == XuanNiuGear.Rx1K)
        {
            // On the ohm ranges fIMaxg is negative. Negating the current and scaling it by
            // fTiaoLing makes the zero-adjust knob shift the reading.
            current = -current * fTiaoLing;
        }

        // Zero current gives 51.4 degrees and current equal to fIMaxg gives -51.4. Half of full
        // scale gives 0, so the needle sweeps 102.8 degrees across the scale.
        float targetAngle = 51.4f - current / fIMaxg * 51.4f * 2f;
        float force = targetAngle - angle_current;
        float damping = fSpeed * 1f;
        // All three branches come down to force minus fSpeed. This is a spring toward targetAngle
        // with damping in proportion to the speed.
        float forceDirty = 0;
        if (fSpeed > 0)
        {
            forceDirty = force - Mathf.Abs(damping);
        }
        else if (fSpeed < 0)
        {
            forceDirty = force + Mathf.Abs(damping);
        }
        else
        {
            forceDirty = force;
        }

        float maxAngle = fSpeed;
        // The speed is updated first, then the angle advances by the average of the old and new
        // speeds. The factor 13 sets how fast the needle responds.
        fSpeed += forceDirty * Time.deltaTime * 13;
        angle_current += (maxAngle + fSpeed) * 0.5f * Time.deltaTime * 13;

        // The angle is clamped to motion's RangeMin and RangeMax, which InitCircuit sets through
        // SetRange(-58, 58).
        if (angle_current > motion.RangeMax)
        {
            angle_current = motion.RangeMax;
        }
        if (angle_current < motion.RangeMin)
        {
            angle_current = motion.RangeMin;
        }

        // If no needle model is assigned, the angle is still integrated but nothing is drawn.
        if (zhi_zhen)
        {
            Vector3 q = zhi_zhen.transform.localRotation.eulerAngles;
            zhi_zhen.transform.localRotation = Quaternion.Euler(q.x, q.y, angle_current);
        }
    }
    #endregion

    #region 私有方法

    //更新电表
    void UpdateData()
    {
        // Maps the range to the cell's EMF (u), internal resistance (r) and full-scale current
        // (fIMaxg). It then turns the knob and flags the circuit for re-solving.
        if (xuanNiuGear == XuanNiuGear.DA100)//直流电流 100mA
        {
            u = 0;
            r = r_A;
            fIMaxg = 0.1f;
        }
        else if (xuanNiuGear == XuanNiuGear.OFF)
        {
            u = 0;
            // When OFF, a 1e8 Ω resistance lets almost no current through, and fIMaxg = 1 keeps
            // the angle calculation from dividing by zero.
            r = 1e8f;
            fIMaxg = 1f;
        }
        else if (xuanNiuGear == XuanNiuGear.Rx1K)//欧姆
        {
            // On the ohm ranges the source drives current through the probes. Each step is u/r =
            // -1.5/15000 = -0.0001 A, so all four ranges share the same full-scale current while r
            // grows tenfold per range.
            u = -1.5f;
            r = 15000f;
            fIMaxg = u / r;
        }
        else if (xuanNiuGear == XuanNiuGear.Rx100)
        {
            u = -0.15f;
            r = 1500f;
            fIMaxg = u / r;
        }
        else if (xuanNiuGear == XuanNiuGear.Rx10)
        {
            u = -0.015f;
            r = 150f;
            fIMaxg = u / r;
        }
        else if (xuanNiuGear == XuanNiuGear.Rx1)
        {
            u = -0.0015f;
            r = 15f;
            fIMaxg = u / r;
        }
        else if (xuanNiuGear == XuanNiuGear.DV2_5 || xuanNiuGear == XuanNiuGear.AV2_5)//电压　2.5
        {
            // The voltage ranges put r_V in series, so full scale is the range voltage divided by
            // r_V. For example, 2.5 / 100000 = 0.000025 A.
            u = 0;
            r = r_V;
            fIMaxg = 2.5f / r_V;
        }
        else if (xuanNiuGear == XuanNiuGear.DV10 || xuanNiuGear == XuanNiuGear.AV10)//电压　10
        {
            u = 0;
            r = r_V;
            fIMaxg = 10 / r_V;
        }
        else if (xuanNiuGear == XuanNiuGear.DV50 || xuanNiuGear == XuanNiuGear.AV50)//电压　50
        {
            u = 0;
            r = r_V;
            fIMaxg = 50f / r_V;
        }
        else if (xuanNiuGear == XuanNiuGear.DV250 || xuanNiuGear == XuanNiuGear.AV250)//电压　250
        {
            u = 0;
            r = r_V;
            fIMaxg = 250 / r_V;
        }
        else if (xuanNiuGear == XuanNiuGear.DV500 || xuanNiuGear == XuanNiuGear.AV500)//电压　500
        {
            u = 0;
            r = r_V;
            fIMaxg = 500f / r_V;
        }
        else if (xuanNiuGear == XuanNiuGear.DA1)//直流电流 1mA
        {
            // The current ranges use the small r_A, and full scale is the range current itself.
            u = 0;
            r = r_A;
            fIMaxg = 0.001f;
        }
        else if (xuanNiuGear == XuanNiuGear.DA10)//直流电流 10mA
        {
            u = 0;
            r = r_A;
            fIMaxg = 0.01f;
        }
        // The knob's Y angle is the enum value, so each range step turns it 20 degrees.
        xuan_niu.transform.localEulerAngles = new Vector3(0, (int)xuanNiuGear, 0);
        cells[0].value = u;
        cells[0].r = r;
        // Without this flag the solver would keep the previous cell values.
        RunElectrics.Circuit.hasChanged = true;
    }

    /// <summary>
    /// 点击事件
    /// </summary>
    /// <param name="name"></param>
    void OnMouseDownDeviceHotArea(string name)
    {
        // The small knob hotspot steps to the next range, and each step lowers the enum value by
        // 20 (20 wraps to 360). The order is OFF → DA100 → DA10 → DA1 → DV2_5 … DV500 → AV500 …
        // AV2_5 → Rx1 … Rx1K → OFF.
        if (name == "XuanNiuXiao")
        {
            if (xuanNiuGear == XuanNiuGear.OFF)
            {
                xuanNiuGear = XuanNiuGear.DA100;
            }
            else if (xuanNiuGear == XuanNiuGear.DA100)
            {
                xuanNiuGear = XuanNiuGear.DA10;
            }
            else if (xuanNiuGear == XuanNiuGear.DA10)
            {
                xuanNiuGear = XuanNiuGear.DA1;
            }
            else if (xuanNiuGear == XuanNiuGear.DA1)
            {
                xuanNiuGear = XuanNiuGear.DV2_5;
            }
            else if (xuanNiuGear == XuanNiuGear.DV2_5)
            {
                xuanNiuGear = XuanNiuGear.DV10;
            }
            else if (xuanNiuGear == XuanNiuGear.DV10)
            {
                xuanNiuGear = XuanNiuGear.DV50;
            }
            else if (xuanNiuGear == XuanNiuGear.DV50)
            {
                xuanNiuGear = XuanNiuGear.DV250;
            }
            else if (xuanNiuGear == XuanNiuGear.DV250)
            {
                xuanNiuGear = XuanNiuGear.DV500;
            }
            else if (xuanNiuGear == XuanNiuGear.DV500)
            {
                xuanNiuGear = XuanNiuGear.AV500;
            }
            else if (xuanNiuGear == XuanNiuGear.AV500)
            {
                xuanNiuGear = XuanNiuGear.AV250;
            }
            else if (xuanNiuGear == XuanNiuGear.AV250)
            {
                xuanNiuGear = XuanNiuGear.AV50;
            }
            else if (xuanNiuGear == XuanNiuGear.AV50)
            {
                xuanNiuGear = XuanNiuGear.AV10;
            }
            else if (xuanNiuGear == XuanNiuGear.AV10)
            {
                xuanNiuGear = XuanNiuGear.AV2_5;
            }
            else if (xuanNiuGear == XuanNiuGear.AV2_5)
            {
                xuanNiuGear = XuanNiuGear.Rx1;
            }
            else if (xuanNiuGear == XuanNiuGear.Rx1)
            {
                xuanNiuGear = XuanNiuGear.Rx10;
            }
            else if (xuanNiuGear == XuanNiuGear.Rx10)
            {
                xuanNiuGear = XuanNiuGear.Rx100;
            }
            else if (xuanNiuGear == XuanNiuGear.Rx100)
            {
                xuanNiuGear = XuanNiuGear.Rx1K;
            }
            else if (xuanNiuGear == XuanNiuGear.Rx1K)
            {
                xuanNiuGear = XuanNiuGear.OFF;
            }
        }
        else if (name == "XuanNiu")
        {
            // The main knob hotspot walks the same ring in reverse, raising the enum value by 20
            // each step.
            if (xuanNiuGear == XuanNiuGear.DA100)
            {
                xuanNiuGear = XuanNiuGear.OFF;
            }
            else if (xuanNiuGear == XuanNiuGear.DA10)
            {
                xuanNiuGear = XuanNiuGear.DA100;
            }
            else if (xuanNiuGear == XuanNiuGear.DA1)
            {
                xuanNiuGear = XuanNiuGear.DA10;
            }
            else if (xuanNiuGear == XuanNiuGear.DV2_5)
            {
                xuanNiuGear = XuanNiuGear.DA1;
            }
            else if (xuanNiuGear == XuanNiuGear.DV10)
            {
                xuanNiuGear = XuanNiuGear.DV2_5;
            }
            else if (xuanNiuGear == XuanNiuGear.DV50)
            {
                xuanNiuGear = XuanNiuGear.DV10;
            }
            else if (xuanNiuGear == XuanNiuGear.DV250)
            {
                xuanNiuGear = XuanNiuGear.DV50;
            }
            else if (xuanNiuGear == XuanNiuGear.DV500)
            {
                xuanNiuGear = XuanNiuGear.DV250;
            }
            else if (xuanNiuGear == XuanNiuGear.AV500)
            {
                xuanNiuGear = XuanNiuGear.DV500;
            }
            else if (xuanNiuGear == XuanNiuGear.AV250)
            {
                xuanNiuGear = XuanNiuGear.AV500;
            }
            else if (xuanNiuGear == XuanNiuGear.AV50)
            {
                xuanNiuGear = XuanNiuGear.AV250;
            }
            else if (xuanNiuGear == XuanNiuGear.AV10)
            {
                xuanNiuGear = XuanNiuGear.AV50;
            }
            else if (xuanNiuGear == XuanNiuGear.AV2_5)
            {
                xuanNiuGear = XuanNiuGear.AV10;
            }
            else if (xuanNiuGear == XuanNiuGear.Rx1)
            {
                xuanNiuGear = XuanNiuGear.AV2_5;
            }
            else if (xuanNiuGear == XuanNiuGear.Rx10)
            {
                xuanNiuGear = XuanNiuGear.Rx1;
            }
            else if (xuanNiuGear == XuanNiuGear.Rx100)
            {
                xuanNiuGear = XuanNiuGear.Rx10;
            }
            else if (xuanNiuGear == XuanNiuGear.Rx1K)
            {
                xuanNiuGear = XuanNiuGear.Rx100;
            }
            else if (xuanNiuGear == XuanNiuGear.OFF)
            {
                xuanNiuGear = XuanNiuGear.Rx1K;
            }
        }
        else if (name == "fangdawei")
        {
            // Each click moves the zero adjustment by 0.003, so going from 1.0 to the 1.063 limit
            // takes 21 clicks. At the limit the value is clamped and the knob model is not turned.
            fTiaoLing += 0.003f;
            if (fTiaoLing > 1.063f)
            {
                fTiaoLing = 1.063f;
            }
            else
            {
                // Only the Z angle changes, by 5 degrees per step; X and Y are set to fixed
                // values.
                UnityEngine.Transform transform = gmeXuanNiuOuMuTiaoLing.transform;
                float x = 339.2137f;
                float y = -180f;
                UnityEngine.Vector3 localEulerAngles = gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles;
                transform.localEulerAngles = new UnityEngine.Vector3(x, y, localEulerAngles.z + 5f);
            }
        }
        else if (name == "suoxiaowei")
        {
            // This is the lower-limit counterpart of fangdawei: 0.003 less per click, clamped at
            // 0.937, with the knob turned back 5 degrees.
            fTiaoLing -= 0.003f;
            if (fTiaoLing < 0.937f)
            {
                fTiaoLing = 0.937f;
            }
            else
            {
                UnityEngine.Transform transform = gmeXuanNiuOuMuTiaoLing.transform;
                float x = 339.2137f;
                float y = -180f;
                UnityEngine.Vector3 localEulerAngles = gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles;
                transform.localEulerAngles = new UnityEngine.Vector3(x, y, localEulerAngles.z - 5f);
            }
        }
        // Runs after every hotspot click, including unrecognized names, so the cell and the knob
        // always match the current range.
        UpdateData();
    }
    void XiuFu()
    {
    }
    #region 菜单牌

    /// <summary>
    /// Builds the floating label from the display name, r_A and r_V.
    /// </summary>
    protected override void SetParamText()
    {
        string title = labObj.showName;
        title += "内电阻：" + this.r_A + "Ω\n";
        title += "电压表内阻：" + this.r_V + "Ω";
        SetParamText(title);
    }

    /// <summary>
    /// Fills the property panel in a fixed order: name, range, r_A, r_V, zero adjustment, display
    /// switch. ApplyPropertyPanel reads the entries back by position, so both methods must keep
    /// this order.
    /// </summary>
    protected override void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 205);
        Lab3D.isPropertySetsFormHasInitButton = true;

        PropertySet prop;
        prop = new PropertySet();
        prop.strName = "Name";
        prop.strEnd = string.Empty;
        prop.strType = "string";
        prop.strPlaceholder = string.Empty;
        prop.strProperty = labObj.showName;
        prop.isStrCannotEmpty = true;
        prop.isNameOrder = true;
        Lab3D.propertySets.Add(prop);

        //量程
        prop = new PropertySet();
        // There are 18 dropdown labels, one for each range. The label-to-range pairs here must
        // match the string tests in ApplyPropertyPanel.
        prop.strName = "量程";
        prop.strEnd = string.Empty;
        prop.strType = "dropdown";
        prop.strPlaceholder = string.Empty;
        prop.dropdownLists.Add("OFF");
        prop.dropdownLists.Add("~80");
        prop.dropdownLists.Add("~100");
        prop.dropdownLists.Add("+120");
        prop.dropdownLists.Add("+140");
        prop.dropdownLists.Add("~0");
        prop.dropdownLists.Add("~20");
        prop.dropdownLists.Add("~120");
        prop.dropdownLists.Add("~40");
        prop.dropdownLists.Add("~60");
        prop.dropdownLists.Add("+100");
        prop.dropdownLists.Add("+0");
        prop.dropdownLists.Add("+80");
        prop.dropdownLists.Add("+20");
        prop.dropdownLists.Add("+40");
        prop.dropdownLists.Add("+60");
        prop.dropdownLists.Add("DA");
        prop.dropdownLists.Add("DA100");
        // Preselects the label paired with the current range.
        if (xuanNiuGear == XuanNiuGear.OFF)
            prop.strProperty = "OFF";
        else if (xuanNiuGear == XuanNiuGear.Rx1K)
            prop.strProperty = "~80";
        else if (xuanNiuGear == XuanNiuGear.Rx100)
            prop.strProperty = "~100";
        else if (xuanNiuGear == XuanNiuGear.Rx10)
            prop.strProperty = "+120";
        else if (xuanNiuGear == XuanNiuGear.Rx1)
            prop.strProperty = "+140";
        else if (xuanNiuGear == XuanNiuGear.AV2_5)
            prop.strProperty = "~0";
        else if (xuanNiuGear == XuanNiuGear.AV10)
            prop.strProperty = "~20";
        else if (xuanNiuGear == XuanNiuGear.AV50)
            prop.strProperty = "~120";
        else if (xuanNiuGear == XuanNiuGear.AV250)
            prop.strProperty = "~40";
        else if (xuanNiuGear == XuanNiuGear.AV500)
            prop.strProperty = "~60";
        else if (xuanNiuGear == XuanNiuGear.DV2_5)
            prop.strProperty = "+40";
        else if (xuanNiuGear == XuanNiuGear.DV10)
            prop.strProperty = "+20";
        else if (xuanNiuGear == XuanNiuGear.DV50)
            prop.strProperty = "+80";
        else if (xuanNiuGear == XuanNiuGear.DV250)
            prop.strProperty = "+0";
        else if (xuanNiuGear == XuanNiuGear.DV500)
            prop.strProperty = "+100";
        else if (xuanNiuGear == XuanNiuGear.DA1)
            prop.strProperty = "+60";
        else if (xuanNiuGear == XuanNiuGear.DA10)
            prop.strProperty = "DA";
        else if (xuanNiuGear == XuanNiuGear.DA100)
            prop.strProperty = "DA100";
        Lab3D.propertySets.Add(prop);

        // Entry for r_A; its reset value of 0.1 matches the field's default.
        prop = new PropertySet();
        prop.strName = "V2";
        prop.strEnd = "Ω";
        prop.strType = "float";
        prop.strPlaceholder = string.Empty;
        prop.isCanInit = true;
        prop.fInitProperty = 0.1f;
        prop.fProperty = r_A;
        prop.isStrCannotEmpty = true;
        prop.isdMinMax = true;
        prop.dmin = 0d;
        prop.isdminInclude = true;
        prop.dmax = float.MaxValue;
        prop.isdmaxInclude = true;
        Lab3D.propertySets.Add(prop);

        // Entry for r_V; its reset value of 100000 matches the field's default.
        prop = new PropertySet();
        prop.strName = "R2";
        prop.strEnd = "Ω";
        prop.strType = "float";
        prop.strPlaceholder = string.Empty;
        prop.isCanInit = true;
        prop.fInitProperty = 100000f;
        prop.fProperty = r_V;
        prop.isStrCannotEmpty = true;
        prop.isdMinMax = true;
        prop.dmin = 0d;
        prop.isdminInclude = true;
        prop.dmax = float.MaxValue;
        prop.isdmaxInclude = true;
        Lab3D.propertySets.Add(prop);

        // Entry for fTiaoLing, bounded to the same 0.937 to 1.063 range as the knob clicks.
        prop = new PropertySet();
        prop.strName = "Adjust";
        prop.strEnd = string.Empty;
        prop.strType = "float";
        prop.strPlaceholder = string.Empty;
        prop.isCanInit = true;
        prop.fInitProperty = 1f;
        prop.fProperty = fTiaoLing;
        prop.isdMinMax = true;
        prop.dmin = 0.937;
        prop.isdminInclude = true;
        prop.dmax = 1.063;
        prop.isdmaxInclude = true;
        Lab3D.propertySets.Add(prop);

        prop = new PropertySet();
        prop.strName = "Multimeter_Plugin";
        prop.strType = "switch";
        prop.bProperty = isShowParam;
        Lab3D.propertySets.Add(prop);
    }

    /// <summary>
    /// Reads the panel entries back in the order SetPropertyPanel wrote them and applies them to
    /// the meter.
    /// </summary>
    protected override void ApplyPropertyPanel()
    {
        // This local counter shadows the ring-buffer index field and only walks the property list.
        int index = 0;
        string typechildren = string.Empty;
        labObj.showName = Lab3D.propertySets[index++].strProperty;
        typechildren = Lab3D.propertySets[index++].strProperty;
        // A label that matches none of the entries leaves the range unchanged.
        if (typechildren == "OFF")
        {
            xuanNiuGear = XuanNiuGear.OFF;
        }
        else if (typechildren == "~80")
        {
            xuanNiuGear = XuanNiuGear.Rx1K;
        }
        else if (typechildren == "~100")
        {
            xuanNiuGear = XuanNiuGear.Rx100;
        }
        else if (typechildren == "+120")
        {
            xuanNiuGear = XuanNiuGear.Rx10;
        }
        else if (typechildren == "+140")
        {
            xuanNiuGear = XuanNiuGear.Rx1;
        }
        else if (typechildren == "~0")
        {
            xuanNiuGear = XuanNiuGear.AV2_5;
        }
        else if (typechildren == "~20")
        {
            xuanNiuGear = XuanNiuGear.AV10;
        }
        else if (typechildren == "~120")
        {
            xuanNiuGear = XuanNiuGear.AV50;
        }
        else if (typechildren == "~40")
        {
            xuanNiuGear = XuanNiuGear.AV250;
        }
        else if (typechildren == "~60")
        {
            xuanNiuGear = XuanNiuGear.AV500;
        }
        else if (typechildren == "+40")
        {
            xuanNiuGear = XuanNiuGear.DV2_5;
        }
        else if (typechildren == "+20")
        {
            xuanNiuGear = XuanNiuGear.DV10;
        }
        else if (typechildren == "+80")
        {
            xuanNiuGear = XuanNiuGear.DV50;
        }
        else if (typechildren == "+0")
        {
            xuanNiuGear = XuanNiuGear.DV250;
        }
        else if (typechildren == "+100")
        {
            xuanNiuGear = XuanNiuGear.DV500;
        }
        else if (typechildren == "+60")
        {
            xuanNiuGear = XuanNiuGear.DA1;
        }
        else if (typechildren == "DA")
        {
            xuanNiuGear = XuanNiuGear.DA10;
        }
        else if (typechildren == "DA100")
        {
            xuanNiuGear = XuanNiuGear.DA100;
        }
        r_A = Lab3D.propertySets[index++].fProperty;
        r_V = Lab3D.propertySets[index++].fProperty;
        fTiaoLing = Lab3D.propertySets[index++].fProperty;
        isShowParam = Lab3D.propertySets[index++].bProperty; //开关
        SetParamText();
        SetShowParam(isShowParam);
        // UpdateData is called last so the cell picks up both the new range and the new r_A or
        // r_V.
        UpdateData();
    }

    #endregion

    #endregion

    /// <summary>
    /// Each range's value is the knob's Y angle in degrees. The 18 values are 20 apart and cover
    /// one full turn, and Start maps the persisted integers back to these values.
    /// </summary>
    public enum XuanNiuGear
    {
        DA100 = 20,
        OFF = 40,
        Rx1K = 60,
        Rx100 = 80,
        Rx10 = 100,
        Rx1 = 120,
        AV2_5 = 140,
        AV10 = 160,
        AV50 = 180,
        AV250 = 200,
        AV500 = 220,
        DV500 = 240,
        DV250 = 260,
        DV50 = 280,
        DV10 = 300,
        DV2_5 = 320,
        DA1 = 340,
        DA10 = 360,
    }
}
