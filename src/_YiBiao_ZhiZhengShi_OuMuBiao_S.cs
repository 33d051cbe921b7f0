/*
 * Simulates a pointer-style ohmmeter as a circuit element: one cell between two nodes whose value
 * and resistance follow the selected range, with a needle that swings toward a target angle
 * derived from the cell current. InitCircuit builds the nodes, cell and menu and appends the
 * range, zero-adjust value and show-param flag to labObj's data lists. Start reads them back from
 * index 0, and AfterCircuitUpdate writes them there again on every update. Range changes from the
 * hot areas, the property panel or restore all go through UpdateData, which pushes u and r into
 * the cell and marks the circuit changed.
 */
using UnityEngine;
using Lab.Electrics.Kernel;
using Lab;

public class _YiBiao_ZhiZhengShi_OuMuBiao_S : ElectricsDevice {
    public enum OhmGear {
        Rx1 = 1,
        Rx10 = 10,
        Rx100 = 100,
        Rx1k = 1000,
        Rx10k = 10000,
        Rx100k = 100000,
    }

    public OhmGear Gear;
    /// <summary>
    /// Knob that the dial2 and dial_sub hot areas turn 5 degrees per step while the zero-adjust
    /// value moves.
    /// </summary>
    public GameObject gmeXuanNiuOuMuTiaoLing;
    private GameObject zhi_zhen;
    private GameObject xuan_niu;
    /// <summary>
    /// Only its range (-58 to 58, set in InitCircuit) is used here, to clamp the needle angle.
    /// </summary>
    private DampedVibrationMotion motion;
    // 欧姆挡 内阻
    private float r; 
    // 基准电压
    private float u;
    // 调零电阻
    private float fTiaoLing = 1f;

    private float over_i;
    private float offset;
    private float angle_current; // 指针偏角
    /// <summary>
    /// Target needle angle recomputed each circuit update; angle_current chases it.
    /// </summary>
    private float angle_stable;
    /// <summary>
    /// Needle angular velocity carried between updates for the spring-like swing.
    /// </summary>
    private float fSpeed;


    protected override void InitCircuit() {
        this.zhi_zhen = transform.Find("StaticObj/scale_ammeter_3/ZhiZhen").gameObject;
        xuan_niu = transform.Find("XuanNiu").gameObject;
        motion = new DampedVibrationMotion();
        motion.SetRange(-58, 58);
        // These appends make index 0 of each list belong to this meter; Start and
        // AfterCircuitUpdate read and write that index. The Gear stored here is its value before
        // the reset below, but AfterCircuitUpdate overwrites it.
        labObj.intDates.Add((int)Gear);
        labObj.floatDates.Add(fTiaoLing);
        labObj.boolDates.Add(isShowParam);
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        // UpdateData below overwrites this cell's value and r from the current range.
        cells[0] = new CircuitCell(nodes[0], nodes[1],CircuitCellType.U,0,-1.5f);
        Gear = OhmGear.Rx100k;
        UpdateData();
        RunElectrics.Circuit.AddCell(cells[0]);
        SetParamText();
        // Keeps the text after the last underscore, so a name like "Meter_3" shows as "欧姆3". With
        // no underscore, LastIndexOf gives -1 and the whole name is kept.
        labObj.showName = "欧姆" + labObj.name.Substring(labObj.name.LastIndexOf('_') + 1, labObj.name.Length - labObj.name.LastIndexOf('_') - 1);
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);//UI坐标
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "调节旋钮";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "调零电阻";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "OuMuBiaoSetting";
    }

    public override void Start() {
        base.Start();
        // Restores the saved range; a stored number matching no enum value leaves Gear unchanged.
        switch (labObj.intDates[0]) {
            case 1:
                Gear = OhmGear.Rx1;
                break;
            case 10:
                Gear = OhmGear.Rx10;
                break;
            case 100:
                Gear = OhmGear.Rx100;
                break;
            case 1000:
                Gear = OhmGear.Rx1k;
                break;
            case 10000:
                Gear = OhmGear.Rx10k;
                break;
            case 100000:
                Gear = OhmGear.Rx100k;
                break;
        }
        fTiaoLing = labObj.floatDates[0];
        isShowParam = labObj.boolDates[0];
        // Needed after restoring Gear so the cell's value and r and the knob match it.
        UpdateData();
        SetParamText();
        SetShowParam(isShowParam);
    }
    protected override void AfterCircuitUpdate() {
        float ValueRatio;
        float ValueRatioMax;
        float ValueDiff;
        float speedOutput;
        float force;
        float lastSpeed;
        Vector3 zhi_zhen_rotation;
        // Mirrors live state into the saved lists each update, so saved data always reflects the
        // latest settings.
        labObj.intDates[0] = (int)Gear;
        labObj.floatDates[0] = fTiaoLing;
        labObj.boolDates[0] = isShowParam;
        ValueRatio = -cells[0].i;
        ValueRatio *= fTiaoLing;
        ValueRatioMax = cells[0].value / r;
        // Needle angle is linear in the current: zero current gives +51.4 (left end), and current
        // equal to -value/r gives -51.4 (right end). ValueRatio is scaled by fTiaoLing, so the
        // zero-adjust value moves the full-scale point. Example, Rx1k with fTiaoLing 1: r=15000,
        // value=-1.5, a shorted probe draws 1.5/15000 = 0.0001, so ValueRatio=-0.0001, ratio 1,
        // angle -51.4.
        angle_stable = 51.4f - (ValueRatio / ValueRatioMax) * 51.4f * 2;
        // Since speedOutput equals fSpeed, every branch below works out to force = ValueDiff -
        // fSpeed: a pull toward the target minus damping equal to the speed.
        ValueDiff = angle_stable - angle_current;
        speedOutput = fSpeed * 1.0f;
        if (fSpeed > 0) {
            force = ValueDiff - UnityEngine.Mathf.Abs(speedOutput);
        } else if (fSpeed < 0) {
            force = ValueDiff + UnityEngine.Mathf.Abs(speedOutput);
        } else {
            force = ValueDiff;
        }
        lastSpeed = fSpeed;
        // Velocity gets force*dt*13, and the angle then moves by the average of old and new speed
        // times dt*13. Example from rest with dt 0.02, current 0, target 51.4: force 51.4, fSpeed
        // 13.364, angle += 13.364*0.5*0.26 = 1.737.
        fSpeed += force * UnityEngine.Time.deltaTime * 13.0f;
        angle_current += (lastSpeed + fSpeed) * 0.5f * UnityEngine.Time.deltaTime * 13.0f;
        // Clamps to the motion range so an overshoot or an off-scale current pins the needle at
        // about ±58 instead of spinning it.
        if (angle_current > motion.RangeMax) {
            angle_current = motion.RangeMax;
        }
        if (angle_current < motion.RangeMin) {
            angle_current = motion.RangeMin;
        }
        if (zhi_zhen) {
            // Only the local z rotation is driven; x and y are kept from the model.
            zhi_zhen_rotation = zhi_zhen.transform.localRotation.eulerAngles;
            zhi_zhen.transform.localRotation = UnityEngine.Quaternion.Euler(zhi_zhen_rotation.x, zhi_zhen_rotation.y, angle_current);
        }
    }

    private void UpdateData() {
        // For Rx1 through Rx1k, u and r both scale by 10, so full-scale current stays 0.0015/15 =
        // 0.0001. Rx10k and Rx100k keep u at -1.5, giving 0.00001 and 0.000001. The default case
        // leaves u and r as they were.
        switch (Gear) {
            case OhmGear.Rx1:
                u = -0.0015f;
                r = 15f;
                xuan_niu.transform.localRotation = Quaternion.Euler(-68.15067f, 13.38567f, -11.52651f);
                break;
            case OhmGear.Rx10:
                u = -0.015f;
                r = 150f;
                xuan_niu.transform.localRotation = Quaternion.Euler(-63.29753f, 39.1995f, -35.07452f);
                break;
            case OhmGear.Rx100:
                u = -0.15f;
                r = 1500f;
                xuan_niu.transform.localRotation = Quaternion.Euler(-54.04681f, 57.56179f, -50.76565f);
                break;
            case OhmGear.Rx1k:
                u = -1.5f;
                r = 15000f;
                xuan_niu.transform.localRotation = Quaternion.Euler(-40.19738f, 70.91375f, -60.54081f);
                break;
            case OhmGear.Rx10k:
                u = -1.5f;
                r = 150000f;
                xuan_niu.transform.localRotation = Quaternion.Euler(-23.08327f, 80.66966f, -65.60827f);
                break;
            case OhmGear.Rx100k:
                u = -1.5f;
                r = 1500000f;
                xuan_niu.transform.localRotation = Quaternion.Euler(-7.0598f, 87.56016f, -67.31311f);
                break;
            default:
                break;
        }
        cells[0].value = u;
        cells[0].r = r;
        // Flags the solver to recompute, since the cell's parameters changed.
        RunElectrics.Circuit.hasChanged = true;
    }

    private void OnMouseDownDeviceHotArea(string name) {
        const float OffsetStep = 0.003f;
        const float OffsetMax = 1.0630f;
        const float OffsetMin = 0.937f;
        int pos;
        Vector3 angle;
        switch (name) {
            case Device.HotArea.Electric_Ohm_Meter.switcher:
                // Steps one range down by dividing by 10. From Rx1 the division gives 0, so it
                // stays at Rx1.
                pos = (int)Gear / 10;
                if (pos >= 1) {
                    Gear = (OhmGear)pos;
                    UpdateData();
                }
                else {
                    pos = 1;
                    Gear = (OhmGear)pos;
                    UpdateData();
                }
                break;
            case Device.HotArea.Electric_Ohm_Meter.dial:
                // Steps one range up, capped at Rx100k. Every result is one of the enum values
                // because ranges are powers of ten.
                pos = (int)Gear * 10;
                if (pos <= 100000) {
                    Gear = (OhmGear)pos;
                    UpdateData();
                }
                else {
                    pos = 100000;
                    Gear = (OhmGear)pos;
                    UpdateData();
                }
                break;
            case Device.HotArea.Electric_Ohm_Meter.dial2:
                // Zero-adjust changes only scale the reading in AfterCircuitUpdate, so UpdateData
                // is not called. The knob is turned only when the value was not clamped, so it
                // stops at the limit.
                fTiaoLing += OffsetStep;
                if (fTiaoLing > OffsetMax) {
                    fTiaoLing = OffsetMax;
                }
                else {
                    angle = gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles;
                    // x and y are pinned to fixed angles so only z accumulates the 5-degree steps.
                    gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles = new Vector3(339.2137f, -180, angle.z + 5f);
                }
                break;
            case Device.HotArea.Electric_Ohm_Meter.dial_sub:
                fTiaoLing -= OffsetStep;
                // Same limits as the property slider (0.937 to 1.063), so both controls keep
                // fTiaoLing in one range.
                if (fTiaoLing < OffsetMin) {
                    fTiaoLing = OffsetMin;
                }
                else {
                    angle = gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles;
                    gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles = new Vector3(339.2137f, -180, angle.z - 5f);
                }
                break;
            default:
                break;
        }
    }

    private void XiuFu() {

    }

    protected override void SetParamText() {
        string name = labObj.showName;
        SetParamText(name);
    }

    protected override void SetPropertyPanel() {
        PropertySet propertySet;
        // Entries are added in a fixed order (name, range, zero-adjust, show-param), and
        // ApplyPropertyPanel reads them back by position in that same order.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 155);
        Lab3D.isPropertySetsFormHasInitButton = true;

        propertySet = new PropertySet();
        propertySet.strName = "模拟名称";
        propertySet.strEnd = "";
        propertySet.strType = "字符";
        propertySet.strPlaceholder = "";
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "欧姆挡位";
        propertySet.strEnd = "";
        propertySet.strType = "下拉菜单";
        propertySet.strPlaceholder = "";
        propertySet.dropdownLists.Add("Rx1");
        propertySet.dropdownLists.Add("Rx10");
        propertySet.dropdownLists.Add("Rx100");
        propertySet.dropdownLists.Add("Rx1k");
        propertySet.dropdownLists.Add("Rx10k");
        propertySet.dropdownLists.Add("Rx100k");
        // Preselects the dropdown with the current range's label.
        if (Gear == OhmGear.Rx1) {
            propertySet.strProperty = "Rx1";
        }
        else if (Gear == OhmGear.Rx10) {
            propertySet.strProperty = "Rx10";
        }
        else if (Gear == OhmGear.Rx100) {
            propertySet.strProperty = "Rx100";
        }
        else if (Gear == OhmGear.Rx1k) {
            propertySet.strProperty = "Rx1k";
        }
        else if (Gear == OhmGear.Rx10k) {
            propertySet.strProperty = "Rx10k";
        }
        else if (Gear == OhmGear.Rx100k) {
            propertySet.strProperty = "Rx100k";
        }
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "调零电阻";
        propertySet.strEnd = "";
        propertySet.strType = "浮点数滑动条";
        propertySet.strPlaceholder = "";
        propertySet.isCanInit = true;
        // The panel's reset puts zero-adjust back to 1, the neutral scale.
        propertySet.fInitProperty = 1f;
        propertySet.fProperty = fTiaoLing;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0.937;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1.063;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "显示参数";
        propertySet.strType = "开关";
        propertySet.bProperty = isShowParam;
        Lab3D.propertySets.Add(propertySet);
    }

    protected override void ApplyPropertyPanel() {
        int n = 0;
        string str = string.Empty;
        // Reads entries by position, so adding or reordering entries in SetPropertyPanel must be
        // mirrored here.
        labObj.showName = Lab3D.propertySets[n++].strProperty;
        str = Lab3D.propertySets[n++].strProperty;
        // An unrecognised string leaves Gear unchanged.
        switch (str) {
            case "Rx1":
                Gear = OhmGear.Rx1;
                break;
            case "Rx10":
                Gear = OhmGear.Rx10;
                break;
            case "Rx100":
                Gear = OhmGear.Rx100;
                break;
            case "Rx1k":
                Gear = OhmGear.Rx1k;
                break;
            case "Rx10k":
                Gear = OhmGear.Rx10k;
                break;
            case "Rx100k":
                Gear = OhmGear.Rx100k;
                break;
        }
        fTiaoLing = Lab3D.propertySets[n++].fProperty;
        isShowParam = Lab3D.propertySets[n++].bProperty;
        SetParamText();
        SetShowParam(isShowParam);
        // Called last so the chosen range reaches the cell and the solver is flagged.
        UpdateData();
    }
}
