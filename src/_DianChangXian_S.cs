/*
 * Traces one electric field line through the point where this object sits and draws it with two
 * line renderers, each with a direction arrow. LateUpdate calls Refresh whenever
 * NewtonCommon.isNeedRefreshDCX is set. Refresh steps forward along the field and then backward
 * against it, asking Compute_E for the direction at each point and IsEnd_E whether the line has
 * reached a charge. Update keeps the vertex count in step with NewtonCommon.iDCX_Length. Refresh
 * has to run before Compute_E is used, because Compute_E reads the inverse scale that Refresh
 * stores in __NewtonCommon_dScale.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;
using UnityEngine.UI;

public class _DianChangXian_S : MonoBehaviour
{
    /// <summary>
    /// lineRenderer and gmeShapeArrow show the half traced along the field (fZF = 1).
    /// lineRenderer_1 and gmeShapeArrow_1 show the half traced against it (fZF = -1).
    /// </summary>
    public LineRenderer lineRenderer;
    public LineRenderer lineRenderer_1;
    public GameObject gmeShapeArrow;
    public GameObject gmeShapeArrow_1;
    /// <summary>
    /// Any materials assigned here in the Inspector are replaced in Awake by the renderers' own
    /// materials.
    /// </summary>
    public Material material0;
    public Material material1;
    public Material material2;
    public Material material3;

    //线条转折点数组
    private Vector3[] vctLine;

    //计算场强时的缩放系数
    private float __NewtonCommon_dScale;
    //计数
    private int iCount;

    //初始化
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Awake()
    {
        //获取数组长度
        iCount = NewtonCommon.iDCX_Length;
        // vctLine is one scratch buffer shared by both tracing passes in Refresh. It only needs to
        // live long enough to place each arrow.
        vctLine = new Vector3[iCount];
        //设置位置个数
        lineRenderer.SetVertexCount(iCount);
        lineRenderer_1.SetVertexCount(iCount);
        //获取材料
        material0 = lineRenderer.material;
        material1 = lineRenderer_1.material;
        // Reading .material gives each renderer its own material instance, so the color changes
        // below affect only these four objects.
        material2 = gmeShapeArrow.GetComponent<MeshRenderer>().material;
        material3 = gmeShapeArrow_1.GetComponent<MeshRenderer>().material;
        // All four materials get the same color, NewtonCommon.colDCX, so the two halves and both
        // arrows look like one line.
        material0.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29996), NewtonCommon.colDCX);
        material1.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29996), NewtonCommon.colDCX);
        material2.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29996), NewtonCommon.colDCX);
        material3.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29996), NewtonCommon.colDCX);
    }

    //实现
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()
    {
        //检测计数是否变化
        if (iCount != NewtonCommon.iDCX_Length)
        {
            // When the shared length changes, both renderers and vctLine are resized to match.
            iCount = NewtonCommon.iDCX_Length;
            vctLine = new Vector3[iCount];
            //设置位置个数
            lineRenderer.SetVertexCount(iCount);
            lineRenderer_1.SetVertexCount(iCount);
        }
    }

    //刷新
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LateUpdate()
    {
        //检测是否需要刷新
        if (NewtonCommon.isNeedRefreshDCX == true)
        {
            //刷新
            Refresh();
        }
    }

    //刷新
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Refresh()
    {
        //临时变量
        Vector3 vctPointWorld;
        // Refresh fills every vertex of both renderers on each call. When a trace ends early, the
        // unused vertices are stacked on its end point, so no stale positions from an earlier
        // refresh remain.
        int i;
        int j;
        //开始点
        Vector3 vctPointStart;
        //场强
        Vector3 vctE;
        //结束点的序号
        int iEnd;
        //箭头所在的序号
        int iArrow;

        //开始点的坐标
        vctPointWorld = base.gameObject.transform.position;

        //改为场强系数
        __NewtonCommon_dScale = 1 / (float)NewtonCommon.dScale;

        //保存开始点
        vctPointStart = vctPointWorld;

        //设置两条线的开始点
        lineRenderer.SetPosition(0, vctPointStart);
        // Both halves start at the object's own position, so together they draw one continuous
        // line through it.
        lineRenderer_1.SetPosition(0, vctPointStart);

        //保存线条数据
        vctLine[0] = vctPointWorld;

        //默认画到最后一个点
        iEnd = iCount - 1;

        //沿电场方向画线
        for (i = 1; i < iCount; i++)
        {
            //获得场强
            vctE = Compute_E(1, vctPointWorld);

            //移动位置
            vctPointWorld += vctE.normalized * NewtonCommon.fDCX_Step;

            //设置线条的点
            lineRenderer.SetPosition(i, vctPointWorld);

            //保存路线数据
            vctLine[i] = vctPointWorld;

            //如果电场已经结束
            if (IsEnd_E(vctPointWorld) == true)
            {
                //记录结束点
                iEnd = i;

                //设置剩下的点为结束处
                for (j = i + 1; j < iCount; j++)
                {
                    // Collapsing the remaining vertices onto the end point keeps the renderer's
                    // fixed vertex count without drawing anything past the charge.
                    lineRenderer.SetPosition(j, vctPointWorld);
                }

                //跳出循环
                break;
            }
        }

        //计算移动箭头
        if (iEnd > 10)
        {
            //计算箭头位置
            if (iEnd != iCount - 1)
            {
                // When the line stops at a charge, the arrow goes halfway along it. For example,
                // iEnd = 40 puts the arrow at vertex 20, pointing toward vertex 21.
                iArrow = iEnd / 2;
            }
            else
            {
                // When the line runs its full length, the arrow goes one third of the way along.
                // For example, iCount = 100 gives iEnd = 99 and iArrow = 33. Because iEnd > 10,
                // iArrow + 1 always stays within the traced points.
                iArrow = iEnd / 3;
            }

            //显示箭头
            gmeShapeArrow.SetActive(true);
            //设置箭头坐标
            gmeShapeArrow.transform.position = vctLine[iArrow];
            //让箭头指向下一个路线点
            gmeShapeArrow.transform.LookAt(vctLine[iArrow + 1]);
        }
        else
        {
            //隐藏箭头
            gmeShapeArrow.SetActive(false);
            //把箭头移出视野
            gmeShapeArrow.transform.position = new Vector3(1000000, 1000000, 1000000);
        }

        //计算向后画线
        vctPointWorld = vctPointStart;

        //开始设置值
        vctLine[0] = vctPointWorld;

        //默认画到最后一个点
        iEnd = iCount - 1;

        // The backward pass reuses vctLine from index 0. The forward arrow has to be placed before
        // this loop, because the loop overwrites the forward points.
        for (i = 1; i < iCount; i++)
        {
            //重新获得方向
            vctE = Compute_E(-1, vctPointWorld);

            //继续计算
            vctPointWorld += vctE.normalized * NewtonCommon.fDCX_Step;

            //设置线条
            lineRenderer_1.SetPosition(i, vctPointWorld);

            //保存数据
            vctLine[i] = vctPointWorld;

            //如果已经结束
            if (IsEnd_E(vctPointWorld) == true)
            {
                //记录结束点
                iEnd = i;

                //设置线的剩下的点为结束处
                for (j = i + 1; j < iCount; j++)
                {
                    // Same collapse as the forward pass, applied to the second renderer.
                    lineRenderer_1.SetPosition(j, vctPointWorld);
                }
                break;
            }
        }

        //计算移动箭头
        if (iEnd > 10)
        {
            //计算箭头位置
            if (iEnd != iCount - 1)
            {
                iArrow = iEnd / 2;
            }
            else
            {
                // The backward arrow sits at iArrow - 1 and looks at iArrow - 2, so it points back
                // toward the start point. With iEnd > 10, iArrow is at least 3, so both indices
                // stay at 1 or above. For example, iEnd = 11 on a full-length trace gives vertex 2
                // looking at vertex 1.
                iArrow = iEnd / 3;
            }

            //显示第二个箭头
            gmeShapeArrow_1.SetActive(true);
            //设置箭头坐标
            gmeShapeArrow_1.transform.position = vctLine[iArrow - 1];
            //让箭头指向前一个路线点
            gmeShapeArrow_1.transform.LookAt(vctLine[iArrow - 2]);
        }
        else
        {
            //隐藏第二个箭头
            gmeShapeArrow_1.SetActive(false);
            //把箭头移出视野
            gmeShapeArrow_1.transform.position = new Vector3(1000000, 1000000, 1000000);
        }
    }


    //判断是否已经没有了电场
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsEnd_E(Vector3 vctPointWorld)
    {
        //默认结果
        bool bResult = false;

        //遍历对象
        foreach (LabObjectNewton labObj in NewtonCommon.labObjNewtons)
        {
            //电场类型
            if (labObj.iNewtonType == 1100)
            {
                //如果电量为0
                if (labObj.dNewtonDatas[0] == 0)
                {
                    // Charges with zero value never stop a line, so a trace can pass through them.
                    continue;
                }
                //判断是否在距离电荷内
                if (Vector3.Distance(vctPointWorld, labObj.gmeObj.transform.position) <= 0.05F)
                {
                    // The 0.05 threshold is measured in world units against the object's transform
                    // position, not against the scaled labObj coordinates that Compute_E uses. A
                    // line counts as ended once a step lands this close.
                    bResult = true;
                    break;
                }
            }
            //判断类型
            else if (labObj.iNewtonType >= 100 && labObj.iNewtonType <= 130)
            {
                //如果场强为0
                if (labObj.dE == 0)
                {
                    // A zero dE source also never stops a line, matching how Compute_E skips it.
                    continue;
                }
                //判断是否在距离电荷内
                if (Vector3.Distance(vctPointWorld, labObj.gmeObj.transform.position) <= 0.05F)
                {
                    bResult = true;
                    break;
                }
            }
        }

        //返回
        return bResult;
    }


    //计算某一个点的电场
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Vector3 Compute_E(float fZF, Vector3 vctPointWorld)
    {
        //临时变量
        float ex;
        float ey;
        float ez;

        float dField_x;
        float dField_y;
        float dField_z;
        float dField_R;

        //坐标差
        float dx;
        float dy;
        float dz;

        //距离的平方
        float dDistance2;
        //距离
        float dDistance;

        //方向
        Vector3 vctDirection;

        //坐标
        float x;
        float y;
        float z;

        //电荷坐标
        float x0;
        float y0;
        float z0;

        //初始化矢量和
        ex = 0;
        ey = 0;
        ez = 0;

        //获取坐标缩放系数
        x = vctPointWorld.x * (float)NewtonCommon.dScale;
        // The sample point is multiplied into the scaled space that the charge coordinates use.
        // Multiplying by __NewtonCommon_dScale undoes this, giving back world coordinates for the
        // area tests below.
        y = vctPointWorld.y * (float)NewtonCommon.dScale;
        z = vctPointWorld.z * (float)NewtonCommon.dScale;

        //遍历所有物体
        foreach (LabObjectNewton labObj in NewtonCommon.labObjNewtons)
        {
            //区域类型
            if (labObj.iNewtonType == 801)
            {
                //如果不在区域
                if (labObj.gmeObj.GetComponent<_AreaObj_DianChang_S>().IsInArea(x * __NewtonCommon_dScale, y * __NewtonCommon_dScale, z * __NewtonCommon_dScale) == false)
                {
                    // A region adds to the field only while the world-space point is inside it.
                    continue;
                }

                //矢量方向
                vctDirection = labObj.gmeObj.transform.TransformVector(labObj.dNewtonVector[0]);

                // A region gives a uniform field: its local vector passes through the object's
                // TransformVector, which applies both rotation and scale, and is then multiplied
                // by fZF, so a backward trace reverses it.
                ex += fZF * vctDirection.x;
                ey += fZF * vctDirection.y;
                ez += fZF * vctDirection.z;
            }
            //三角形区域类型
            else if (labObj.iNewtonType == 802)
            {
                //判断是否在区域内
                if (labObj.gmeObj.GetComponent<_Triangle_DianChang_S>().IsInArea(x * __NewtonCommon_dScale, y * __NewtonCommon_dScale, z * __NewtonCommon_dScale) == false)
                {
                    //不是继续
                    continue;
                }

                //矢量方向
                vctDirection = labObj.gmeObj.transform.TransformVector(labObj.dNewtonVector[0]);

                ex += fZF * vctDirection.x;
                ey += fZF * vctDirection.y;
                ez += fZF * vctDirection.z;
            }
            //圆弧区域类型
            else if (labObj.iNewtonType == 803)
            {
                //判断是否在区域内
                if (labObj.gmeObj.GetComponent<_Arc_DianChang_S>().IsInArea(x * __NewtonCommon_dScale, y * __NewtonCommon_dScale, z * __NewtonCommon_dScale) == false)
                {
                    //不是继续
                    continue;
                }

                //矢量方向
                vctDirection = labObj.gmeObj.transform.TransformVector(labObj.dNewtonVector[0]);

                ex += fZF * vctDirection.x;
                ey += fZF * vctDirection.y;
                ez += fZF * vctDirection.z;
            }
            //电场类型
            else if (labObj.iNewtonType == 1100)
            {
                //计算和电荷的距离
                dx = x - (float)labObj.x;
                // For type 1100, the charge position always comes from labObj.x/y/z, and the
                // charge value from dNewtonDatas[0].
                dy = y - (float)labObj.y;
                dz = z - (float)labObj.z;
                dDistance2 = dx * dx + dy * dy + dz * dz;
                // Magnitude is dK·fZF·q/r². Each component is the magnitude times |d|/r, and the
                // sign is chosen afterwards.
                dDistance = Mathf.Sqrt(dDistance2);

                //求出电场大小
                dField_R = (float)NewtonCommon.dK * fZF * (float)labObj.dNewtonDatas[0] / dDistance2;

                //分解到各个方向
                dField_x = dField_R * Mathf.Sqrt(dx * dx) / dDistance;
                // Example: charge at the origin, scaled point (3,4,0), dK·q = 25. Then r² = 25,
                // magnitude = 1, and the components are 0.6 and 0.8.
                dField_y = dField_R * Mathf.Sqrt(dy * dy) / dDistance;
                dField_z = dField_R * Mathf.Sqrt(dz * dz) / dDistance;

                //改变方向
                if (dField_R > 0)
                {
                    // With a positive magnitude, each component points away from the charge along
                    // its axis. In the example, x > 0 and y > 0 give (0.6, 0.8, 0).
                    dField_x = (x > labObj.x) ? Math.Abs(dField_x) : -Math.Abs(dField_x);
                    dField_y = (y > labObj.y) ? Math.Abs(dField_y) : -Math.Abs(dField_y);
                    dField_z = (z > labObj.z) ? Math.Abs(dField_z) : -Math.Abs(dField_z);
                }
                else if (dField_R < 0)
                {
                    // With a negative magnitude, from a negative charge or from fZF = -1, each
                    // component points toward the charge. The example becomes (-0.6, -0.8, 0).
                    dField_x = (x > labObj.x) ? -Math.Abs(dField_x) : Math.Abs(dField_x);
                    dField_y = (y > labObj.y) ? -Math.Abs(dField_y) : Math.Abs(dField_y);
                    dField_z = (z > labObj.z) ? -Math.Abs(dField_z) : Math.Abs(dField_z);
                }
                else
                {
                    // A zero magnitude contributes nothing.
                    dField_x = 0;
                    dField_y = 0;
                    dField_z = 0;
                }

                // Every source is summed into one vector. Refresh uses only its normalized
                // direction, so what matters is the relative strength of the sources, not the
                // overall scale.
                ex += dField_x;
                ey += dField_y;
                ez += dField_z;
            }
            //点电荷、圆、圆环类型
            else if (labObj.iNewtonType >= 100 && labObj.iNewtonType <= 130)
            {
                //如果场强为0
                if (labObj.dE == 0)
                {
                    continue;
                }

                //电荷的坐标
                if (Lab3D.iPlayStation != 0)
                {
                    // Which set of stored coordinates is used for these charges depends on
                    // Lab3D.iPlayStation: x/y/z when it is nonzero, x0/y0/z0 when it is zero.
                    x0 = (float)labObj.x;
                    y0 = (float)labObj.y;
                    z0 = (float)labObj.z;
                }
                else
                {
                    x0 = (float)labObj.x0;
                    y0 = (float)labObj.y0;
                    z0 = (float)labObj.z0;
                }

                //计算和电荷的距离
                dx = x - x0;
                dy = y - y0;
                dz = z - z0;
                dDistance2 = dx * dx + dy * dy + dz * dz;
                dDistance = Mathf.Sqrt(dDistance2);

                //求出电场大小
                dField_R = (float)NewtonCommon.dK * fZF * (float)labObj.dE / dDistance2;

                //分解到各个方向
                dField_x = dField_R * Mathf.Sqrt(dx * dx) / dDistance;
                dField_y = dField_R * Mathf.Sqrt(dy * dy) / dDistance;
                dField_z = dField_R * Mathf.Sqrt(dz * dz) / dDistance;

                //改变方向
                if (dField_R > 0)
                {
                    dField_x = (x > x0) ? Math.Abs(dField_x) : -Math.Abs(dField_x);
                    dField_y = (y > y0) ? Math.Abs(dField_y) : -Math.Abs(dField_y);
                    dField_z = (z > z0) ? Math.Abs(dField_z) : -Math.Abs(dField_z);
                }
                else if (dField_R < 0)
                {
                    dField_x = (x > x0) ? -Math.Abs(dField_x) : Math.Abs(dField_x);
                    dField_y = (y > y0) ? -Math.Abs(dField_y) : Math.Abs(dField_y);
                    dField_z = (z > z0) ? -Math.Abs(dField_z) : Math.Abs(dField_z);
                }
                else
                {
                    dField_x = 0;
                    dField_y = 0;
                    dField_z = 0;
                }

                // Sources of types other than 801–803, 1100 and 100–130 add nothing to the sum.
                ex += dField_x;
                ey += dField_y;
                ez += dField_z;
            }
        }

        //结果
        return new Vector3(ex, ey, ez);
    }
}
