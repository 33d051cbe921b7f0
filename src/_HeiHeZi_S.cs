/*
 * Sets up a box-shaped lab object when its GameObject wakes, registers it in the shared
 * Lab3D.labObjs list, and keeps its transform in step with the stored data. Awake fills in the
 * defaults: a unique display name, position limits, three size values in floatDates and one flag
 * in boolDates. Start and ApplyPropertyPanel both turn the sizes into localScale. SetPropertyPanel
 * writes five entries into the shared Lab3D.propertySets list, and ApplyPropertyPanel reads them
 * back in the same index order, so the two methods must change together. Update switches the
 * position limits on the flag each frame and resets rotation to zero.
 */
using UnityEngine;

/// <summary>
///  脚本绑定的物体所挂载的脚本
/// </summary>
public class _HeiHeZi_S:MonoBehaviour
{
    public LabObject labObj;

	// Use this for initialization
	void Awake () {
        labObj = new LabObject();
        labObj.gmeObj = this.gameObject;
        // ObjNameNO is read before it is incremented, so the GameObject name uses the old value,
        // and showName below subtracts 1 to reach that same number.
        gameObject.name = "heiHeZi" + Lab3D.ObjNameNO++;
        labObj.name = this.gameObject.name;

        int objectIndex = 0;
        /// 脚本的物体名字
        labObj.showName = "矩形体" + (Lab3D.ObjNameNO - 1 + objectIndex);
        // If another registered object already has this showName, the suffix goes up by one and i
        // = -1 restarts the scan at index 0, so the new name is checked against every entry again.
        // For example, when "矩形体3" is taken, the loop tries "矩形体4" and scans the list again.
        for (int i = 0; i < Lab3D.labObjs.Count; i++) {
            if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName) {
                objectIndex++;
                labObj.showName = "矩形体" + (Lab3D.ObjNameNO - 1 + objectIndex);
                i = -1;
            }
        }
        labObj.parentName = string.Empty;

        labObj.prefabName = "boxCntr";
        labObj.type = "boxCntr";
        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        labObj.isSeparateXZ = false;

        labObj.limitPXType = 2;
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;

        labObj.limitEXType = 1;
        labObj.limitEYType = 1;
        labObj.limitEZType = 1;

        labObj.limitMinPosition = new Vector3(-1.2f, 0, -0.35f);
        labObj.limitMaxPosition = new Vector3(1.2f, 1, 0.35f);
        labObj.limitMinEulerAngles = Vector3.zero;

        labObj.limitVXType = 0;
        labObj.limitVYType = 0;
        labObj.limitVZType = 0;

        // The floatDates order is width, depth, height, matching the panel entries at indices 1 to
        // 3; the defaults are 38, 38 and 16 cm.
        labObj.floatDates.Add(38);
        labObj.floatDates.Add(38);
        labObj.floatDates.Add(16);

        // boolDates[0] is the flag Update reads; it starts false, so the object starts with the
        // movable limits.
        labObj.boolDates.Add(false);

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        // iCount must equal the length of both arrays filled below.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "zoomY0";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "zoomP0";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "settingBox";
        Lab3D.labObjs.Add(labObj);
	}

    void Start() 
    {
        // For the defaults, X = 38/50 = 0.76, Y = height 16/20 = 0.8 and Z = depth 38/50 = 0.76;
        // depth goes to Z and height goes to Y.
        gameObject.transform.localScale = new Vector3(labObj.floatDates[0] / 50, labObj.floatDates[2] / 20, labObj.floatDates[1] / 50);
    }
	
	// Update is called once per frame
    void Update()
    {
        // When the flag is set, every limit type becomes 1 and limitMinPosition is pinned to the
        // current position each frame. When it is cleared, the type-2 position limits and the
        // Awake bounds are restored.
        if (labObj.boolDates[0]) {
            ///当“box旋转锁定”为true时,不能移动和旋转
            labObj.limitPXType = 1;
            labObj.limitPYType = 1;
            labObj.limitPZType = 1;

            labObj.limitEXType = 1;
            labObj.limitEYType = 1;
            labObj.limitEZType = 1;

            labObj.limitMinPosition = gameObject.transform.position;
        }
        else {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;

            labObj.limitMinPosition = new Vector3(-1.2f, 0, -0.35f);
            labObj.limitMaxPosition = new Vector3(1.2f, 1, 0.35f);
        }
        // Rotation is forced to zero every frame, whatever the flag's state.
        gameObject.transform.eulerAngles = Vector3.zero;
    }

    public void SetPropertyPanel()
    {
        // The list is cleared so the panel holds only this object's entries. The order of the Adds
        // below sets the indices that ApplyPropertyPanel reads.
        Lab3D.propertySets.Clear();
        // 使用属性面板
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
        Lab3D.isPropertySetsFormHasBLButton = false;

        #region Properties
        /// showName
        PropertySet propertySet = new PropertySet();
        propertySet.strName = "名字";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "string";
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        /// 是否禁止输入空字符串
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;

        Lab3D.propertySets.Add(propertySet);

        // floatDates[0]
        propertySet = new PropertySet();
        propertySet.strName = "带宽(cm)";
        propertySet.strEnd = "cm";
        propertySet.strType = "float0_100";
        propertySet.strPlaceholder = string.Empty;
        propertySet.fProperty = labObj.floatDates[0];

        propertySet.isStrCannotEmpty = true;
        // Width is accepted from 10 to 150, both ends included.
        propertySet.isdMinMax = true;
        propertySet.dmin = 10;
        propertySet.isdminInclude = true;
        propertySet.dmax = 150;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);

        // floatDates[1]
        propertySet = new PropertySet();
        propertySet.strName = "深度(cm)";
        propertySet.strEnd = "cm";
        propertySet.strType = "float0_100";
        propertySet.strPlaceholder = string.Empty;
        propertySet.fProperty = labObj.floatDates[1];

        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 10;
        propertySet.isdminInclude = true;
        propertySet.dmax = 80;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);

        // floatDates[2]
        propertySet = new PropertySet();
        propertySet.strName = "高度(cm)";
        propertySet.strEnd = "cm";
        propertySet.strType = "float0_100";
        propertySet.strPlaceholder = string.Empty;
        propertySet.fProperty = labObj.floatDates[2];

        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 5;
        propertySet.isdminInclude = true;
        propertySet.dmax = 50;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);

        // boolDates[0]
        propertySet = new PropertySet();
        // This fifth entry, at index 4, is bound to boolDates[0].
        propertySet.strName = "长宽高(cm)";
        propertySet.strType = "bool";
        propertySet.bProperty = labObj.boolDates[0];

        Lab3D.propertySets.Add(propertySet);
        #endregion
    }

    public void ApplyPropertyPanel()
    {
        // The index advances in the same order the entries were added: 0 name, 1 width, 2 depth, 3
        // height, 4 flag.
        int labFormItemIndex = 0;
        // showName
        labObj.showName = Lab3D.propertySets[labFormItemIndex++].strProperty;
        labObj.floatDates[0] = Lab3D.propertySets[labFormItemIndex++].fProperty;
        labObj.floatDates[1] = Lab3D.propertySets[labFormItemIndex++].fProperty;
        labObj.floatDates[2] = Lab3D.propertySets[labFormItemIndex++].fProperty;
        // box旋转锁定
        labObj.boolDates[0] = Lab3D.propertySets[labFormItemIndex++].bProperty;

        // Uses the same formula as Start, so an edited size takes effect at once.
        gameObject.transform.localScale = new Vector3(labObj.floatDates[0] / 50, labObj.floatDates[2] / 20, labObj.floatDates[1] / 50);
    }
}
