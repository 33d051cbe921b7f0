/*
 * Rebuilds spline-driven meshes by calling Refresh on SplinePathMeshBuilder components found by
 * fixed child indices under several Transform hierarchies. Start hooks the expand button and the
 * toggles of a ToggleGroup to coroutines that wait briefly, then refresh chosen child groups of
 * refreshTra or of the first grandchild of buGuiZeDaoTiDianJiHeTra. Start also schedules an
 * end-of-frame refresh and a five-second-delayed pass. That pass copies local transforms from
 * nodes under 有点小问题1 onto name-matched nodes under 有点小问题. Each node these loops visit must carry a
 * SplinePathMeshBuilder, or the Refresh call throws.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_zenvano_026 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The same expand button gets two listeners, here and for RefreshTongBuTiQHQT below, so
        // one click starts both the index-2 refresh and the rotation nudge.
        if (page2_1.Find("无界主界面/核心界面组/当前装置模型/设置树/设置树展开按钮").GetComponent<Button>() != null)
        {
            page2_1.Find("无界主界面/核心界面组/当前装置模型/设置树/设置树展开按钮").GetComponent<Button>().onClick.AddListener(()=> {
                StartCoroutine(RefreshQiuXingDao());
            });
        }

        if (buGuiZeDaoTiDianJiHeTra.GetChild(0).GetChild(0).GetComponent<ToggleGroup>() != null)
        {
            foreach (var item in buGuiZeDaoTiDianJiHeTra.GetChild(0).GetChild(0).GetComponent<ToggleGroup>().ToggleList)
            {
                // The handler acts only when the toggle turns on, so switching a toggle off never
                // queues a refresh.
                item.onValueChanged.AddListener((v) =>
                {
                    if (v)
                    {
                        StartCoroutine(RefreshQiuXingDaoTiDianJiHeFun());
                    }
                });
            }
        }

        if (page2_1.Find("无界主界面/核心界面组/当前装置模型/设置树/设置树展开按钮").GetComponent<Button>() != null)
        {
            page2_1.Find("无界主界面/核心界面组/当前装置模型/设置树/设置树展开按钮").GetComponent<Button>().onClick.AddListener(() => {
                StartCoroutine(RefreshTongBuTiQHQT());        
            });
        }

        // After a five-second wait this runs BuZhouErGai once.
        StartCoroutine(目的文件夹扫描());
        StartCoroutine(刷新不规则点击窗口());
    }

    /// <summary>
    /// Refreshes every child of every group under refreshTra, one level deep only; the deeper level
    /// is reached only through RefreshQiuXingDaoTiB.
    /// </summary>
    public void ResetDotLock()
    {
        for (int i = 0; i < refreshTra.childCount; i++)
        {
            for (int j = 0; j < refreshTra.GetChild(i).childCount; j++)
            {
                refreshTra.GetChild(i).GetChild(j).GetComponent<SplinePathMeshBuilder>().Refresh();
            }
        }
    }

    public Transform buGuiZeDaoTiDianJiHeTra;
    /// <summary>
    /// After 0.05 s, refreshes group 2 of refreshTra at both depths, through A for its children and
    /// B for its grandchildren.
    /// </summary>
    public IEnumerator RefreshQiuXingDao()
    {
        yield return new WaitForSeconds(0.05f);
        RefreshQiuXingDaoTiA(2);
        RefreshQiuXingDaoTiB(2);
    }

    public IEnumerator RefreshQiuXingDaoTiDianJiHeFun()
    {
        yield return new WaitForSeconds(0.05f);
        RefreshQiuXingDaoTiA(3);
        RefreshQiuXingDaoTiB(3);
    }

    public IEnumerator 刷新不规则点击窗口()
    {
        yield return new WaitForEndOfFrame();

        // Starts at group 3, so groups 0 to 2 of this container are left to RefreshBuGuiZeDaoTi
        // and RefreshTongBuTiQHQT.
        for (int i = 3; i < buGuiZeDaoTiDianJiHeTra.GetChild(0).GetChild(0).childCount; i++)
        {
            for (int j = 0; j < buGuiZeDaoTiDianJiHeTra.GetChild(0).GetChild(0).GetChild(i).childCount; j++)
            {
                buGuiZeDaoTiDianJiHeTra.GetChild(0).GetChild(0).GetChild(i).GetChild(j).GetComponent<SplinePathMeshBuilder>().Refresh();
            }
        }
    }

    public IEnumerator RefreshAllDaoTi()
    {
        yield return new WaitForSeconds(0.05f);

        // Groups 0 to 2 are refreshed here and again inside ResetDotLock, so each of their
        // children gets two Refresh calls.
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < refreshTra.GetChild(i).childCount; j++)
            {
                refreshTra.GetChild(i).GetChild(j).GetComponent<SplinePathMeshBuilder>().Refresh();
            }
        }

        ResetDotLock();
    }

    public IEnumerator RefreshBuGuiZeDaoTi()
    {
        yield return new WaitForSeconds(0.05f);

        // Only groups 1 and 2 are covered; group 0 of this container is skipped.
        for (int i = 1; i < 3; i++)
        {
            for (int j = 0; j < buGuiZeDaoTiDianJiHeTra.GetChild(0).GetChild(0).GetChild(i).childCount; j++)
            {
                buGuiZeDaoTiDianJiHeTra.GetChild(0).GetChild(0).GetChild(i).GetChild(j).GetComponent<SplinePathMeshBuilder>().Refresh();
            }
        }

        ResetDotLock();
    }

    public Transform refreshTra;
    /// <summary>
    /// For i = 2 this refreshes refreshTra/2/j, while RefreshQiuXingDaoTiB(2) refreshes
    /// refreshTra/2/j/k.
    /// </summary>
    private void RefreshQiuXingDaoTiA(int i)
    {
        for (int j = 0; j < refreshTra.GetChild(i).childCount; j++)
        {                        
            refreshTra.GetChild(i).GetChild(j).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
    }

    private void RefreshQiuXingDaoTiB(int i)
    {
        for (int j = 0; j < refreshTra.GetChild(i).childCount; j++)
        {            
            for (int k = 0; k < refreshTra.GetChild(i).GetChild(j).childCount; k++)
            {
                refreshTra.GetChild(i).GetChild(j).GetChild(k).GetComponent<SplinePathMeshBuilder>().Refresh();
            }            
        }
    }

    public IEnumerator 目的文件夹扫描()
    {
        yield return new WaitForSeconds(5);
        BuZhouErGai();
    }
    /// <summary>
    /// Checks each depth-four node i/j/k/l under groups 0 to 2 of 有点小问题. It matches when its name
    /// equals the name of 有点小问题1 group i and its parent k has the same name as some child m of that
    /// group. For example, 有点小问题/0/j/X/G matches if 有点小问题1/0 is named G and has a child named X.
    /// The first children of the two matched nodes are then passed to RevertXiangRiLiang.
    /// </summary>
    public void BuZhouErGai()
    {
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 有点小问题.GetChild(i).childCount; j++)
            {
                for (int k = 0; k < 有点小问题.GetChild(i).GetChild(j).childCount; k++)
                {
                    for (int l = 0; l < 有点小问题.GetChild(i).GetChild(j).GetChild(k).childCount; l++)
                    {
                        for (int m = 0; m < 有点小问题1.GetChild(i).childCount; m++)
                        {
                            if (有点小问题.GetChild(i).GetChild(j).GetChild(k).GetChild(l).name == 有点小问题1.GetChild(i).name && 有点小问题.GetChild(i).GetChild(j).GetChild(k).name
                                == 有点小问题1.GetChild(i).GetChild(m).name)
                            {
                                RevertXiangRiLiang(有点小问题.GetChild(i).GetChild(j).GetChild(k).GetChild(l).GetChild(0),
                           有点小问题1.GetChild(i).GetChild(m).GetChild(0));
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Waits five seconds, then runs BuZhouSanGai once; Start does not start this coroutine.
    /// </summary>
    public IEnumerator DelayBuZhouSanGai()
    {
        yield return new WaitForSeconds(5);
        BuZhouSanGai();
    }

    public Transform 有点小问题;
    public Transform 有点小问题1;

    /// <summary>
    /// Copies scale, rotation and position from bTar's children onto aTar's, pairing them by index.
    /// bTar needs at least as many children as aTar, otherwise GetChild throws. Refresh runs after
    /// the copy so the mesh is rebuilt from the new transform.
    /// </summary>
    private void RevertXiangRiLiang(Transform aTar, Transform bTar)
    {
        for (int i = 0; i < aTar.childCount; i++)
        {
            aTar.GetChild(i).localScale = bTar.GetChild(i).localScale;
            aTar.GetChild(i).localEulerAngles = bTar.GetChild(i).localEulerAngles;
            aTar.GetChild(i).localPosition = bTar.GetChild(i).localPosition;
            aTar.GetChild(i).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
    }

    public IEnumerator RefreshTongBuTiQHQT()
    {
        yield return new WaitForSeconds(0.05f);

        // Each child of groups 2 and 3 ends with group 1's local rotation, not its own earlier
        // one.
        Vector3 tarV3 = buGuiZeDaoTiDianJiHeTra.GetChild(0).GetChild(0).GetChild(1).localEulerAngles;
        Vector3 tarV31 = new Vector3(tarV3.x, tarV3.y, 359.9999f);

        // Children are handled one at a time with a 0.05 s wait each. With four children in total,
        // the loop takes about 0.2 s after the first wait.
        for (int k = 2; k < 4; k++)
        {
            for (int j = 0; j < buGuiZeDaoTiDianJiHeTra.GetChild(0).GetChild(0).GetChild(k).childCount; j++)
            {
                // Only z changes for this step, to 359.9999; the next assignment puts back the
                // full rotation read from group 1.
                buGuiZeDaoTiDianJiHeTra.GetChild(0).GetChild(0).GetChild(k).GetChild(j).localEulerAngles = tarV31;             
                yield return new WaitForSeconds(0.05f);
                buGuiZeDaoTiDianJiHeTra.GetChild(0).GetChild(0).GetChild(k).GetChild(j).localEulerAngles = tarV3;           
                buGuiZeDaoTiDianJiHeTra.GetChild(0).GetChild(0).GetChild(k).GetChild(j).GetComponent<SplinePathMeshBuilder>().Refresh();
            }
        }
    }
}
