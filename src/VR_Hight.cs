/*
 * Adds a highlight material to every renderer under this object and removes it again, deciding
 * each frame from ShowLine state whether the highlight should be on. StateObj chooses the rule: 2
 * lights whenever something is being selected or VR UI is active, 0 only while this object is
 * ShowLine.ObjInSelecting, and 1 only while it is ShowLine.NormalTr. Any other value falls through
 * to checks on ShowLine.IsVRUI, ShotObj and UseObj. AddOrRemove makes OpenHight and CloseHight act
 * only on a change, so the material is appended once and removed once.
 */
using System.Collections.Generic;
using UnityEngine;

public class VR_Hight : MonoBehaviour
{
    private Material highlightMat;           // 高亮材质
    public int StateObj = 2;                  // 0 还没有手柄  1 手柄进入第一个控制器 2 

    public Color LightColor = new Color(1, 1, 0);   // 没用的那个颜色

    void Start ()
    {
        highlightMat = (Material)Resources.Load("Material_S/VR_LightObj", typeof(Material));       //高亮材质
    }
    /// <summary>
    /// This is 1 while the highlight material is appended and 0 otherwise, which keeps it from
    /// stacking or being removed twice.
    /// </summary>
    private int AddOrRemove;

    void Update()
    {
        #region
        //判断高亮脚本挂在的哪个物体上；是否将手柄和手柄控制ui的控制器抛弃；
        if (StateObj == 2)
        {
            if (ShowLine.ObjInSelecting != null)
            {
                OpenHight();
                return;
            }
            if (ShowLine.IsVRUI == true)
            {
                OpenHight();
                return;
            }
            CloseHight();
            return;
        }
        //手柄物体上没有这个脚本，和控制ui的物体上没有这个脚本
        if (StateObj == 0)
        {
            //注视的物体和挂在的物体不相同，关闭高亮
            if (ShowLine.ObjInSelecting != gameObject)
            {
                CloseHight();
                return;
            }
            else
            {
                OpenHight();
                return;
            }
        }
        //手柄物体上
        if (StateObj == 1)
        {
            //检验使用的的物体和挂在的物体不相同，关闭高亮
            if (ShowLine.NormalTr != gameObject)
            {
                CloseHight();
                return;
            }
            else
            {
                OpenHight();
                return;
            }
        }
        // This is the fallback for StateObj values other than 0, 1 and 2, and the first matching
        // check wins.
        if (ShowLine.IsVRUI)
        {
            OpenHight();
            return;
        }
        //正在选中的物体名称为控制第一人称的那个空物体
        if (ShowLine.ShotObj != null && ShowLine.ShotObj.name == "FirstPersonObj")
        {
            OpenHight();
            return;
        }
        if (ShowLine.UseObj == null)
        {
            CloseHight();
            return;
        }
        if (ShowLine.UseObj.GetComponent<VRGameObject>() != null)
        {
            OpenHight();
            return;
        }
        if (ShowLine.UseObj.GetComponent<TCControler>() != null)
        {
            CloseHight();
            return;
        }
        OpenHight();
        #endregion

    }

    #region
    public void OpenHight()
    {
        if (AddOrRemove != 0)
        {
            return;
        }
        foreach (Renderer item in GetComponentsInChildren<Renderer>())
        {
            if (!item)//如果物体没设置renderer或者没有mesh
            {
                continue;
            }
            //记录原有的材质球
            List<Material> Mats = new List<Material>(item.sharedMaterials);
            //添加新的材质
            Mats.Add(highlightMat);
            // The highlight goes in the last slot, so [A] becomes [A, Highlight], and that is the
            // slot CloseHight removes.
            item.sharedMaterials = Mats.ToArray();
        }
        AddOrRemove = 1;
    }
    #endregion

    #region
    public void CloseHight()
    {
        if (AddOrRemove != 1)
        {
            return;
        }
        AddOrRemove = 0;
        foreach (Renderer item in GetComponentsInChildren<Renderer>())
        {
            if (!item)
            {
                continue;
            }
            List<Material> Mats = new List<Material>(item.sharedMaterials);
            // A renderer with one material or none is left alone, so its own material is never
            // stripped, while [A, Highlight] goes back to [A].
            if (Mats.Count <= 1)//防止自带材质球与添加的材质球相同，数目大于1表示
            {
                continue;
            }
            Mats.RemoveAt(Mats.Count - 1);
            item.sharedMaterials = Mats.ToArray();
        }
    }
    #endregion
}
