/*
 * Controls the Newton lab's run state through Lab3D.iPlayStation and Time.timeScale, and opens or
 * removes per-object UI. RunNewton stops any active run and derives the step factors: with dScale
 * 2 and dTimeScale 3, dFDTime_TS is 1/2*3*3 = 4.5 and d_dScale_dTimeScale is 2/3. It then sets
 * state 1 and calls PerparForRun, which rewinds time counters, program values and every mechanics
 * object to its initial state and clears flash markers. PauseNewton freezes time and snapshots
 * motion state, while StopNewton sets state 0, repeats the reset and calls
 * NewtonCommon.Set_to_Prepar_Compute. The dialog methods reuse a dialog found by name or
 * instantiate a prefab under gmeCanvasMain, while DeleteNewton removes a selected _Table-layer
 * object with its program lines and vectors.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 描述: Newton执行与停止
/// </summary>
public partial class RunNewton_S : MonoBehaviour
{
    // 准备运行，把初始值重设
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PerparForRun()
    {
        // 开始运行时间
        NewtonCommon.dNewtonTimeNow = 0;

        // 物理更新时间重设
        NewtonCommon.dNewtonTimeNow_Old_Update = 0;

        // 每次物理帧更新时，更新的次数重设
        NewtonCommon.iFixedUpdateCount = 0;

        // 运行限时暂停
        dNextPauseTime = NewtonCommon.dPauseTime;

        // 初始化文本显示器的初始化参数
        LabProgram.Init_BLs_dLabTime();

        // 把数值变量的初值重设
        LabProgram.Init_BLs_Value();

        // 停止宏定义处计算
        LabProgram.BLs[0].strValue = "0";

        // 把力学对象还原到初始化状态
        foreach (LabObject labObj in Lab3D.labObjs)
        {
            // 无论其隐藏还是显示，为的是等下能够被实时显示
            labObj.isEnable = labObj.isInitEnable;

            // 无论其隐藏还是显示，为的是等下能够被实时显示
            labObj.isVisible = labObj.isInitVisible;

            // 若对象是表类型
            if (labObj.name.StartsWith("_Table"))
            {
                // Table objects only need their record timer rewound, so they skip the Newton
                // restore below.
                LabObjectTable labObjTable = labObj as LabObjectTable;
                labObjTable.dRecordStepTime = 0;
                // Skipping here keeps table objects out of the Newton-type check and the
                // _SetInitAria message.
                continue;
            }

            // 宏定义行不用还原
            if (labObj.name.StartsWith("_BLs"))
                continue;

            // 力学对象才考虑
            LabObjectNewton labObjNewton = labObj as LabObjectNewton;
            // Objects that are not LabObjectNewton have no initial physical state to restore, so
            // they get only the enable and visible reset above.
            if (labObjNewton == null)
                continue;

            // 启动前需要把物体状况还原到启动前一致
            labObj.gmeObj.SendMessage("_SetInitAria");
        }

        // 显示闪光点先清除
        foreach (NewtonCommon.FlashGo flashGo in NewtonCommon.flashGos)
        {
            // DestroyImmediate removes the markers at once, so none from the previous run stay in
            // the scene when the new run starts.
            GameObject.DestroyImmediate(flashGo.gmeFlash);
        }
        // Clearing the list afterwards drops references to the destroyed objects, so the next run
        // starts with an empty marker list.
        NewtonCommon.flashGos.Clear();
    }

    // 执行Newton
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RunNewton()
    {
        // 若实验不在停止状态，先终止
        if (Lab3D.iPlayStation != 0)
        {
            // 关闭处理暂停处理过程
            StopNewton();
        }

        // 在力学对象供下次试验运行开启前，下次试验的力学计算一律先做记录
        NewtonCommon.iNeedPreCompute = 0;

        // 结束暂停场景化
        this.isInPause = false;

        // 时间最新差分单元
        NewtonCommon.dFDTime_TS = 1 / NewtonCommon.dScale * NewtonCommon.dTimeScale * NewtonCommon.dTimeScale;

        // 标尺之比
        NewtonCommon.d_dScale_dTimeScale = NewtonCommon.dScale / NewtonCommon.dTimeScale;

        // 指，真正启动状态
        Lab3D.iPlayStation = 1;

        // 准备启动
        PerparForRun();

        // 记录开始时间
        Lab3D.fTimeWhenRun = Time.time;

        // 时间标尺复位，按标尺的快慢运行
        Time.timeScale = 1;
    }

    // 暂停Newton
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PauseNewton()
    {
        // 当前是在工作中
        if (Lab3D.iPlayStation == 1)
        {
            // 标记处于暂停状态
            Lab3D.iPlayStation = 3;

            // 时间尺度设为0
            Time.timeScale = 0;

            // 开始暂停场景化
            isInPause = true;

            // 记录所有力学物体的状态
            foreach (LabObjectNewton labObjNewton in NewtonCommon.labObjNewtons)
            {
                // 只记录该类型范围内的力学物体
                if (labObjNewton.iNewtonType >= 100 && labObjNewton.iNewtonType < 145)
                {
                    // 位置
                    labObjNewton.x_pause = labObjNewton.x;
                    // Only iNewtonType values 100 to 144 are copied, so objects outside that range
                    // keep their earlier pause values.
                    labObjNewton.y_pause = labObjNewton.y;
                    labObjNewton.z_pause = labObjNewton.z;

                    // 角度
                    labObjNewton.rx_pause = labObjNewton.rx;
                    // Rotation is copied together with position so the snapshot holds one
                    // consistent pose.
                    labObjNewton.ry_pause = labObjNewton.ry;
                    labObjNewton.rz_pause = labObjNewton.rz;

                    // 速度
                    labObjNewton.vx_pause = labObjNewton.vx;
                    // Linear velocity is copied, so this snapshot holds motion as well as pose.
                    labObjNewton.vy_pause = labObjNewton.vy;
                    labObjNewton.vz_pause = labObjNewton.vz;

                    // 角速度
                    labObjNewton.wx_pause = labObjNewton.wx;
                    // Angular velocity completes the snapshot: twelve values per object, three for
                    // each of the four quantities.
                    labObjNewton.wy_pause = labObjNewton.wy;
                    labObjNewton.wz_pause = labObjNewton.wz;
                }
            }
        }
        // 当前是在暂停中
        else if (Lab3D.iPlayStation == 2)
        {
            // 标记处于工作状态
            Lab3D.iPlayStation = 1;

            // 现在开始启动
            Time.timeScale = 1;

            // 结束暂停场景化
            isInPause = false;
        }
    }

    // 终止Newton
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StopNewton()
    {
        // Newton停止状态
        Lab3D.iPlayStation = 0;

        // 准备启动
        PerparForRun();

        // 设置只需要计算一次
        NewtonCommon.Set_to_Prepar_Compute();

        // 下次设定下次时间
        dNextPauseTime = NewtonCommon.dPauseTime;

        // 暂停
        isInPause = false;
    }

    // 对象清单为子菜单提供条目
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ObjectListNewton()
    {
        // 对话框已存在则不再创建
        GameObject o_GameObject_Temp = GameObject.Find("SettingDialog");
        // GameObject.Find only returns active objects, so an open dialog with this name blocks a
        // second copy, but an inactive one does not.
        if (o_GameObject_Temp != null)
            return;

        // 创建对话框并安放到镜框式容器中
        o_GameObject_Temp = GameObject.Instantiate(Resources.Load("Prefabs/WidgetObjectListDialog"), Vector3.zero, Quaternion.identity) as GameObject;
        // Parenting to the main canvas makes the dialog draw as part of that UI.
        o_GameObject_Temp.transform.SetParent(gmeCanvasMain.transform);
        // Each axis is scaled by PanelFormScaleBase / PanelFormScale to cancel the panel scale,
        // e.g. base 1 and scale 2 give 0.5.
        o_GameObject_Temp.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

        // 定位到左侧
        RectTransform o_Temp_RectTransform = o_GameObject_Temp.GetComponent<RectTransform>();
        // The canvas rect is read after parenting so the offset uses the canvas's current width.
        Rect o_Temp_Rect = gmeCanvasMain.GetComponent<RectTransform>().rect;
        // The x offset is minus half the canvas width, e.g. a width of 1920 gives -960, which
        // shifts the dialog toward the left side.
        o_Temp_RectTransform.anchoredPosition = new Vector2(-o_Temp_Rect.width / 2, 0);

        // Renaming the copy lets the Find check above detect it on the next call; this name is
        // also the one ObjectListNewton checks.
        o_GameObject_Temp.name = "SettingDialog";

        // 3D或VR模式下，深度归零
        if (CameraMain_S.Is3D || CameraMain_S.IsVR)
        {
            // Only the z of localPosition changes; x and y from the anchored placement stay as
            // they are.
            Vector3 v31 = o_GameObject_Temp.transform.localPosition;
            o_GameObject_Temp.transform.localPosition = new Vector3(v31.x, v31.y, 0);
        }
    }

    // 设置对话框
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SettingNewton()
    {
        // 没有选中对象或选中对象不在该层时，显示通用设置对话框
        if (Lab3D.lastSelectedGmeObjName == null
            || Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName) == null
            || Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName).gmeObj.layer != LayerMask.NameToLayer("_Table"))
        {
            // 对话框已存在则不再创建
            GameObject o_SettingDialogNewton = GameObject.Find("SettingDialogNewton");
            // The general dialog is looked up by the name given to it below, so repeated calls do
            // not stack copies.
            if (o_SettingDialogNewton != null)
                return;

            // 创建对话框并安放到镜框式容器中
            o_SettingDialogNewton = GameObject.Instantiate(Resources.Load("ObjectSettingDialog"), Vector3.zero, Quaternion.identity) as GameObject;
            // Attaches the dialog to the same canvas and uses the same scale rule as the object
            // list dialog.
            o_SettingDialogNewton.transform.SetParent(gmeCanvasMain.transform);
            o_SettingDialogNewton.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

            // 定位到左侧
            RectTransform o_SettingDialogNewton_RectTransform = o_SettingDialogNewton.GetComponent<RectTransform>();
            // The placement matches ObjectListNewton: x is minus half the canvas width.
            Rect o_CanvasMain_Rect = gmeCanvasMain.GetComponent<RectTransform>().rect;
            o_SettingDialogNewton_RectTransform.anchoredPosition = new Vector2(-o_CanvasMain_Rect.width / 2, 0);

            // The name set here is what the Find call above looks for next time.
            o_SettingDialogNewton.name = "SettingDialogNewton";

            // 3D或VR模式下，深度归零
            if (CameraMain_S.Is3D || CameraMain_S.IsVR)
            {
                // In 3D or VR the local depth is set to zero, so the dialog sits on the canvas
                // plane.
                Vector3 v31 = o_SettingDialogNewton.transform.localPosition;
                o_SettingDialogNewton.transform.localPosition = new Vector3(v31.x, v31.y, 0);
            }
            // Returning here means the object-specific branch below runs only for a selected
            // object on the _Table layer.
            return;
        }

        // 选中对象自己的设置对话框
        string settingDialogName = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName).settingDialogName;
        // The object's dialog is searched among the canvas children by name prefix, so an already
        // open one is reused.
        GameObject o_GameObject_Temp = Lab3D.GetChildGameObjectStartsWith(gmeCanvasMain, settingDialogName);

        // 通知选中对象
        LabObject o_LabObject = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
        // The selected object is notified before the dialog is created or reused, and this happens
        // on every call.
        o_LabObject.gmeObj.SendMessageUpwards("_ShowSetting");

        // A new dialog is built only when none was found. Its placement is set only at creation,
        // so a reused dialog keeps its position.
        if (o_GameObject_Temp == null)
        {
            // 创建对话框并安放到镜框式容器中
            o_GameObject_Temp = GameObject.Instantiate(Resources.Load(settingDialogName), Vector3.zero, Quaternion.identity) as GameObject;
            o_GameObject_Temp.transform.SetParent(gmeCanvasMain.transform);
            o_GameObject_Temp.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

            // 定位到左侧
            RectTransform o_Temp_RectTransform = o_GameObject_Temp.GetComponent<RectTransform>();
            Rect o_Temp_Rect = gmeCanvasMain.GetComponent<RectTransform>().rect;
            o_Temp_RectTransform.anchoredPosition = new Vector2(-o_Temp_Rect.width / 2, 0);
        }

        // 3D或VR模式下，深度归零
        if (CameraMain_S.Is3D || CameraMain_S.IsVR)
        {
            // Unlike the placement, the depth reset runs for both new and reused dialogs.
            Vector3 v31 = o_GameObject_Temp.transform.localPosition;
            o_GameObject_Temp.transform.localPosition = new Vector3(v31.x, v31.y, 0);
        }
    }

    // 删除Newton对象
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DeleteNewton()
    {
        // Nothing is deleted unless a selected object exists and sits on the _Table layer.
        Debug.Log("DeleteNewton");

        // 查找选中对象
        LabObject o_LabObject = Lab3D.lastSelectedGmeObjName == null ? null : Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);

        // 对象体
        GameObject o_GameObject_Temp = o_LabObject == null ? null : o_LabObject.gmeObj;

        // 只有该层的对象才可删除
        if (o_GameObject_Temp != null && o_GameObject_Temp.layer == LayerMask.NameToLayer("_Table"))
        {
            // DestroyImmediate removes the GameObject at once; o_LabObject stays usable below to
            // match names and clear lists.
            GameObject.DestroyImmediate(o_GameObject_Temp);

            // 对应的宏定义行也删除，避免意外
            for (int cnt = LabProgram.BLs.Count - 1; cnt >= 0; cnt--)
            {
                // 不是自己的变量
                if (!LabProgram.BLs[cnt].name.StartsWith(o_LabObject.showName + "."))
                    continue;

                // 对应的宏定义行也删除
                LabProgram.BLs.RemoveAt(cnt);
            }

            // 运动物体的话，首先删除所有附属物
            if (o_LabObject.name.StartsWith("_MovingObject"))
            {
                // The vector lists are read through the LabObjectNewton view of the same object.
                LabObjectNewton o_LabObjectNewton = o_LabObject as LabObjectNewton;

                // 删除矢量对象
                foreach (LabObjectNewton.VectorNewton vectorNewton in o_LabObjectNewton.vectorNewtons)
                {
                    // 删除对象
                    foreach (GameObject o_GameObject_Temp1 in vectorNewton.gmeVectors)
                        GameObject.DestroyImmediate(o_GameObject_Temp1);

                    // 清空对象
                    vectorNewton.gmeVectors.Clear();

                    // 删除对象
                    foreach (_NewtonVector_S newtonVector in vectorNewton.scripts)
                        GameObject.DestroyImmediate(newtonVector);

                    // 清空对象
                    vectorNewton.scripts.Clear();
                }
                // Each inner GameObject and script list is emptied first, and then the outer list
                // itself is cleared.
                o_LabObjectNewton.vectorNewtons.Clear();

                // 删除闪光矢量对象
                foreach (LabObjectNewton.VectorNewton vectorNewton in o_LabObjectNewton.vectorNewtonsFlash)
                {
                    // 删除对象
                    foreach (GameObject o_GameObject_Temp1 in vectorNewton.gmeVectors)
                        GameObject.DestroyImmediate(o_GameObject_Temp1);

                    // 清空对象
                    vectorNewton.gmeVectors.Clear();

                    // 删除对象
                    foreach (_NewtonVector_S newtonVector in vectorNewton.scripts)
                        GameObject.DestroyImmediate(newtonVector);

                    // 清空对象
                    vectorNewton.scripts.Clear();
                }
                // Flash vectors are torn down the same way as the normal vectors; after this the
                // object is removed from Lab3D.labObjs, and the player update and iNeedPreCompute
                // = 1 run whether or not anything was deleted.
                o_LabObjectNewton.vectorNewtonsFlash.Clear();
            }

            // 从对象列表中移除
            Lab3D.labObjs.Remove(o_LabObject);
        }

        // 更新数值
        Lab3D.UpdatePlayerAndPlayerControl();

        // 需要预计算的标记
        NewtonCommon.iNeedPreCompute = 1;
    }
}
