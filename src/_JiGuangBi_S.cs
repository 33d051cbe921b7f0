/*
 * Spawns a beam object from a resource, parents it to this object at a child part's position, and
 * registers a LabObjectOptics record for the pair in Lab3D.labObjs. Awake fills that record with
 * defaults and the spawn pose. Start pushes the record into the transform and the beam script
 * through PreparObjDatasForRun, then publishes nine program variables. Each Update copies the live
 * position and rotation back into the record's start values and re-picks the position limit types
 * when the camera projection changes. SetPropertyPanel fills Lab3D.propertySets in a fixed order,
 * and ApplyPropertyPanel reads it back by index and re-runs PreparObjDatasForRun.
 */
using UnityEngine;

public class _JiGuangBi_S : MonoBehaviour
{
    /// <summary>
    /// GuangXian is the spawned beam instance; xin is the child whose position and up axis place
    /// and orient it.
    /// </summary>
    GameObject GuangXian, xin;
    /// <summary>
    /// Both flags start true so that Update's first frame applies the limit branch for whichever
    /// projection is active.
    /// </summary>
    bool Is2D = true, Is3D = true;
    /// <summary>
    /// Copied from the beam script every frame; SetPropertyPanel uses it to size the dropdown list.
    /// </summary>
    float YCXNum;
    /// <summary>
    /// The shared record for this object; Awake adds it to Lab3D.labObjs, and every other method
    /// reads or writes it.
    /// </summary>
    LabObjectOptics labObj;
    _GuangXian_S GuangXianScript;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Awake()
    {
        // xin must exist before the beam is placed, because its position and up axis drive the
        // next lines.
        xin = Lab3D.GetChildGameObjectStartsWith(gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23798));

        GuangXian = GameObject.Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17650))) as GameObject;
        GuangXianScript = GuangXian.GetComponent<_GuangXian_S>();
        GuangXian.transform.position = xin.transform.position;
        // The rotation turns the direction opposite xin's up axis onto this object's forward axis,
        // so the beam follows the object's facing.
        GuangXian.transform.rotation = Quaternion.FromToRotation(-xin.transform.up, transform.forward);
        // Parenting after setting the world pose keeps that pose, and the beam then moves with
        // this object.
        GuangXian.transform.SetParent(gameObject.transform);

        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;

        // The post-increment uses the counter's old value here; e.g. if ObjNameNO was 4, the
        // object name ends in 4 and the counter becomes 5.
        this.gameObject.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26842) + Lab3D.ObjNameNO++;
        labObj.name = this.gameObject.name;

        int iNameOffset = 0;
        // showName uses the counter after the increment above, so in the example it ends in 5 plus
        // any offset.
        labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26866) + (Lab3D.ObjNameNO + iNameOffset);
        // Scans every registered record for a clashing showName; on a clash the offset grows and
        // the scan restarts from index 0, so the final name clashes with none. E.g. if names
        // ending in 5 and 6 exist, the offset reaches 2 and the name ends in 7.
        for (int iLoop = 0; iLoop < Lab3D.labObjs.Count; iLoop++)
        {
            if (Lab3D.labObjs[iLoop] == labObj)
                continue;
            if (labObj.showName == Lab3D.labObjs[iLoop].showName)
            {
                iNameOffset++;
                labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26866) + (Lab3D.ObjNameNO + iNameOffset);
                // Set to -1 so the loop's increment restarts the scan at 0 with the new name.
                iLoop = -1;
            }
        }

        labObj.parentName = string.Empty;

        // The allowed box is the desktop bounds shrunk by 1 on x, 1.25 on z, by 2.01 at the bottom
        // of y and 1 at the top.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2.01f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);

        // The scale axes map to length (x), width (y) and height (z). PreparObjDatasForRun writes
        // them back in the same order.
        labObj.dWidth0 = this.gameObject.transform.localScale.y;
        labObj.dHeight0 = this.gameObject.transform.localScale.z;
        labObj.dLength0 = this.gameObject.transform.localScale.x;
        // These start values are what PreparObjDatasForRun restores;
        // DealObjDatasInUpdate_RuningAndPause overwrites the position and rotation ones every
        // frame.
        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;
        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isMenuEnable = true;
        labObj.isRigidbody = false;
        labObj.isCastShadows = true;

        // Position limit types are 0 for an orthographic camera and 2 for a perspective one;
        // rotation limit types are 0 in both. Update re-applies the position ones when the
        // projection changes.
        if (Camera.main.orthographic)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;

            labObj.limitEXType = 0;
            labObj.limitEYType = 0;
            labObj.limitEZType = 0;
        }
        else
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;

            labObj.limitEXType = 0;
            labObj.limitEYType = 0;
            labObj.limitEZType = 0;
        }

        // Index meaning is fixed by PreparObjDatasForRun: [0] becomes the beam scale after
        // multiplying by 0.3 (0.3 gives 0.09), [1] feeds Value_, and [2] only appears in the
        // panel.
        labObj.floatDates.Add(.3f);
        labObj.floatDates.Add(GuangXianScript.Value_);
        labObj.floatDates.Add(1f);

        // Mapped in order to FZXBool, AngBool and JTBool on the beam script.
        labObj.boolDates.Add(true);
        labObj.boolDates.Add(true);
        labObj.boolDates.Add(true);

        // Mapped in order to ZheShe_FanShe and ShuaiJian on the beam script.
        labObj.optBoolDates.Add(true);
        labObj.optBoolDates.Add(true);

        // -1 is the sentinel that sets YCXSetBool true in PreparObjDatasForRun and shows the last
        // dropdown entry in the panel.
        labObj.optFloatDates.Add(-1f);

        // The single color comes from the beam material's current color, so the first run leaves
        // it unchanged; PreparObjDatasForRun applies it to both the beam and xin.
        labObj.colorDates.Add(GuangXian.GetComponent<MeshRenderer>().material.GetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18694)));
        labObj.iSelectOrder = 0;

        labObj.type = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26916);
        labObj.prefabName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26876);
        labObj.settingDialogName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18362);

        // A two-entry context menu; both entries start in state 2.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.isShowing = false;
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iCount = 2;
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18184);
        labObj.labMenu.strMenu[1] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18274);

        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;

        // Registering at the end means the name scan above never meets this record itself.
        Lab3D.labObjs.Add(labObj);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start()
    {
        LabProgram.BL blValue;

        // Must run first: labObj.x through dHeight are only filled from the start values here, and
        // the variables below read them.
        PreparObjDatasForRun();

        // Each variable's name is showName plus a fixed suffix, and its current value starts equal
        // to its initial one. Because Start runs after Awake, showName already has its final,
        // de-duplicated form.
        blValue = new LabProgram.BL();
        blValue.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18492);
        blValue.strInitValue = labObj.x.ToString();
        blValue.strValue = blValue.strInitValue;
        blValue.strType = string.Empty;
        blValue.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18500);
        LabProgram.BLs.Add(blValue);

        blValue = new LabProgram.BL();
        blValue.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18514);
        blValue.strInitValue = labObj.y.ToString();
        blValue.strValue = blValue.strInitValue;
        blValue.strType = string.Empty;
        blValue.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18522);
        LabProgram.BLs.Add(blValue);

        blValue = new LabProgram.BL();
        blValue.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18536);
        blValue.strInitValue = labObj.z.ToString();
        blValue.strValue = blValue.strInitValue;
        blValue.strType = string.Empty;
        blValue.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18544);
        LabProgram.BLs.Add(blValue);

        blValue = new LabProgram.BL();
        blValue.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18558);
        blValue.strInitValue = labObj.rx.ToString();
        blValue.strValue = blValue.strInitValue;
        blValue.strType = string.Empty;
        blValue.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18574);
        LabProgram.BLs.Add(blValue);

        blValue = new LabProgram.BL();
        blValue.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18590);
        blValue.strInitValue = labObj.ry.ToString();
        blValue.strValue = blValue.strInitValue;
        blValue.strType = string.Empty;
        blValue.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18606);
        LabProgram.BLs.Add(blValue);

        blValue = new LabProgram.BL();
        blValue.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18622);
        blValue.strInitValue = labObj.rz.ToString();
        blValue.strValue = blValue.strInitValue;
        blValue.strType = string.Empty;
        blValue.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18638);
        LabProgram.BLs.Add(blValue);

        blValue = new LabProgram.BL();
        blValue.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26632);
        blValue.strInitValue = labObj.dLength.ToString();
        blValue.strValue = blValue.strInitValue;
        blValue.strType = string.Empty;
        blValue.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26650);
        LabProgram.BLs.Add(blValue);

        blValue = new LabProgram.BL();
        blValue.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26662);
        blValue.strInitValue = labObj.dWidth.ToString();
        blValue.strValue = blValue.strInitValue;
        blValue.strType = string.Empty;
        blValue.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26678);
        LabProgram.BLs.Add(blValue);

        blValue = new LabProgram.BL();
        blValue.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26690);
        blValue.strInitValue = labObj.dHeight.ToString();
        blValue.strValue = blValue.strInitValue;
        blValue.strType = string.Empty;
        blValue.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26708);
        LabProgram.BLs.Add(blValue);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update()
    {
        // Runs before the limit update and FixPosition, so the start values hold the pose the
        // object has on entering this frame.
        DealObjDatasInUpdate_RuningAndPause();

        // Is2D and Is3D both start true, so the branch for the current projection runs on the first
        // frame, and each branch then runs once per projection change.
        if (Camera.main.orthographic == false && Is3D)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;

            Is3D = false;
            Is2D = true;
        }
        else if (Camera.main.orthographic && Is2D)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;

            Is3D = true;
            Is2D = false;
        }

        // Runs every frame after the limit types are set, so the current types are the ones in
        // effect.
        Lab3D.FixPosition(labObj);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void PreparObjDatasForRun()
    {
        // Copies every start value into its working field, so a run begins from the last recorded
        // pose and the panel's values rather than from the previous run's state.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        base.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        base.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        // The scale vector takes length, width and height in the same x, y, z order Awake read
        // them.
        base.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        // The one stored color feeds both color fields of the beam script and, below, the
        // materials of the beam and xin.
        GuangXianScript.JGColor = labObj.colorDates[0];
        GuangXianScript.JTColor = labObj.colorDates[0];
        GuangXianScript.scale = labObj.floatDates[0] * .3f;
        GuangXianScript.Value_ = labObj.floatDates[1];
        GuangXianScript.FZXBool = labObj.boolDates[0];
        GuangXianScript.AngBool = labObj.boolDates[1];
        GuangXianScript.JTBool = labObj.boolDates[2];
        GuangXianScript.ZheShe_FanShe = labObj.optBoolDates[0];
        GuangXianScript.ShuaiJian = labObj.optBoolDates[1];

        GuangXian.GetComponent<MeshRenderer>().material.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18694), labObj.colorDates[0]);
        xin.GetComponent<MeshRenderer>().material.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18694), labObj.colorDates[0]);

        // The stored value is passed through even when it is -1; the flag below tells the beam
        // script whether a choice was made.
        GuangXianScript.YCXInt = labObj.optFloatDates[0];
        if (labObj.optFloatDates[0] != -1f)
            GuangXianScript.YCXSetBool = false;
        else
            GuangXianScript.YCXSetBool = true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Only position and rotation are tracked; scale start values change only through Awake.
        labObj.x0 = base.gameObject.transform.position.x;
        labObj.y0 = base.gameObject.transform.position.y;
        labObj.z0 = base.gameObject.transform.position.z;

        labObj.rx0 = base.gameObject.transform.eulerAngles.x;
        labObj.ry0 = base.gameObject.transform.eulerAngles.y;
        labObj.rz0 = base.gameObject.transform.eulerAngles.z;

        // Cached so the panel can build its dropdown without reading the beam script.
        YCXNum = GuangXianScript.YCXNumber;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void SetPropertyPanel()
    {
        // The list is rebuilt from scratch, and ApplyPropertyPanel depends on this exact order: 0
        // header, 1 name, 2 and 3 sliders, 4 to 8 toggles, 9 dropdown, 10 header, 11 to 13
        // position, 14 separator, 15 header, 16 to 18 rotation.
        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 306);
        Lab3D.PropertyContentHeight = 250;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        PropertySet psProperty;

        psProperty = new PropertySet();
        psProperty.strName = string.Empty;
        psProperty.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18766);
        psProperty.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
        Lab3D.propertySets.Add(psProperty);


        // Shows showName and refuses an empty entry.
        psProperty = new PropertySet();
        psProperty.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18786);
        psProperty.strEnd = string.Empty;
        psProperty.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12324);
        psProperty.strPlaceholder = string.Empty;
        psProperty.strProperty = labObj.showName;
        psProperty.isStrCannotEmpty = true;
        psProperty.isNameOrder = true;
        Lab3D.propertySets.Add(psProperty);


        // Both sliders run from 0 to 1 and show floatDates[0] and floatDates[2].
        psProperty = new PropertySet();
        psProperty.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22694);
        psProperty.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22708);
        psProperty.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12440);
        psProperty.fProperty = labObj.floatDates[0];
        psProperty.dmin = 0;
        psProperty.dmax = 1;
        Lab3D.propertySets.Add(psProperty);


        psProperty = new PropertySet();
        psProperty.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22722);
        psProperty.strEnd = string.Empty;
        psProperty.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12456);
        psProperty.fProperty = labObj.floatDates[2];
        psProperty.dmin = 0;
        psProperty.dmax = 1;
        Lab3D.propertySets.Add(psProperty);


        // The five toggles show boolDates 0 to 2, then optBoolDates 0 and 1, in the order
        // ApplyPropertyPanel reads them.
        psProperty = new PropertySet();
        psProperty.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22736);
        psProperty.strEnd = string.Empty;
        psProperty.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12380);
        psProperty.bProperty = labObj.boolDates[0];
        Lab3D.propertySets.Add(psProperty);


        psProperty = new PropertySet();
        psProperty.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22750);
        psProperty.strEnd = string.Empty;
        psProperty.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12380);
        psProperty.bProperty = labObj.boolDates[1];
        Lab3D.propertySets.Add(psProperty);


        psProperty = new PropertySet();
        psProperty.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22764);
        psProperty.strEnd = string.Empty;
        psProperty.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12380);
        psProperty.bProperty = labObj.boolDates[2];
        Lab3D.propertySets.Add(psProperty);


        psProperty = new PropertySet();
        psProperty.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22778);
        psProperty.strEnd = string.Empty;
        psProperty.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12380);
        psProperty.bProperty = labObj.optBoolDates[0];
        Lab3D.propertySets.Add(psProperty);


        psProperty = new PropertySet();
        psProperty.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22796);
        psProperty.strEnd = string.Empty;
        psProperty.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12380);
        psProperty.bProperty = labObj.optBoolDates[1];
        Lab3D.propertySets.Add(psProperty);


        psProperty = new PropertySet();
        psProperty.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22814);
        psProperty.strEnd = string.Empty;
        psProperty.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12392);
        psProperty.strPlaceholder = string.Empty;
        // Adds 0 to YCXNum as text, then at i = YCXNum + 1 a fixed string that stands for the -1
        // sentinel. E.g. YCXNum 3 gives "0", "1", "2", "3" and that string, five entries.
        for (int i = 0; i <= YCXNum + 1; i++)
        {
            string strValue = i.ToString();
            if (i == YCXNum + 1)
                strValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22830);
            psProperty.dropdownLists.Add(strValue);
        }
        // A stored number is shown as its text; the sentinel shows the fixed last entry, matching
        // the dropdown.
        if (labObj.optFloatDates[0] != -1f)
            psProperty.strProperty = labObj.optFloatDates[0].ToString();
        else
            psProperty.strProperty = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22830);
        Lab3D.propertySets.Add(psProperty);


        psProperty = new PropertySet();
        psProperty.strName = string.Empty;
        psProperty.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18880);
        psProperty.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
        Lab3D.propertySets.Add(psProperty);


        psProperty = new PropertySet();
        psProperty.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18900);
        psProperty.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
        psProperty.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        psProperty.strPlaceholder = string.Empty;
        // The value is formatted with Lab3D.strNumberRule and parsed back, so the panel shows it
        // as that rule rounds it. Limits are inclusive: x from -1 to 1, y from 0 to 1, z from
        // -0.75 to 0.75.
        psProperty.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        psProperty.isStrCannotEmpty = true;
        psProperty.isdMinMax = true;
        psProperty.dmin = -1;
        psProperty.isdminInclude = true;
        psProperty.dmax = 1;
        psProperty.isdmaxInclude = true;
        Lab3D.propertySets.Add(psProperty);

        psProperty = new PropertySet();
        psProperty.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18922);
        psProperty.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
        psProperty.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        psProperty.strPlaceholder = string.Empty;
        psProperty.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        psProperty.isStrCannotEmpty = true;
        psProperty.isdMinMax = true;
        psProperty.dmin = 0;
        psProperty.isdminInclude = true;
        psProperty.dmax = 1;
        psProperty.isdmaxInclude = true;
        Lab3D.propertySets.Add(psProperty);

        psProperty = new PropertySet();
        psProperty.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18938);
        psProperty.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
        psProperty.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        psProperty.strPlaceholder = string.Empty;
        psProperty.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        psProperty.isStrCannotEmpty = true;
        psProperty.isdMinMax = true;
        psProperty.dmin = -0.75d;
        psProperty.isdminInclude = true;
        psProperty.dmax = 0.75d;
        psProperty.isdmaxInclude = true;
        Lab3D.propertySets.Add(psProperty);


        // An entry with only a type separates the position and rotation groups and takes index 14.
        psProperty = new PropertySet();
        psProperty.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
        Lab3D.propertySets.Add(psProperty);


        psProperty = new PropertySet();
        psProperty.strName = string.Empty;
        psProperty.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18954);
        psProperty.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
        Lab3D.propertySets.Add(psProperty);


        psProperty = new PropertySet();
        psProperty.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18974);
        psProperty.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
        psProperty.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        psProperty.strPlaceholder = string.Empty;
        // Each rotation accepts -360 to 360 inclusive, formatted the same way as the positions.
        psProperty.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        psProperty.isStrCannotEmpty = true;
        psProperty.isdMinMax = true;
        psProperty.dmin = -360;
        psProperty.isdminInclude = true;
        psProperty.dmax = 360;
        psProperty.isdmaxInclude = true;
        Lab3D.propertySets.Add(psProperty);

        psProperty = new PropertySet();
        psProperty.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18994);
        psProperty.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
        psProperty.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        psProperty.strPlaceholder = string.Empty;
        psProperty.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        psProperty.isStrCannotEmpty = true;
        psProperty.isdMinMax = true;
        psProperty.dmin = -360;
        psProperty.isdminInclude = true;
        psProperty.dmax = 360;
        psProperty.isdmaxInclude = true;
        Lab3D.propertySets.Add(psProperty);

        psProperty = new PropertySet();
        psProperty.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19008);
        psProperty.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
        psProperty.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        psProperty.strPlaceholder = string.Empty;
        psProperty.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        psProperty.isStrCannotEmpty = true;
        psProperty.isdMinMax = true;
        psProperty.dmin = -360;
        psProperty.isdminInclude = true;
        psProperty.dmax = 360;
        psProperty.isdmaxInclude = true;
        Lab3D.propertySets.Add(psProperty);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void ApplyPropertyPanel()
    {
        // Walks propertySets in the order SetPropertyPanel built it; indexInt must match that
        // order.
        int indexInt = 0;

        // Skips the header at index 0.
        indexInt++;

        labObj.showName = Lab3D.propertySets[indexInt++].strProperty;

        labObj.floatDates[0] = Lab3D.propertySets[indexInt++].fProperty;

        labObj.colorDates[0] = Lab3D.propertySets[indexInt++].colProperty;

        indexInt--;
        labObj.floatDates[2] = Lab3D.propertySets[indexInt].fProperty;
        labObj.floatDates[1] = (float)Lab3D.propertySets[indexInt].dProperty;

        indexInt++;

        // Reads the five toggles at indexes 4 to 8, leaving indexInt at 9, the dropdown.
        labObj.boolDates[0] = Lab3D.propertySets[indexInt++].bProperty;
        labObj.boolDates[1] = Lab3D.propertySets[indexInt++].bProperty;
        labObj.boolDates[2] = Lab3D.propertySets[indexInt++].bProperty;
        labObj.optBoolDates[0] = Lab3D.propertySets[indexInt++].bProperty;
        labObj.optBoolDates[1] = Lab3D.propertySets[indexInt++].bProperty;

        // The fixed last dropdown entry maps back to the -1 sentinel; any other choice is one of
        // the numbers the loop added, parsed as an integer.
        if (Lab3D.propertySets[indexInt].strProperty == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22830))
            labObj.optFloatDates[0] = -1f;
        else
            labObj.optFloatDates[0] = int.Parse(Lab3D.propertySets[indexInt].strProperty);

        // The dropdown was read without advancing, so these two steps pass it and the position
        // header, landing on 11.
        indexInt++;
        indexInt++;

        labObj.x0 = Lab3D.propertySets[indexInt++].dProperty;
        labObj.y0 = Lab3D.propertySets[indexInt++].dProperty;
        labObj.z0 = Lab3D.propertySets[indexInt++].dProperty;

        // After z at 13 the index is 14; these steps pass the separator and the rotation header to
        // reach 16.
        indexInt++;
        indexInt++;

        labObj.rx0 = Lab3D.propertySets[indexInt++].dProperty;
        labObj.ry0 = Lab3D.propertySets[indexInt++].dProperty;
        labObj.rz0 = Lab3D.propertySets[indexInt++].dProperty;

        // Re-applies the edited values at once, resetting position, rotation and scale from the
        // start values and pushing the beam settings again.
        PreparObjDatasForRun();
    }
}
