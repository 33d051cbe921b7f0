/*
 * Registers this object as an optical instrument in Lab3D's shared object list and keeps its pose
 * in sync with that record. Awake builds the LabObjectOptics record with a unique display name,
 * position limits, start pose and a two-entry menu, then adds it to Lab3D.labObjs. Start writes
 * the start pose back to the transform, and each Update copies the live transform into the start
 * fields before passing the record to Lab3D.FixPosition and Lab3D.FixVelocity. SetPropertyPanel
 * fills Lab3D.propertySets in a fixed order, and ApplyPropertyPanel reads them back by index and
 * reapplies the pose.
 */
using UnityEngine;
using UnityEngine.UI;

public class _AoTouJing_ZS_S : MonoBehaviour
{
    public GameObject cam_1;
    public GameObject cam_2;
    Camera Cam_1, Cam_2;
    
    public GameObject Plan;
    public Material PlanMat;
    public RenderTexture Cam_1_tex;
    public RenderTexture Cam_2_tex;

    private bool Is2D, Is3D;
    // 射线变量
    private Ray ray;
    private RaycastHit hit;

    private GameObject gmeObjMain;
    private LabObjectOptics labObj;

    void Awake()
    {
        #region .....fiel....
        //创建物体操作时需要的变量值
        gmeObjMain = gameObject;
        // The post-increment means the GameObject name uses the counter's old value while showName
        // starts from the new one: with ObjNameNO at 3 the object is named with 3 and the counter
        // becomes 4.
        gmeObjMain.name = Globe.m_strTypeOpticsInstrument[6] + (Lab3D.ObjNameNO++);

        labObj = new LabObjectOptics();

        labObj.gmeObj = this.gameObject;
        labObj.name = this.gameObject.name;

        int nameNO = 0;
        // nameNO is added to the already incremented counter, so with no clash showName ends in 4
        // in the example above.
        labObj.showName = Globe.m_strTypeOpticsInstrument[6] + (Lab3D.ObjNameNO + nameNO);

        #region .....数据同步化处理....
        // The record is added to Lab3D.labObjs only at the end of Awake, so this scan compares the
        // new showName against objects already registered.
        for (int j = 0; j < Lab3D.labObjs.Count; j++)
        {
            if(labObj==Lab3D.labObjs[j])
                continue;

            if(labObj.showName==Lab3D.labObjs[j].showName)
            {
                nameNO++;
                labObj.showName=Globe.m_strTypeOpticsInstrument[6]+(Lab3D.ObjNameNO+nameNO);
                // Setting j to -1 restarts the scan at index 0 after the loop's j++. A new suffix
                // could clash with an entry checked earlier, so the whole list is checked again.
                // If "…4" and "…5" are both taken, the name moves to 5, rescans, then settles on
                // 6.
                j=-1;
            }
        }
        #endregion

        labObj.parentName = string.Empty;
        labObj.type=Globe.m_strTypeOpticsInstrument [6];
        labObj.prefabName = labObj.type;

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        #endregion

        #region ....附加逻辑....
        labObj.isCastShadows=true;labObj.isRigidbody=false;

        // The starting camera mode picks the limit types (0 for orthographic, 2 otherwise) and
        // sets the flag that Update uses to detect a later mode change.
        if (Camera.main.orthographic)
        {
            labObj.limitPXType=0;labObj.limitPYType=0;labObj.limitPZType=0;
            Is3D = true;
        }
        else
        {
            labObj.limitPXType=2;labObj.limitPYType=2;labObj.limitPZType=2;
            Is2D = true;
        }
        #endregion

        #region .....fiel....
        // The limits are the desktop bounds pulled inward by fixed margins on each axis. For
        // example, a desktopMin.y of 0 gives a minimum y of 2.1, and a desktopMax.z of 5 gives a
        // maximum z of 3.75.
        labObj.limitMinPosition=new Vector3(Lab3D.labScene.desktopMin.x+1.0f,Lab3D.labScene.desktopMin.y+2.1f,Lab3D.labScene.desktopMin.z+1.25f);
        labObj.limitMaxPosition=new Vector3(Lab3D.labScene.desktopMax.x-1.0f,Lab3D.labScene.desktopMax.y-1.0f,Lab3D.labScene.desktopMax.z-1.25f);

        labObj.limitEXType=0;labObj.limitEYType=0;labObj.limitEZType=0;

        // These start values are also overwritten every frame by
        // DealObjDatasInUpdate_RuningAndPause, so later they hold the current pose rather than the
        // spawn pose.
        labObj.x0 = transform.position.x;
        labObj.y0 = transform.position.y;
        labObj.z0 = transform.position.z;

        labObj.rx0=this.gameObject.transform.eulerAngles.x;
        labObj.ry0=this.gameObject.transform.eulerAngles.y;
        labObj.rz0=this.gameObject.transform.eulerAngles.z;

        labObj.dLength0=this.gameObject.transform.localScale.x;
        labObj.dWidth0=this.gameObject.transform.localScale.y;
        labObj.dHeight0=this.gameObject.transform.localScale.z;

        labObj.isMenuEnable=true;
        #endregion

        #region .....when 目标菜单....
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition=new Vector3(0.0f,0.0f,0.0f);
        // iCount, strMenu and iMenuState must agree in length; both arrays are sized 2 to match
        // the two entries filled in below.
        labObj.labMenu.iCount=2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;

        labObj.labMenu.strMenu[0] = "x  5";
        labObj.labMenu.iMenuState[0]=2;
        labObj.labMenu.strMenu[1] = "x 10";
        labObj.labMenu.iMenuState[1]=2;

        labObj.settingDialogName="目标:    放大倍数";
        #endregion                  

        // Registration happens last, so the record is complete before it appears in the shared
        // list.
        Lab3D.labObjs.Add(labObj);
    }

    void Start()
    {
        #region .....fiel....
        // PreparObjDatasForRun already writes position, rotation and scale from the start fields;
        // the lines below then set them again from the vectors captured in Awake.
        PreparObjDatasForRun();

        labObj.gmeObj.transform.position=labObj.position0;
        // Rotate is relative to the current rotation, so the rotation is reset to identity first.
        // Without the reset, eulerAngles0 would be stacked on the rotation already applied.
        labObj.gmeObj.transform.rotation=Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale=labObj.scale0;

        // Awake sets isRigidbody to false, so this block runs only if the flag is changed before
        // Start.
        if(labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity=labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic=labObj.isKinematic;
        }

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
        #endregion
    }

    // Update is called once per frame
	void Update()
	{
        // Called first so the start fields hold this frame's transform before the limits are
        // switched and the record is passed to Lab3D.
        DealObjDatasInUpdate_RuningAndPause();

		#region .....处理界面、3/2D....
        // Awake sets Is2D or Is3D from the starting view, so the matching branch runs when the
        // view changes. The limits set in Awake stay in force until the first view change.
        if(!Camera.main.orthographic)
        {
            if (Is3D)
            {
                labObj.limitPXType = 2; labObj.limitPYType = 2; labObj.limitPZType = 2;

                Is3D = false;
                Is2D = true;
            }
        }
        else if (Is2D)
        {
            labObj.limitPXType = 0; labObj.limitPYType = 0; labObj.limitPZType = 0;

            Is3D = true;
            Is2D = false;
        }
		#endregion

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
	}

    /// <summary>
    /// Restores the live values from the start values and writes them to the transform. Note the
    /// scale order: length maps to x, width to y and height to z.
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        #region .....fiel....
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        this.gameObject.transform.position = new Vector3((float)labObj.x,(float)labObj.y,(float)labObj.z);
        this.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx,(float)labObj.ry,(float)labObj.rz);
        this.gameObject.transform.localScale = new Vector3((float)labObj.dLength,(float)labObj.dWidth,(float)labObj.dHeight);
        #endregion
    }

    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        #region .....fiel....
        // Only position and rotation are copied back; the scale fields dLength0, dWidth0 and
        // dHeight0 keep their Awake values.
        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;

        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;
        #endregion
    }


    /// <summary>
    /// Builds the property form as a flat list in which header rows (strTypeEnum) and a "must" row
    /// sit between the editable rows. ApplyPropertyPanel depends on this exact order.
    /// </summary>
    void SetPropertyPanel()
    {
        PropertySet propertySet;

        // Clearing first makes this object's rows the whole list, so the indices in
        // ApplyPropertyPanel start at 0.
        Lab3D.propertySets.Clear();

        #region .....名称....
        propertySet=new PropertySet();
        propertySet.strName=string.Empty;
        propertySet.strCenter="名称";
        propertySet.strType=Globe.strTypeEnum;

        Lab3D.propertySets.Add(propertySet);

        propertySet=new PropertySet();
        propertySet.strName="名称";
        propertySet.strEnd=string.Empty;
        propertySet.strType="string";
        propertySet.strPlaceholder=string.Empty;
        propertySet.strProperty=labObj.showName;
        propertySet.isStrCannotEmpty=true;
        propertySet.isNameOrder=true;

        Lab3D.propertySets.Add(propertySet);

        propertySet=new PropertySet();
        propertySet.strType="must";

        Lab3D.propertySets.Add(propertySet);
        #endregion

        #region ....位置x,y,h.....
        propertySet=new PropertySet();
        propertySet.strName=string.Empty;
        propertySet.strCenter="位置/m";
        propertySet.strType=Globe.strTypeEnum;

        Lab3D.propertySets.Add(propertySet);

        propertySet=new PropertySet();
        propertySet.strName="X";
        propertySet.strEnd="m";
        propertySet.strType="number";
        propertySet.strPlaceholder=string.Empty;
        // Formatting with Lab3D.strNumberRule and parsing again rounds the shown value to that
        // rule's precision, so applying the form can store a slightly rounded x0.
        propertySet.dProperty = double.Parse((labObj.x0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty=true;
        // The bounds are inclusive: X in [-1, 1], Y in [0, 1], Z in [-0.75, 0.75].
        propertySet.isdMinMax=true;
        propertySet.dmin = -1;
        propertySet.isdminInclude=true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude=true;

        Lab3D.propertySets.Add(propertySet);

        propertySet=new PropertySet();
        propertySet.strName="Y";
        propertySet.strEnd="m";
        propertySet.strType="number";
        propertySet.strPlaceholder=string.Empty;
        propertySet.dProperty = double.Parse((labObj.y0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty=true;
        propertySet.isdMinMax=true;
        propertySet.dmin = 0;
        propertySet.isdminInclude=true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude=true;

        Lab3D.propertySets.Add(propertySet);

        propertySet=new PropertySet();
        propertySet.strName="Z";
        propertySet.strEnd="m";
        propertySet.strType="number";
        propertySet.strPlaceholder=string.Empty;
        propertySet.dProperty = double.Parse((labObj.z0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty=true;
        propertySet.isdMinMax=true;
        propertySet.dmin = -0.75;
        propertySet.isdminInclude=true;
        propertySet.dmax = 0.75;
        propertySet.isdmaxInclude=true;

        Lab3D.propertySets.Add(propertySet);
        #endregion                  

        propertySet=new PropertySet();
        propertySet.strName=string.Empty;
        propertySet.strCenter="角度/°";
        propertySet.strType=Globe.strTypeEnum;

        Lab3D.propertySets.Add(propertySet);

        #region .....滚转角rX....
        propertySet=new PropertySet();
        propertySet.strName="rX";
        propertySet.strEnd="°";
        propertySet.strType="number";
        propertySet.strPlaceholder=string.Empty;
        propertySet.dProperty = double.Parse((labObj.rx0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty=true;
        propertySet.isdMinMax=true;
        // eulerAngles returns values in 0 to 360, which fall inside the inclusive -360 to 360
        // range.
        propertySet.dmin = -360;
        propertySet.isdminInclude=true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude=true;

        Lab3D.propertySets.Add(propertySet);
        #endregion

        #region .....偏航角rY....
        propertySet=new PropertySet();
        propertySet.strName="rY";
        propertySet.strEnd="°";
        propertySet.strType="number";
        propertySet.strPlaceholder=string.Empty;
        propertySet.dProperty = double.Parse((labObj.ry0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty=true;
        propertySet.isdMinMax=true;
        propertySet.dmin = -360;
        propertySet.isdminInclude=true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude=true;

        Lab3D.propertySets.Add(propertySet);
        #endregion

        #region .....俯仰角rz....
        propertySet=new PropertySet();
        propertySet.strName="rZ";
        propertySet.strEnd="°";
        propertySet.strType="number";
        propertySet.strPlaceholder=string.Empty;
        propertySet.dProperty = double.Parse((labObj.rz0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty=true;
        propertySet.isdMinMax=true;
        propertySet.dmin = -360;
        propertySet.isdminInclude=true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude=true;

        Lab3D.propertySets.Add(propertySet);
        #endregion

        // Fixes the form size and turns off the form's init and BL buttons for this object.
        Lab3D.PropertyContentHeight=300.0f;
        Lab3D.rectPropertyRect=new Rect(0.0f,0.0f,450.0f,356.0f);
        Lab3D.isPropertySetsFormHasInitButton=false;
        Lab3D.isPropertySetsFormHasBLButton=false;
    }
    /// <summary>
    /// Reads the rows by position, so every index must match the order built in SetPropertyPanel: 0
    /// name header, 1 name, 2 must, 3 position header, 4 to 6 X/Y/Z, 7 angle header, 8 to 10
    /// rX/rY/rZ.
    /// </summary>
    void ApplyPropertyPanel()
    {
        int i = 0;

        // Skips the name header at index 0, so the name is read from index 1.
        ++i;

        #region .....名称....
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        #endregion

        // Two increments skip the "must" row (2) and the position header (3), leaving i at 4 for
        // X.
        ++i;
        ++i;

        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;

        // Skips the angle header at index 7, so rX is read from index 8.
        ++i;

        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;

        // Pushes the edited start values into the live fields and the transform at once, so the
        // edits are visible immediately.
        PreparObjDatasForRun();
    }
}
