/*
 * Drives a step-by-step diagram panel and keeps paired desktop and VR controls in step: each
 * switch, speed and play slider has a desktop and a VR twin, and every setter writes both. The
 * shared isChanging_UI flag is raised while code assigns slider values, so the value-changed
 * handlers that the assignment fires return at once instead of re-entering. The diagram is reset
 * by ShiYiTu_Init and then revealed stage by stage through ShiYiTu_JieDian, which also rewrites
 * the explanatory texts in panel_GongShiVR.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

using DG.Tweening;

public partial class phy_zenvano_002 : MonoBehaviour
{
    private void Lines_Refresh()
    {
        // An empty script_Refresh array leaves this loop doing nothing.
        for (int i = 0; i < script_Refresh.Length; i++)
        {
            script_Refresh[i].Refresh();
        }
    }

    /// <summary>
    /// Shows the diagram and panel_GongShiVR and hides panel_GongShi. It then hides children 0–3
    /// and 6–7 through ShiYiTu_Clear and children 9–12 here, so each stage of ShiYiTu_JieDian
    /// starts from a blank diagram. Children 4, 5 and 8 are left as they are. Both lines are reset
    /// to their long height.
    /// </summary>
    private void ShiYiTu_Init()
    {
        if (!panel_ShiYiTu.gameObject.activeSelf) panel_ShiYiTu.gameObject.SetActive(true);
        if (panel_GongShi.gameObject.activeSelf) panel_GongShi.gameObject.SetActive(false);
        if (!panel_GongShiVR.gameObject.activeSelf) panel_GongShiVR.gameObject.SetActive(true);
        ShiYiTu_Clear();
        panel_ShiYiTu.GetChild(9).gameObject.SetActive(false);
        panel_ShiYiTu.GetChild(10).gameObject.SetActive(false);
        panel_ShiYiTu.GetChild(11).gameObject.SetActive(false);
        panel_ShiYiTu.GetChild(12).gameObject.SetActive(false);
        ShiYiTu_SetLine(image_LineL, false);
        ShiYiTu_SetLine(image_LineR, false);
    }
    /// <summary>
    /// Reveals diagram stage i, meant to be called in order 0 to 4 after ShiYiTu_Init. Any other
    /// value changes nothing.
    /// </summary>
    private void ShiYiTu_JieDian(int i)
    {
        switch (i)
        {
            case 0:
                panel_ShiYiTu.GetChild(0).gameObject.SetActive(true);
                panel_ShiYiTu.GetChild(1).gameObject.SetActive(true);
                panel_ShiYiTu.GetChild(2).gameObject.SetActive(true);
                break;
            // Odd stages shorten a line: stage 1 shortens the left line and stage 3 the right one.
            case 1:
                panel_ShiYiTu.GetChild(9).gameObject.SetActive(true);
                ShiYiTu_SetLine(image_LineL, true);
                break;
            // The next even stage restores the same line to its long height and fills
            // panel_GongShiVR's text children with the description for that stage.
            case 2:
                panel_ShiYiTu.GetChild(10).gameObject.SetActive(true);
                panel_ShiYiTu.GetChild(6).gameObject.SetActive(true);
                ShiYiTu_SetLine(image_LineL, false);
                panel_GongShiVR.GetChild(2).GetComponent<Text>().text = "该透光板表面平滑，玻璃架背面是双面镜，透光板下方有一个相机，可以拍摄能从透光板上透过的椭圆形光斑和被玻璃架背面双面镜反射在透光板上的光斑。";
                panel_GongShiVR.GetChild(4).GetComponent<Text>().text = "明线（T型线）表示光滑反射面，也就是镜子，黑线（H型线）表示粗糙反射面，也就是磨砂镜面。";
                break;
            case 3:
                panel_ShiYiTu.GetChild(11).gameObject.SetActive(true);
                ShiYiTu_SetLine(image_LineR, true);
                break;
            case 4:
                panel_ShiYiTu.GetChild(12).gameObject.SetActive(true);
                panel_ShiYiTu.GetChild(7).gameObject.SetActive(true);
                panel_ShiYiTu.GetChild(3).gameObject.SetActive(true);
                ShiYiTu_SetLine(image_LineR, false);
                panel_GongShiVR.GetChild(2).GetComponent<Text>().text = "当透光板反射光形成的椭圆光斑中 A1 逐渐靠近 A2 而 B1 逐渐靠近 B2 ，最终光斑 A1A2 和光斑 B1B2 方向近似平行则说明透光板平面和光轴近似垂直。";
                panel_GongShiVR.GetChild(4).GetComponent<Text>().text = "点光源 S 是点亮之后的灯泡灯丝，灯泡中充以惰性气体，灯丝发出强白光，惰性气体发出淡蓝色光，因此是一个发出白光的面光源。";
                panel_GongShiVR.GetChild(6).GetComponent<Text>().text = "当玻璃支架垂直于光轴进行放置时，将形成如上图所示的图像。可以发现几组亮线，其中实现我们称为镜面光，因为其来自于挡板的镜面反射光形成，而虚线的我们称为透射光，此时他会形成一系列数量确定而成一定间隔的透光像，这是因为挡板的顶角损坏破损而形成的。";
                panel_GongShiVR.GetChild(8).GetComponent<Text>().text = "当透光板垂直于光轴进行放置而后面的挡板斜放置，而此时在后方有入射光打入到弹性薄膜上时，将形成如上图所示的图像。这是因为膜片厚度过薄产生相消干涉而致。";
                panel_GongShiVR.GetChild(10).GetComponent<Text>().text = "当玻璃支架垂直于光轴进行放置，而后面的挡板垂直放置时，将形成如上图所示的图像。可以发现成两组亮线，其中亮线我们称为镜面光，此时会发现镜面光产生扭曲，这是因为挡板边缘不够平直且两边缘不平行而导致的镜面光扭曲且不平行。";
                break;
        }
    }
    /// <summary>
    /// Moves only along x. For example, x = 40 places the image at (40, 0), and y is always reset
    /// to 0.
    /// </summary>
    private void ShiYiTu_SetPos(float x)
    {
        image_ZheGuangPian.anchoredPosition = new Vector2(x, 0);
    }

    /// <summary>
    /// Only the height changes between the two states: 14.5 when isNear, 31.9 otherwise. The width
    /// stays 1.22 in both.
    /// </summary>
    private void ShiYiTu_SetLine(RectTransform image, bool isNear)
    {
        if (isNear)
        {
            image.sizeDelta = new Vector2(1.22f, 14.5f);
        }
        else
        {
            image.sizeDelta = new Vector2(1.22f, 31.9f);
        }
    }

    private void ShiYiTu_Clear()
    {
        if (panel_ShiYiTu.GetChild(0).gameObject.activeSelf) panel_ShiYiTu.GetChild(0).gameObject.SetActive(false);
        if (panel_ShiYiTu.GetChild(1).gameObject.activeSelf) panel_ShiYiTu.GetChild(1).gameObject.SetActive(false);
        if (panel_ShiYiTu.GetChild(2).gameObject.activeSelf) panel_ShiYiTu.GetChild(2).gameObject.SetActive(false);
        if (panel_ShiYiTu.GetChild(3).gameObject.activeSelf) panel_ShiYiTu.GetChild(3).gameObject.SetActive(false);
        if (panel_ShiYiTu.GetChild(6).gameObject.activeSelf) panel_ShiYiTu.GetChild(6).gameObject.SetActive(false);
        if (panel_ShiYiTu.GetChild(7).gameObject.activeSelf) panel_ShiYiTu.GetChild(7).gameObject.SetActive(false);
    }

    public void UI_KaiGuan()
    {
        // Returns when the change came from SetKaiGuan assigning the slider, which prevents a
        // feedback loop.
        if (isChanging_UI) return;

        // Only the exact values 0 and 1 act. Any value in between is ignored.
        if (slider_KaiGuan.value == 0)
        {
            SetKaiGuan(false, false);
        }
        else if (slider_KaiGuan.value == 1)
        {
            SetKaiGuan(true, false);
        }
    }

    public void UI_KaiGuanVR()
    {
        if (isChanging_UI) return;

        if (slider_KaiGuanVR.value == 0)
        {
            SetKaiGuan(false, false);
        }
        else if (slider_KaiGuanVR.value == 1)
        {
            SetKaiGuan(true, false);
        }
    }

    /// <summary>
    /// Turns the switch on or off, sets its model's rotation (z = 105 for on, 75 for off) and
    /// mirrors the state to both sliders.
    /// </summary>
    private void SetKaiGuan(bool state, bool isInit)
    {
        if (state)
        {
            isOn_KaiGuan = true;
            go_KaiGuan.transform.localEulerAngles = new Vector3(0, 90, 105);
            isChanging_UI = true;
            slider_KaiGuan.value = 1;
            slider_KaiGuanVR.value = 1;
            isChanging_UI = false;
        }
        else
        {
            // Unless isInit is true, switching off is refused while state_HuaKuai is not Wait. The
            // sliders are snapped back to 1 so the UI still shows the switch on, and isOn_KaiGuan
            // stays unchanged.
            if (!isInit && state_HuaKuai != HuaKuaiState.Wait)
            {
                TiShiBuKeGuanBiQiYuan();
                isChanging_UI = true;
                slider_KaiGuan.value = 1;
                slider_KaiGuanVR.value = 1;
                isChanging_UI = false;
                return;
            }
            isOn_KaiGuan = false;
            go_KaiGuan.transform.localEulerAngles = new Vector3(0, 90, 75);
            isChanging_UI = true;
            slider_KaiGuan.value = 0;
            slider_KaiGuanVR.value = 0;
            isChanging_UI = false;
        }
    }

    /// <summary>
    /// The button acts as a toggle for the current state_FenBu. In Wait it calls that mode's
    /// ShiFang_ method, and in Moving or Stop it calls the FuWei_ method. Any other combination
    /// does nothing.
    /// </summary>
    public void UI_HuaKuai()
    {
        if (state_FenBu == FunBuState.CuTiao)
        {
            if (state_HuaKuai == HuaKuaiState.Wait)
            {
                ShiFang_CuTiao();
            }
            else if (state_HuaKuai == HuaKuaiState.Moving || state_HuaKuai == HuaKuaiState.Stop)
            {
                FuWei_CuTiao();
            }
        }
        else if (state_FenBu == FunBuState.XiTiao)
        {
            if (state_HuaKuai == HuaKuaiState.Wait)
            {
                ShiFang_XiTiao();
            }
            else if (state_HuaKuai == HuaKuaiState.Moving || state_HuaKuai == HuaKuaiState.Stop)
            {
                FuWei_XiTiao();
            }
        }
        else if (state_FenBu == FunBuState.YuanLi)
        {
            if (state_HuaKuai == HuaKuaiState.Wait)
            {
                ShiFang_YuanLi();
            }
            else if (state_HuaKuai == HuaKuaiState.Moving || state_HuaKuai == HuaKuaiState.Stop)
            {
                FuWei_YuanLi();
            }
        }
        else if (state_FenBu == FunBuState.YunSu)
        {
            if (state_HuaKuai == HuaKuaiState.Wait)
            {
                ShiFang_YunSu();
            }
            else if (state_HuaKuai == HuaKuaiState.Moving || state_HuaKuai == HuaKuaiState.Stop)
            {
                FuWei_YunSu();
            }
        }
        else if (state_FenBu == FunBuState.JiaSu)
        {
            if (state_HuaKuai == HuaKuaiState.Wait)
            {
                ShiFang_JiaSu();
            }
            else if (state_HuaKuai == HuaKuaiState.Moving || state_HuaKuai == HuaKuaiState.Stop)
            {
                FuWei_JiaSu();
            }
        }
    }
    /// <summary>
    /// Writes the same label to the first-child Text of both the desktop and the VR button.
    /// </summary>
    private void SetButtonText_HuaKuai(string s)
    {
        button_HuaKuai.transform.GetChild(0).GetComponent<Text>().text = s;
        button_HuaKuaiVR.transform.GetChild(0).GetComponent<Text>().text = s;
    }

    public void UI_Speed()
    {
        if (isChanging_UI) return;
        SetSpeed(slider_HuaKuai.value);
    }

    public void UI_SpeedVR()
    {
        if (isChanging_UI) return;
        SetSpeed(slider_HuaKuaiVR.value);
    }

    /// <summary>
    /// Maps the slider's value linearly onto the speed range. For example, with min 1, max 5 and
    /// value 0.25, the speed is 1 + 0.25 × 4 = 2. Both sliders are then set to the same value under
    /// the guard flag.
    /// </summary>
    private void SetSpeed(float value)
    {
        curSpeed_HuaKuai = minSpeed_HuaKuai + value * (maxSpeed_HuaKuai - minSpeed_HuaKuai);
        isChanging_UI = true;
        slider_HuaKuai.value = value;
        slider_HuaKuaiVR.value = value;
        isChanging_UI = false;
    }

    public void UI_Play()
    {
        if (isChanging_UI) return;
        SetPlay(slider_Play.value);
    }

    public void UI_PlayVR()
    {
        if (isChanging_UI) return;
        SetPlay(slider_PlayVR.value);
    }

    /// <summary>
    /// The raw slider value is used directly as curSpeed_Play, with no scaling.
    /// </summary>
    private void SetPlay(float value)
    {
        curSpeed_Play = value;
        isChanging_UI = true;
        slider_Play.value = value;
        slider_PlayVR.value = value;
        isChanging_UI = false;
    }

    /// <summary>
    /// Moving on to Init_1_2 needs both conditions: doesCuTiao must be set, and the rail angle must
    /// be within ±0.1. For example, curDeg_DaoGui = 0.05 passes, while −0.2 shows the not-finished
    /// prompt instead.
    /// </summary>
    public void UI_StartXiTiao()
    {
        if (doesCuTiao)
        {
            if (Mathf.Abs(curDeg_DaoGui) <= 0.1f)
            {
                Init_1_2();
            }
            else
            {
                TiShiWeiWanChengCuTiao();
            }
        }
        else
        {
            TiShiQingXianWanChengCuTiao();
        }
    }

    /// <summary>
    /// Forwards the chosen index to SetZheGuangPian, always with false as its second argument.
    /// </summary>
    public void UI_ChooseZheGuangPian(int index)
    {
        SetZheGuangPian(index, false);
    }
}
