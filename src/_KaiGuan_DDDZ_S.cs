/*
 * A two-terminal resistor switch: one resistor cell between two nodes is in the running circuit
 * while state is 0 and is removed while state is 1. state and the resistance persist in
 * labObj.intDates[0] and labObj.floatDates[0]. InitCircuit seeds them, Start reloads them and sets
 * the handle angle, and AfterCircuitUpdate writes them back. Dragging the lever (TrunLaGan)
 * recomputes state, and OnStateChanged adds or removes the cell.
 */
using UnityEngine;
using Lab.Electrics.Kernel;

public class _KaiGuan_DDDZ_S : ElectricsDevice
{
    //状态 0-指向右边 通路  1-指向左边 断路
    int state;

    //实例参数
    float resistance;

    //实例的游戏对象
    //用于动态改变转杆角度
    public GameObject gmeHandle;


    protected override void InitCircuit()
    {
        //初始化电路组件
        nodes = new CircuitNode[2];
        cells = new CircuitCell[1];
        for (int i = 0; i < nodes.Length; i++)
        {
            nodes[i] = new CircuitNode();
        }
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistance);
        // state still has its default 0 here, so the cell starts connected.
        OnStateChanged();

        //初始化右键菜单
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.isShowing = false;
        labObj.labMenu.iMenuState = new int[1];
        labObj.labMenu.iCount = 1;
        labObj.labMenu.strMenu = new string[1];
        labObj.labMenu.strMenu[0] = "关闭/断开";
        labObj.labMenu.iMenuState[0] = 2;

        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);

        //用于电路（重启后）自动初始化时 获取名称代号
        labObj.showName = labObj.name.Substring(labObj.name.LastIndexOf(".") + 1, labObj.name.Length - labObj.name.LastIndexOf(".") - 1);
        //状态存取
        labObj.intDates.Add(state);
        //电阻保存
        labObj.floatDates.Add(resistance);
    }
    //初始化start
    public override void Start()
    {
        base.Start();
        resistance = labObj.floatDates[0];
        cells[0].value = resistance;

        cells[0].r = resistance;

        state = labObj.intDates[0];
        // Any nonzero stored state shows the handle at 150°, and state 0 shows it at 90°.
        if (state != 0)
        {
            gmeHandle.transform.localEulerAngles = new Vector3(0, 0, 150);
        }
        else
        {
            gmeHandle.transform.localEulerAngles = new Vector3(0, 0, 90);
        }
        OnStateChanged();
        SetParamText();
        SetShowParam(isShowParam);
    }

    protected override void AfterCircuitUpdate()
    {
        labObj.floatDates[0] = resistance;
        labObj.intDates[0] = state;
    }

    //拉拽杆子角度事件方法
    public override void TrunLaGan(string flag, float angle)
    {
        // An angle of 0.5 gives state 0 and connects the cell. Anything from 0.737 up gives state
        // 1 and removes it.
        if (angle < 0.737)
        {
            state = 0;
        }
        else
        {
            state = 1;
        }
        OnStateChanged();
    }

    void OnStateChanged()
    {
        // The state is applied by adding or removing the single cell in the shared circuit.
        if (state == 0)
            RunElectrics.Circuit.AddCell(cells[0]);
        else
            RunElectrics.Circuit.RemoveCell(cells[0]);
    }
}
