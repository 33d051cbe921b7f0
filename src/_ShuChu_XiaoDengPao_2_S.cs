/*
 * Models a small lamp as one resistor cell between two new nodes, added to the shared circuit with
 * editable panel items for rated voltage and power. The change handlers only store ratings. After
 * each solve, AfterCircuitUpdate rewrites the resistance from them and either burns the lamp out
 * or sets light and filament colour from actual over rated current.
 */
using UnityEngine;
using Lab.Electrics.Kernel;
public partial class _ShuChu_XiaoDengPao_2_S: ElectricsDevice
{
    

    bool burnout;
    float rated_voltage;
    float rated_power;
    float rated_current;
    float resistance;
    Light PointLight;
    GameObject gmeObjDengSi;
    ElecPropertyItemInputFloat itemV;
    ElecPropertyItemInputFloat itemW;
    Color col;
    protected override void InitCircuit()
    {
        PointLight = transform.Find(""+PointLightPath() + "").GetComponent<Light>();
        gmeObjDengSi = transform.Find(""+DengSiPath() + "").gameObject;

        // Resistance is V²/P. For example, 6 V and 3 W give 12 Ω (and a rated current P/V of 0.5 A,
        // taken in AfterCircuitUpdate once the panel has set the ratings).
        resistance = rated_voltage * rated_voltage / rated_power;

        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        cells = new CircuitCell[1];
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistance);

        RunElectrics.Circuit.AddCell(cells[0]);

        itemV = new ElecPropertyItemInputFloat(rated_voltage, 0, true, 10, true);
        itemV.Name = "额定电压(V)";
        itemV.Editable = true;
        itemV.OnValueChanged += OnRatedVoltageChanged;

        itemW = new ElecPropertyItemInputFloat(rated_power, 0, true, 10, true);
        itemW.Name = "额定功率(W)";
        itemW.Editable = true;
        itemW.OnValueChanged += OnRatedPowerChanged;

        PropertyPanelViewModel.Title = "小灯泡";
        PropertyPanelViewModel.AddPropertyItems(itemV, itemW);
    }

    /// <summary>
    /// 每次集总参数计算完成后的回调函数
    /// </summary>
    protected override void AfterCircuitUpdate()
    {
        if (burnout)
        {
            return;
        }

        // Recomputed on every update so panel edits take effect; 6 V and 3 W give 0.5 A, so
        // burnout needs more than 0.65 A.
        rated_current = rated_power / rated_voltage;
        float i1 = Mathf.Abs(cells[0].i);

        if (i1 > 1.3 * rated_current)
        {
            burnout = true;
            // Removing the cell takes the lamp out of the circuit and zeroing its current clears
            // the stale reading; the flag then makes later updates return at once until XiuFu.
            RunElectrics.Circuit.RemoveCell(cells[0]);
            cells[0].i = 0;

            PointLight.enabled = false;
            PointLight.intensity = 0;
            gmeObjDengSi.GetComponent<MeshRenderer>().material.color = Color.white;

            SetMsgText("烧坏!");
            SetTextColor(Color.yellow);
            SetShowMsg(true);
            return;
        }

        // Rewritten from the latest ratings on each non-burnt update, then flagged as changed,
        // since the handlers below only store values.
        cells[0].value = rated_voltage * rated_voltage / rated_power;
        RunElectrics.Circuit.hasChanged = true;

        PointLight.enabled = true;
        // Intensity is 3 at rated current and is not clamped: 0.25 A against 0.5 A gives 1.5.
        PointLight.intensity = 3 * i1 / rated_current;

        SetTextColor(Color.white);
        SetShowMsg(false);

        float p = i1 / rated_current;

        if (p < 0)
        {
            p = 0;
        }
        else if (p > 1)
        {
            p = 1;
        }

        // Red shows only when the clamped ratio is above 0.1 and below 0.8; 0.3 A against 0.5 A
        // gives 0.6 and red, while 0.45 A gives 0.9 and white.
        if (p > 0.1f)
        {
            if (p >= 0.8f)
            {
                col = Color.white;
            }
            else
            {
                col = Color.red;
            }
        }
        else
        {
            col = Color.white;
        }

        gmeObjDengSi.GetComponent<MeshRenderer>().material.color = col;
    }

    #region 修复
    void XiuFu()
    {
        burnout = false;
        // Re-adds the cell burnout removed; light and colour return on the next
        // AfterCircuitUpdate.
        RunElectrics.Circuit.AddCell(cells[0]);
    }
    #endregion

    #region Property change
    void OnRatedVoltageChanged()
    {
        rated_voltage = itemV.Value;
    }

    void OnRatedPowerChanged()
    {
        rated_power = itemW.Value;
    }
    #endregion
    internal static bool AlwaysTrue()
    {
        return true;
    }

    internal static bool AlwaysFalse()
    {
        return false;
    }
}
