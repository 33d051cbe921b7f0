/*
 * Resets a lab object's working position, rotation and scale from its stored baseline fields (the
 * ones ending in 0) and applies them to the transform. While running or paused, it copies the live
 * transform back into those baseline fields. It also switches seven colored meshes between two
 * transparency levels. A property panel is built as an ordered list of rows in Lab3D.propertySets;
 * ApplyPropertyPanel reads that list back by position, so both methods must keep the same row
 * order. After writing the edited values into the baseline fields, ApplyPropertyPanel calls
 * PreparObjDatasForRun so the transform shows them at once.
 */
using UnityEngine;
//光具座
public partial class _SeSang_Guangjuzuo_S : MonoBehaviour
{
    //准备开始运行之前初始化物体数据
    public virtual void PreparObjDatasForRun()
    {
        // Copying each baseline into its working field discards whatever the working values held
        // before, so every run starts from the saved baseline.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dWidth = labObj.dWidth0;
        // The panel never edits the size baselines, so dLength0, dWidth0 and dHeight0 only change
        // through code outside this class part.
        labObj.dHeight = labObj.dHeight0;

        //应用数据
        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        // Unity stores Euler angles internally, so reading eulerAngles back later gives values in
        // 0 to 360; for example, rx0 = -30 is applied here but reads back as 330.
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        // Scale axes follow Awake: dLength goes to x, dWidth to y and dHeight to z.
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
    }

    //处理运行正常或暂停时物体(有可能修改物体数据)的数据
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Runs while running or paused, so any move of the transform becomes the new baseline, and
        // the next PreparObjDatasForRun keeps it instead of undoing it. Scale is not copied back.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        // Because eulerAngles reads back in 0 to 360, a baseline of -30 entered in the panel is
        // replaced here by 330. That still lies inside the panel's -360 to 360 range.
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }

    /// <summary>
    /// Only alpha differs between the branches: about 0.59 when light_ is false and about 0.20 when
    /// it is true, so the meshes are more opaque when light_ is false. The RGB of each mesh is the
    /// same in both branches.
    /// </summary>
    public void LightChange()
    {
        if (!light_)
        {
            // Reading MeshRenderer.material gives this renderer its own material instance, so the
            // color change does not reach other renderers that share the material asset. All seven
            // meshes use the same property key.
            RedMesh_.GetComponent<MeshRenderer>().material.SetColor(MshLib.GetString(21836), new Color(1, 0, 0, 0.58823529411764705882352941176471f));
            YellowMesh_.GetComponent<MeshRenderer>().material.SetColor(MshLib.GetString(21836), new Color(1, 1, 0, 0.58823529411764705882352941176471f));
            OrangeMesh_.GetComponent<MeshRenderer>().material.SetColor(MshLib.GetString(21836), new Color(1, (float)0.6f, 0, 0.58823529411764705882352941176471f));
            GreenMesh_.GetComponent<MeshRenderer>().material.SetColor(MshLib.GetString(21836), new Color(0, 1, 0, 0.58823529411764705882352941176471f));
            CyanMesh_.GetComponent<MeshRenderer>().material.SetColor(MshLib.GetString(21836), new Color(0, (float)0.49803921568627f, 1, 0.58823529411764705882352941176471f));
            BlueMesh_.GetComponent<MeshRenderer>().material.SetColor(MshLib.GetString(21836), new Color(0, 0, 1, 0.58823529411764705882352941176471f));
            PurpleMesh_.GetComponent<MeshRenderer>().material.SetColor(MshLib.GetString(21836), new Color(1, 0, 1, 0.58823529411764705882352941176471f));

        }
        else
        {
            // This branch uses the same seven colors as the branch above, with the lower alpha.
            RedMesh_.GetComponent<MeshRenderer>().material.SetColor(MshLib.GetString(21836), new Color(1, 0, 0, 0.19607843137254901960784313725492f));
            YellowMesh_.GetComponent<MeshRenderer>().material.SetColor(MshLib.GetString(21836), new Color(1, 1, 0, 0.19607843137254901960784313725492f));
            OrangeMesh_.GetComponent<MeshRenderer>().material.SetColor(MshLib.GetString(21836), new Color(1, (float)0.6f, 0, 0.19607843137254901960784313725492f));
            GreenMesh_.GetComponent<MeshRenderer>().material.SetColor(MshLib.GetString(21836), new Color(0, 1, 0, 0.19607843137254901960784313725492f));
            CyanMesh_.GetComponent<MeshRenderer>().material.SetColor(MshLib.GetString(21836), new Color(0, (float)0.49803921568627f, 1, 0.19607843137254901960784313725492f));
            BlueMesh_.GetComponent<MeshRenderer>().material.SetColor(MshLib.GetString(21836), new Color(0, 0, 1, 0.19607843137254901960784313725492f));
            PurpleMesh_.GetComponent<MeshRenderer>().material.SetColor(MshLib.GetString(21836), new Color(1, 0, 1, 0.19607843137254901960784313725492f));
        }
    }

    //工具模块属性面板处理
    private void SetPropertyPanel()
    {
        PropertySet propertyToCreate;
        // Clearing first leaves exactly the eleven rows added below, at indexes 0 to 10.
        // ApplyPropertyPanel depends on those positions.
        Lab3D.propertySets.Clear();
        //----------------------------------------------------------------------
        //第1行属性
        propertyToCreate = new PropertySet();
        // Rows 1, 3, 4 and 8 are display-only, and ApplyPropertyPanel steps over their indexes (0,
        // 2, 3 and 7) without reading them.
        propertyToCreate.strName = "";
        propertyToCreate.strType = "Text";
        propertyToCreate.strCenter = "偏振光干涉";
        Lab3D.propertySets.Add(propertyToCreate);
        //----------------------------------------------------------------------
        //第2行属性
        propertyToCreate = new PropertySet();
        propertyToCreate.strName = MshLib.GetString(18786);
        propertyToCreate.isNameOrder = true;
        propertyToCreate.strType = MshLib.GetString(12324);
        propertyToCreate.strPlaceholder = "";
        // The name row is marked as not allowed to be empty, and its text goes back to
        // labObj.showName when the panel is applied.
        propertyToCreate.isStrCannotEmpty = true;
        propertyToCreate.strProperty = labObj.showName;
        propertyToCreate.strEnd = "";
        Lab3D.propertySets.Add(propertyToCreate);
        //----------------------------------------------------------------------
        //第3行属性
        propertyToCreate = new PropertySet();
        // Only the type is set on this row, so it carries no name or value and is skipped on
        // apply.
        propertyToCreate.strType = MshLib.GetString(12310);
        Lab3D.propertySets.Add(propertyToCreate);
        //----------------------------------------------------------------------
        //第4行属性
        propertyToCreate = new PropertySet();
        propertyToCreate.strName = "";
        propertyToCreate.strType = "Text";
        propertyToCreate.strCenter = MshLib.GetString(18880);
        Lab3D.propertySets.Add(propertyToCreate);
        //----------------------------------------------------------------------
        //第5行属性
        propertyToCreate = new PropertySet();
        propertyToCreate.strName = "第1偏光片角度(°)";
        propertyToCreate.strEnd = MshLib.GetString(18916);
        propertyToCreate.strType = "InputOnly";
        propertyToCreate.strPlaceholder = "";
        propertyToCreate.isStrCannotEmpty = true;
        // Formatting x0 with Lab3D.strNumberRule and parsing it back rounds the value shown to
        // that format's precision. The unrounded x0 stays in labObj until the panel is applied.
        propertyToCreate.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertyToCreate.isdMinMax = true;
        // x0 is limited to -1 through 1, with both ends allowed.
        propertyToCreate.dmin = -1;
        propertyToCreate.isdminInclude = true;
        propertyToCreate.dmax = 1;
        propertyToCreate.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertyToCreate);
        //----------------------------------------------------------------------
        //第6行属性
        propertyToCreate = new PropertySet();
        propertyToCreate.strName = "第2偏光片角度(°)";
        propertyToCreate.strEnd = MshLib.GetString(18916);
        propertyToCreate.strType = "InputOnly";
        propertyToCreate.strPlaceholder = "";
        propertyToCreate.isStrCannotEmpty = true;
        propertyToCreate.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertyToCreate.isdMinMax = true;
        // Unlike the row above, y0 cannot go below 0; its range is 0 through 1 inclusive.
        propertyToCreate.dmin = 0;
        propertyToCreate.isdminInclude = true;
        propertyToCreate.dmax = 1;
        propertyToCreate.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertyToCreate);
        //----------------------------------------------------------------------
        //第7行属性
        propertyToCreate = new PropertySet();
        propertyToCreate.strName = "薄片一厚度（mm）";
        propertyToCreate.strEnd = MshLib.GetString(18916);
        propertyToCreate.strType = "InputOnly";
        propertyToCreate.strPlaceholder = "";
        propertyToCreate.isStrCannotEmpty = true;
        propertyToCreate.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertyToCreate.isdMinMax = true;
        // z0 is limited to -0.75 through 0.75 inclusive.
        propertyToCreate.dmin = -0.75;
        propertyToCreate.isdminInclude = true;
        propertyToCreate.dmax = 0.75;
        propertyToCreate.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertyToCreate);
        //----------------------------------------------------------------------
        //第8行属性
        propertyToCreate = new PropertySet();
        propertyToCreate.strName = "";
        propertyToCreate.strType = "Text";
        propertyToCreate.strCenter = MshLib.GetString(18954);
        Lab3D.propertySets.Add(propertyToCreate);
        //----------------------------------------------------------------------
        //第9行属性
        propertyToCreate = new PropertySet();
        propertyToCreate.strName = MshLib.GetString(18974);
        propertyToCreate.strEnd = MshLib.GetString(18988);
        propertyToCreate.strType = "InputOnly";
        propertyToCreate.strPlaceholder = "";
        propertyToCreate.isStrCannotEmpty = true;
        propertyToCreate.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertyToCreate.isdMinMax = true;
        // The three rotation rows (rx0, ry0, rz0) each accept -360 through 360 inclusive. Values
        // read back from eulerAngles always fall within this range.
        propertyToCreate.dmin = -360;
        propertyToCreate.isdminInclude = true;
        propertyToCreate.dmax = 360;
        propertyToCreate.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertyToCreate);
        //----------------------------------------------------------------------
        //第10行属性
        propertyToCreate = new PropertySet();
        propertyToCreate.strName = "薄片一角度（°）";
        propertyToCreate.strEnd = MshLib.GetString(18988);
        propertyToCreate.strType = "InputOnly";
        propertyToCreate.strPlaceholder = "";
        propertyToCreate.isStrCannotEmpty = true;
        propertyToCreate.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertyToCreate.isdMinMax = true;
        propertyToCreate.dmin = -360;
        propertyToCreate.isdminInclude = true;
        propertyToCreate.dmax = 360;
        propertyToCreate.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertyToCreate);
        //----------------------------------------------------------------------
        //第11行属性
        propertyToCreate = new PropertySet();
        propertyToCreate.strName = MshLib.GetString(19008);
        propertyToCreate.strEnd = MshLib.GetString(18988);
        propertyToCreate.strType = "InputOnly";
        propertyToCreate.strPlaceholder = "";
        propertyToCreate.isStrCannotEmpty = true;
        propertyToCreate.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertyToCreate.isdMinMax = true;
        propertyToCreate.dmin = -360;
        propertyToCreate.isdminInclude = true;
        propertyToCreate.dmax = 360;
        propertyToCreate.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertyToCreate);
        //初始化按钮：没有则修改为false
        Lab3D.isPropertySetsFormHasInitButton = false;
        //返回按钮：没有则修改为false
        Lab3D.isPropertySetsFormHasBLButton = false;
        // Content height and panel rectangle are fixed sizes for this set of eleven rows.
        Lab3D.PropertyContentHeight = 300;
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
    }
    //工具模块属性面板数据应用
    private void ApplyPropertyPanel()
    {
        // The index walk mirrors the row order built in SetPropertyPanel. Index 0 is skipped,
        // showName comes from 1, and 2 and 3 are skipped. x0, y0 and z0 come from 4, 5 and 6, 7 is
        // skipped, and rx0, ry0 and rz0 come from 8, 9 and 10. Adding or moving a row there means
        // changing these steps too.
        int i = 0;

        i++;
        labObj.showName = Lab3D.propertySets[i++].strProperty;

        i++;
        i++;
        // Panel values overwrite the baselines directly; no further range check happens here
        // beyond the row limits set in SetPropertyPanel.
        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;

        i++;
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;
        // Pushes the new baselines into the working fields and the transform, so the edits show
        // immediately. Without this call they would only show at the next run.
        PreparObjDatasForRun();
    }
}
