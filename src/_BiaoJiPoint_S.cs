/*
 * Registers a text marker as an entry in the shared Lab3D.labObjs list and keeps that entry and
 * the marker's transform in step. Awake fills in the record: a unique display name, position
 * limits taken from the scene desktop bounds, a two-item menu and the child TextMesh text. Start
 * resets the transform from the stored initial values and publishes six program variables for
 * position and rotation. Each frame, Update copies the transform back into the initial-value
 * fields and switches the limit types when the camera projection changes. SetPropertyPanel and
 * ApplyPropertyPanel write and read the same fixed row layout in Lab3D.propertySets, so a change
 * to one must be matched in the other.
 */
using UnityEngine;

public class _BiaoJiPoint_S : MonoBehaviour
{
    /// <summary>
    /// The child's TextMesh whose text is mirrored in labObj.strDates[0].
    /// </summary>
    TextMesh BiaoJiText;
    /// <summary>
    /// Exactly one of Is2D and Is3D is true after Awake; together they record which camera mode's
    /// limit types were last applied.
    /// </summary>
    bool Is2D;
    bool Is3D;
    /// <summary>
    /// The record shared with the rest of the lab: fields ending in 0 hold starting values, and the
    /// same names without 0 hold the running values.
    /// </summary>
    LabObjectOptics labObj;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] void Awake()
    {
        // This must run before strDates is filled below, because that step reads this TextMesh's
        // text.
        BiaoJiText = Lab3D.GetChildGameObjectStartsWith(gameObject, "文本").GetComponent<TextMesh>();

        labObj = new LabObjectOptics();

        labObj.gmeObj = gameObject;

        // ObjNameNO is post-incremented, so the game object name uses the old value and the
        // display name below uses the new one: with ObjNameNO at 5, the name is "标记_5" and the
        // first showName tried is "标记6".
        gameObject.name = "标记_" + Lab3D.ObjNameNO++; labObj.name = gameObject.name;

        int mNO = 0;
        labObj.showName = "标记" + (Lab3D.ObjNameNO + mNO);
        // Whenever another registered object already uses the candidate showName, mNO is bumped
        // and i is set to -1, so the scan restarts at index 0. For example, if "标记6" and "标记7" are
        // both taken, the loop ends on "标记8".
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObj) continue;
            if (labObj.showName != Lab3D.labObjs[i].showName) continue;
            mNO++;
            labObj.showName = "标记" + (Lab3D.ObjNameNO + mNO);
            i = -1;
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = "标记";
        labObj.type = "标记";

        labObj.iSelectOrder = 0;

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // An orthographic camera gets limit type 0 with Is3D set, and a perspective camera gets
        // type 2 with Is2D set; Update keeps this same pairing when the mode changes.
        if (Camera.main.orthographic == true) { labObj.limitPXType = 0; labObj.limitPYType = 0; labObj.limitPZType = 0; Is3D = true; }
        else { labObj.limitPXType = 2; labObj.limitPYType = 2; labObj.limitPZType = 2; Is2D = true; }
        // The limits are inset from the desktop bounds by 1 on x, 2 at the bottom and 1 at the top
        // on y, and 1.25 on z. For example, a desktopMin.x of -5 gives a limitMinPosition.x of -4.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // Index 0 is the only slot used. PreparObjDatasForRun and both panel methods read or write
        // strDates[0].
        labObj.strDates.Add(BiaoJiText.text);

        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        // Scale x, y and z map to length, height and width, and PreparObjDatasForRun reverses this
        // mapping when it sets localScale.
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dHeight0 = gameObject.transform.localScale.y;
        labObj.dWidth0 = gameObject.transform.localScale.z;

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu(); labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        // iCount, strMenu and iMenuState all describe two entries and must stay the same length.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2] { "显示属性板", "关闭窗体" };
        labObj.labMenu.iMenuState = new int[2] { 2, 2 };
        labObj.labMenu.isShowing = false;
        labObj.settingDialogName = "Panel_点自由设置";

        // The record is added only after every field is set, so other code reading labObjs never
        // sees it half filled.
        Lab3D.labObjs.Add(labObj);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] void Start()
    {
        // Resetting first makes the running x..rz equal to the starting values, and these become
        // the variables' initial values below.
        PreparObjDatasForRun();

        // Six entries are appended to LabProgram.BLs, named from the current showName plus a
        // suffix. A fresh BL is created after each Add so that no two entries share one object.
        LabProgram.BL mBL = new LabProgram.BL();

        mBL.strInitValue = labObj.x.ToString();
        mBL.strValue = mBL.strInitValue;
        mBL.name = labObj.showName + "_X坐标"; mBL.strNote = "单位:米"; mBL.strType = string.Empty; LabProgram.BLs.Add(mBL); mBL = new LabProgram.BL();

        mBL.strInitValue = labObj.y.ToString();
        mBL.strValue = mBL.strInitValue;
        mBL.name = labObj.showName + "_Y坐标"; mBL.strNote = "单位:米"; mBL.strType = string.Empty; LabProgram.BLs.Add(mBL); mBL = new LabProgram.BL();

        mBL.strInitValue = labObj.z.ToString();
        mBL.strValue = mBL.strInitValue;
        mBL.name = labObj.showName + "_Z坐标"; mBL.strNote = "单位:米"; mBL.strType = string.Empty; LabProgram.BLs.Add(mBL); mBL = new LabProgram.BL();

        mBL.strInitValue = labObj.rx.ToString();
        mBL.strValue = mBL.strInitValue;
        mBL.name = labObj.showName + "_X轴旋转角度"; mBL.strNote = "单位:度"; mBL.strType = string.Empty; LabProgram.BLs.Add(mBL); mBL = new LabProgram.BL();

        mBL.strInitValue = labObj.ry.ToString();
        mBL.strValue = mBL.strInitValue;
        mBL.name = labObj.showName + "_Y轴旋转角度"; mBL.strNote = "单位:度"; mBL.strType = string.Empty; LabProgram.BLs.Add(mBL); mBL = new LabProgram.BL();

        mBL.strInitValue = labObj.rz.ToString();
        mBL.strValue = mBL.strInitValue;
        mBL.name = labObj.showName + "_Z轴旋转角度"; mBL.strNote = "单位:度"; mBL.strType = string.Empty; LabProgram.BLs.Add(mBL);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] void Update()
    {
        // This runs before the limit and fix steps, so a transform moved by other code becomes the
        // new starting position and rotation within the same frame.
        DealObjDatasInUpdate_RuningAndPause();

        // Awake sets one of Is2D and Is3D to match the starting camera mode, so the branch for the
        // other mode runs once the camera switches. Each branch sets the other flag, so
        // it applies its limit types once per camera switch, not every frame.
        if (UnityEngine.Camera.main.orthographic == true)
        {
            if (Is2D == true)
            {
                labObj.limitPXType = 0;
                labObj.limitPYType = 0;
                labObj.limitPZType = 0;
                Is3D = true;
                Is2D = false;
            }
        }
        else
        {
            if (Is3D == true)
            {
                labObj.limitPXType = 2;
                labObj.limitPYType = 2;
                labObj.limitPZType = 2;
                Is3D = false;
                Is2D = true;
            }
        }

        // These run after the mode check so that they receive the limit types for the current
        // projection.
        Lab3D.FixPosition(labObj);

        Lab3D.FixVelocity(labObj);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public virtual void PreparObjDatasForRun()
    {
        // Starting values are copied into the running values, then pushed to the transform. The
        // doubles are cast to float for Unity's vectors.
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dLength = labObj.dLength0;
        labObj.dWidth = labObj.dWidth0;

        // This restores the marker's visible text, which is how an edit made in the property panel
        // reaches the TextMesh.
        BiaoJiText.text = labObj.strDates[0];

        transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dHeight, (float)labObj.dWidth);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Scale is not copied back here, so only position and rotation follow changes made
        // directly to the transform.
        labObj.x0 = transform.position.x;
        labObj.y0 = transform.position.y;
        labObj.z0 = transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] void SetPropertyPanel()
    {
        PropertySet mPropertySet;

        // This resets the shared panel state before the rows are added: an empty list, a 450x256
        // rectangle, a content height of 200, and no init or BL buttons.
        Lab3D.propertySets.Clear(); Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256); Lab3D.PropertyContentHeight = 200f; Lab3D.isPropertySetsFormHasInitButton = false; Lab3D.isPropertySetsFormHasBLButton = false;
        mPropertySet = new PropertySet(); mPropertySet.strName = string.Empty; mPropertySet.strCenter = "基本属性"; mPropertySet.strType = "title"; Lab3D.propertySets.Add(mPropertySet);
        mPropertySet = new PropertySet(); mPropertySet.strName = "名称"; mPropertySet.strEnd = string.Empty; mPropertySet.strType = "string"; mPropertySet.strPlaceholder = string.Empty; mPropertySet.strProperty = labObj.showName; mPropertySet.isStrCannotEmpty = true; mPropertySet.isNameOrder = true; Lab3D.propertySets.Add(mPropertySet);

        mPropertySet = new PropertySet(); mPropertySet.strName = "显示文本"; mPropertySet.strEnd = string.Empty; mPropertySet.strType = "string"; mPropertySet.strPlaceholder = string.Empty; mPropertySet.strProperty = labObj.strDates[0]; mPropertySet.isStrCannotEmpty = true; mPropertySet.isNameOrder = true; Lab3D.propertySets.Add(mPropertySet);

        // The five blank rows are spacers. ApplyPropertyPanel skips them, together with the
        // following title row, by index.
        mPropertySet = new PropertySet(); mPropertySet.strType = "blank"; Lab3D.propertySets.Add(mPropertySet);
        mPropertySet = new PropertySet(); mPropertySet.strType = "blank"; Lab3D.propertySets.Add(mPropertySet);
        mPropertySet = new PropertySet(); mPropertySet.strType = "blank"; Lab3D.propertySets.Add(mPropertySet);
        mPropertySet = new PropertySet(); mPropertySet.strType = "blank"; Lab3D.propertySets.Add(mPropertySet);
        mPropertySet = new PropertySet(); mPropertySet.strType = "blank"; Lab3D.propertySets.Add(mPropertySet);

        mPropertySet = new PropertySet(); mPropertySet.strName = string.Empty; mPropertySet.strCenter = "位置"; mPropertySet.strType = "title"; Lab3D.propertySets.Add(mPropertySet);
        // Each value is formatted with Lab3D.strNumberRule and parsed back, which rounds it to
        // that format. The inclusive ranges are x in [-1,1], y in [0,1] and z in [-0.75,0.75].
        mPropertySet = new PropertySet(); mPropertySet.strName = "位置_X坐标"; mPropertySet.strEnd = "单位:米"; mPropertySet.strType = "double"; mPropertySet.strPlaceholder = string.Empty; mPropertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule)); mPropertySet.isStrCannotEmpty = true; mPropertySet.isdMinMax = true; mPropertySet.dmin = -1; mPropertySet.isdminInclude = true; mPropertySet.dmax = 1; mPropertySet.isdmaxInclude = true; Lab3D.propertySets.Add(mPropertySet);
        mPropertySet = new PropertySet(); mPropertySet.strName = "位置_Y坐标"; mPropertySet.strEnd = "单位:米"; mPropertySet.strType = "double"; mPropertySet.strPlaceholder = string.Empty; mPropertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule)); mPropertySet.isStrCannotEmpty = true; mPropertySet.isdMinMax = true; mPropertySet.dmin = 0; mPropertySet.isdminInclude = true; mPropertySet.dmax = 1; mPropertySet.isdmaxInclude = true; Lab3D.propertySets.Add(mPropertySet);
        mPropertySet = new PropertySet(); mPropertySet.strName = "位置_Z坐标"; mPropertySet.strEnd = "单位:米"; mPropertySet.strType = "double"; mPropertySet.strPlaceholder = string.Empty; mPropertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule)); mPropertySet.isStrCannotEmpty = true; mPropertySet.isdMinMax = true; mPropertySet.dmin = -0.75; mPropertySet.isdminInclude = true; mPropertySet.dmax = 0.75; mPropertySet.isdmaxInclude = true; Lab3D.propertySets.Add(mPropertySet);

        mPropertySet = new PropertySet(); mPropertySet.strName = string.Empty; mPropertySet.strCenter = "旋转"; mPropertySet.strType = "title"; Lab3D.propertySets.Add(mPropertySet);
        // Each rotation row accepts -360 to 360 degrees inclusive.
        mPropertySet = new PropertySet(); mPropertySet.strName = "旋转_X角度"; mPropertySet.strEnd = "单位:度"; mPropertySet.strType = "double"; mPropertySet.strPlaceholder = string.Empty; mPropertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule)); mPropertySet.isStrCannotEmpty = true; mPropertySet.isdMinMax = true; mPropertySet.dmin = -360; mPropertySet.isdminInclude = true; mPropertySet.dmax = 360; mPropertySet.isdmaxInclude = true; Lab3D.propertySets.Add(mPropertySet);
        mPropertySet = new PropertySet(); mPropertySet.strName = "旋转_Y角度"; mPropertySet.strEnd = "单位:度"; mPropertySet.strType = "double"; mPropertySet.strPlaceholder = string.Empty; mPropertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule)); mPropertySet.isStrCannotEmpty = true; mPropertySet.isdMinMax = true; mPropertySet.dmin = -360; mPropertySet.isdminInclude = true; mPropertySet.dmax = 360; mPropertySet.isdmaxInclude = true; Lab3D.propertySets.Add(mPropertySet);
        mPropertySet = new PropertySet(); mPropertySet.strName = "旋转_Z角度"; mPropertySet.strEnd = "单位:度"; mPropertySet.strType = "double"; mPropertySet.strPlaceholder = string.Empty; mPropertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule)); mPropertySet.isStrCannotEmpty = true; mPropertySet.isdMinMax = true; mPropertySet.dmin = -360; mPropertySet.isdminInclude = true; mPropertySet.dmax = 360; mPropertySet.isdmaxInclude = true; Lab3D.propertySets.Add(mPropertySet);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] void ApplyPropertyPanel()
    {
        // The row layout read here is: 0 title, 1 name, 2 text, 3-7 blanks, 8 title, 9-11
        // position, 12 title and 13-15 rotation. Any change to SetPropertyPanel shifts these
        // indices.
        int mIndex = 0;

        mIndex++;
        labObj.showName = Lab3D.propertySets[mIndex++].strProperty;
        labObj.strDates[0] = Lab3D.propertySets[mIndex++].strProperty;
        mIndex++;
        mIndex++;
        mIndex++;
        mIndex++;
        mIndex++;
        mIndex++;
        labObj.x0 = Lab3D.propertySets[mIndex++].dProperty;
        labObj.y0 = Lab3D.propertySets[mIndex++].dProperty;
        labObj.z0 = Lab3D.propertySets[mIndex++].dProperty;
        mIndex++;
        labObj.rx0 = Lab3D.propertySets[mIndex++].dProperty;
        labObj.ry0 = Lab3D.propertySets[mIndex++].dProperty;
        labObj.rz0 = Lab3D.propertySets[mIndex++].dProperty;


        // The new values must reach the transform now. Otherwise the next Update would copy the
        // old transform back over the edited x0..rz0.
        PreparObjDatasForRun();
    }
}
