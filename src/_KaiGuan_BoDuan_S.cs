/*
 * A six-position rotary switch: six resistor branches run from a shared node 0 to nodes 1–6, and
 * only the branch for the current gear (1–6) is kept in the running circuit. The gear and the
 * resistance persist in labObj.intDates[0] and labObj.floatDates[0]. InitCircuit seeds them, Start
 * reloads them, and AfterCircuitUpdate writes them back. Turning the knob (TrunXuanNiu) and
 * editing the panel dropdown (gb) both set gear and then call UpdateGear, which swaps the active
 * branch and rotates the knob model.
 */
using UnityEngine;
using Lab.Electrics.Kernel;

public class _KaiGuan_BoDuan_S : ElectricsDevice
{
    //电阻R
    float resistance;

    //档位
    int gear = 1;

    //旋钮
    GameObject XuanNiu;

    //档位属性项
    ElecPropertyItemDropdown itemGear;

    protected override void InitCircuit()
    {
        //初始化电路组件
        nodes = new CircuitNode[7];
        // Each cells[i] joins node 0 to node i+1, so gear g selects cells[g-1].
        cells = new CircuitCell[6];
        for (int i = 0; i < nodes.Length; i++)
        {
            nodes[i] = new CircuitNode();
        }
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistance);
        cells[1] = new CircuitCell(nodes[0], nodes[2], CircuitCellType.R, 0, resistance);
        cells[2] = new CircuitCell(nodes[0], nodes[3], CircuitCellType.R, 0, resistance);
        cells[3] = new CircuitCell(nodes[0], nodes[4], CircuitCellType.R, 0, resistance);
        cells[4] = new CircuitCell(nodes[0], nodes[5], CircuitCellType.R, 0, resistance);
        cells[5] = new CircuitCell(nodes[0], nodes[6], CircuitCellType.R, 0, resistance);

        //初始化右键菜单
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.isShowing = false;
        labObj.labMenu.iMenuState = new int[1];
        labObj.labMenu.iCount = 1;
        labObj.labMenu.strMenu = new string[1];
        labObj.labMenu.strMenu[0] = "设置档位";
        labObj.labMenu.iMenuState[0] = 2;

        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);

        //用于电路（重启后）自动初始化时 获取名称代号
        labObj.showName = labObj.name.Substring(labObj.name.LastIndexOf(".") + 1, labObj.name.Length - labObj.name.LastIndexOf(".") - 1);
        
        //保存resistance的值
        labObj.floatDates.Add(resistance);
        // Index 0 of each list belongs to this device; Start and AfterCircuitUpdate read and write
        // exactly that slot.
        labObj.intDates.Add(gear);
        //获取旋钮
        XuanNiu = transform.Find("XuanNiu").gameObject;

        //初始化面板属性值
        itemGear = new ElecPropertyItemDropdown(ElecDevKaiGuanHelper.GetStateTextBoDuan(gear - 1), ElecDevKaiGuanHelper.GetStateTextBoDuan());
        // Connects gear 1's branch and sets the knob angle before the change handler is attached.
        UpdateGear();
        itemGear.OnValueChanged += gb;
        itemGear.Editable = true;
        itemGear.Name = "档位";
        
    }

    //初始化start
    public override void Start()
    {
        base.Start();
        // Saved values override the defaults, so both value and r of every branch are refreshed to
        // the stored resistance.
        resistance = labObj.floatDates[0];
        cells[0].value = resistance;
        cells[1].value = resistance;
        cells[2].value = resistance;
        cells[3].value = resistance;
        cells[4].value = resistance;
        cells[5].value = resistance;

        cells[0].r = resistance;
        cells[1].r = resistance;
        cells[2].r = resistance;
        cells[3].r = resistance;
        cells[4].r = resistance;
        cells[5].r = resistance;

        // Reapplies the stored gear so the connected branch and the knob angle match the saved
        // state.
        gear = labObj.intDates[0];
        UpdateGear();
        SetParamText();
        SetShowParam(isShowParam);
    }
    protected override void AfterCircuitUpdate()
    {
        labObj.floatDates[0] = resistance;
        labObj.intDates[0] = gear;
    }

    //改档位 左键选择
    public override void TrunXuanNiu(string flag, int index, bool low)
    {
        if (flag != "XuanNiu")
        {
            Debug.LogError("传入不支持的电器组件" + flag + "!");
            return;
        }
        // index is 0-based and gear is 1-based: index 2 gives gear 3, which selects cells[2] and a
        // 72° knob angle.
        gear = index + 1;
        itemGear.Value = ElecDevKaiGuanHelper.GetStateTextBoDuan(index);
        UpdateGear();
    }

    //根据档位接通支路并转动旋钮
    void UpdateGear()
    {
        // An out-of-range gear is logged, and the circuit and knob are left unchanged.
        if (gear < 1 || gear > 6)
        {
            Debug.LogError("错误的档位：" + gear + "!");
            return;
        }
        // Removing all six branches first leaves exactly one connected, so the previous gear's
        // branch cannot stay in the circuit.
        RunElectrics.Circuit.RemoveCell(cells);
        RunElectrics.Circuit.AddCell(cells[gear - 1]);
        // The knob's Y angle is (gear-1)×36°, from 0° at gear 1 to 180° at gear 6; X and Z are
        // kept.
        switch (gear)
        {
            case 1:
                XuanNiu.transform.localRotation = Quaternion.Euler(XuanNiu.transform.localEulerAngles.x, 0, XuanNiu.transform.localEulerAngles.z);
                break;
            case 2:
                XuanNiu.transform.localRotation = Quaternion.Euler(XuanNiu.transform.localEulerAngles.x, 36, XuanNiu.transform.localEulerAngles.z);
                break;
            case 3:
                XuanNiu.transform.localRotation = Quaternion.Euler(XuanNiu.transform.localEulerAngles.x, 72, XuanNiu.transform.localEulerAngles.z);
                break;
            case 4:
                XuanNiu.transform.localRotation = Quaternion.Euler(XuanNiu.transform.localEulerAngles.x, 108, XuanNiu.transform.localEulerAngles.z);
                break;
            case 5:
                XuanNiu.transform.localRotation = Quaternion.Euler(XuanNiu.transform.localEulerAngles.x, 144, XuanNiu.transform.localEulerAngles.z);
                break;
            case 6:
                XuanNiu.transform.localRotation = Quaternion.Euler(XuanNiu.transform.localEulerAngles.x, 180, XuanNiu.transform.localEulerAngles.z);
                break;
        }
    }
    void XiuFu()
    {
    }

    //面板属性改变方法

    private void gb()
    {
        // The dropdown text maps to a 0-based index, and +1 turns it into the gear. The knob
        // component gets the 0-based index.
        gear = ElecDevKaiGuanHelper.GetStateBoDuan(itemGear.Value) + 1;
        XuanNiu.GetComponent<ElectricsDeviceXuanNiu_S>().Gear = ElecDevKaiGuanHelper.GetStateBoDuan(itemGear.Value);
        UpdateGear();
    }
}
