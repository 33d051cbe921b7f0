/*
 * Builds one box-shaped model component when Unity wakes it. It finds its named child parts,
 * places eight corner markers around its own position, moves the root to the middle of those
 * corners, and builds the R and C line sets through the Creat*Line methods. It then fills a
 * LabObjectOptics record with the object's transform, movement limits, line values, corner
 * positions and line endpoints. It gives that record a two-entry menu and appends it to the shared
 * Lab3D.labObjs list. Lab3D.ObjNameNO is a shared counter read and advanced here, so each instance
 * that wakes takes the next number.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
public partial class _AnHe_S : MonoBehaviour
{
    #region Awake
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Awake()
    {
        // Each field found here is later used without a null check, so the prefab must have a
        // child matching every one of these prefixes.
        Lift = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Lift"); ;
        Right = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Right"); ;
        Hou = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Hou"); ;
        Qian = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Qian"); ;
        Top = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Top"); ;
        Down = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Down"); ;
        ForSelect = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "ForSelect"); ;
        CubLine_0 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "外线0");
        CubLine_1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "外线1");
        CubLine_2 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "外线2");
        CubLine_3 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "外线3");
        CubLine_4 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "外线4");
        CubLine_5 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "外线5");
        CubLine_6 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "外线6");
        CubLine_7 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "外线7");
        Top_EMP_R = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Top_EMP_R");
        Down_EMP_R = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Down_EMP_R");
        Lift_EMP_R = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Lift_EMP_R");
        Right_EMP_R = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Right_EMP_R");
        Top_EMP_C = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Top_EMP_C");
        Down_EMP_C = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Down_EMP_C");
        Lift_EMP_C = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Lift_EMP_C");
        Right_EMP_C = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Right_EMP_C");
        // GameObject.Find only returns an active object with this exact name and gives null
        // otherwise, in which case the first SetParent below throws.
        EmptyGam = GameObject.Find("EmptyGam");
        // Corners are offsets from the root's world position, ignoring its rotation and scale: x
        // and z are ±0.2, and y is 0 or 0.4. For example, with the root at (1, 1, 1), CubLine_0
        // lands at (0.8, 1.4, 0.8).
        CubLine_0.transform.position = new Vector3(-0.2f, 0.4f, -0.2f) + this.gameObject.transform.position;
        CubLine_1.transform.position = new Vector3(-0.2f, 0.4f, 0.2f) + this.gameObject.transform.position;
        CubLine_2.transform.position = new Vector3(-0.2f, 0f, -0.2f) + this.gameObject.transform.position;
        CubLine_3.transform.position = new Vector3(-0.2f, 0f, 0.2f) + this.gameObject.transform.position;
        CubLine_4.transform.position = new Vector3(0.2f, 0f, -0.2f) + this.gameObject.transform.position;
        CubLine_5.transform.position = new Vector3(0.2f, 0f, 0.2f) + this.gameObject.transform.position;
        CubLine_6.transform.position = new Vector3(0.2f, 0.4f, -0.2f) + this.gameObject.transform.position;
        CubLine_7.transform.position = new Vector3(0.2f, 0.4f, 0.2f) + this.gameObject.transform.position;
        // Postfix increment: if ObjNameNO is 5, the name ends in 5 and the counter becomes 6.
        this.gameObject.name = "模型组件" + Lab3D.ObjNameNO++;
        ParentObj = this.gameObject;
        ParentObj.name = this.gameObject.name;
        // Prefixing the corners with the root's unique name keeps corner names distinct between
        // instances.
        CubLine_0.name = this.gameObject.name + "外线0";
        CubLine_1.name = this.gameObject.name + "外线1";
        CubLine_2.name = this.gameObject.name + "外线2";
        CubLine_3.name = this.gameObject.name + "外线3";
        CubLine_4.name = this.gameObject.name + "外线4";
        CubLine_5.name = this.gameObject.name + "外线5";
        CubLine_6.name = this.gameObject.name + "外线6";
        CubLine_7.name = this.gameObject.name + "外线7";
        // The parts are moved under EmptyGam so that moving the root at the next step does not
        // drag them along. SetParent keeps world positions by default.
        Lift.transform.SetParent(EmptyGam.transform);
        Right.transform.SetParent(EmptyGam.transform);
        Hou.transform.SetParent(EmptyGam.transform);
        Qian.transform.SetParent(EmptyGam.transform);
        Top.transform.SetParent(EmptyGam.transform);
        Down.transform.SetParent(EmptyGam.transform);
        CubLine_0.transform.SetParent(EmptyGam.transform);
        CubLine_1.transform.SetParent(EmptyGam.transform);
        CubLine_2.transform.SetParent(EmptyGam.transform);
        CubLine_3.transform.SetParent(EmptyGam.transform);
        CubLine_4.transform.SetParent(EmptyGam.transform);
        CubLine_5.transform.SetParent(EmptyGam.transform);
        CubLine_6.transform.SetParent(EmptyGam.transform);
        CubLine_7.transform.SetParent(EmptyGam.transform);
        ForSelect.transform.SetParent(EmptyGam.transform);
        // The root is moved to the centre of the corners. Using the values from above, x = (0.8 +
        // 1.2) / 2 = 1, y = (1.4 + 1.0) / 2 = 1.2 and z = (0.8 + 1.2) / 2 = 1, so the root rises
        // 0.2 while the parts stay in place in the world.
        this.gameObject.transform.position = new Vector3(
            (CubLine_0.transform.position.x + CubLine_6.transform.position.x) / 2f,
            (CubLine_0.transform.position.y + CubLine_2.transform.position.y) / 2f,
            (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);
        // Reattaching keeps each part's world position, so the local offsets are now measured from
        // the new centre.
        Lift.transform.SetParent(this.gameObject.transform);
        Right.transform.SetParent(this.gameObject.transform);
        Hou.transform.SetParent(this.gameObject.transform);
        Qian.transform.SetParent(this.gameObject.transform);
        Top.transform.SetParent(this.gameObject.transform);
        Down.transform.SetParent(this.gameObject.transform);
        CubLine_0.transform.SetParent(this.gameObject.transform);
        CubLine_1.transform.SetParent(this.gameObject.transform);
        CubLine_2.transform.SetParent(this.gameObject.transform);
        CubLine_3.transform.SetParent(this.gameObject.transform);
        CubLine_4.transform.SetParent(this.gameObject.transform);
        CubLine_5.transform.SetParent(this.gameObject.transform);
        CubLine_6.transform.SetParent(this.gameObject.transform);
        CubLine_7.transform.SetParent(this.gameObject.transform);
        ForSelect.transform.SetParent(this.gameObject.transform);
        // Only the faces and ForSelect are snapped onto the centre. The corners keep their
        // offsets, for example CubLine_0 at local (-0.2, 0.2, -0.2) under an unrotated root of
        // scale 1.
        Lift.transform.localPosition = new Vector3(0, 0, 0);
        Right.transform.localPosition = new Vector3(0, 0, 0);
        Hou.transform.localPosition = new Vector3(0, 0, 0);
        Qian.transform.localPosition = new Vector3(0, 0, 0);
        Top.transform.localPosition = new Vector3(0, 0, 0);
        Down.transform.localPosition = new Vector3(0, 0, 0);
        ForSelect.transform.localPosition = new Vector3(0, 0, 0);
        // These calls must come before the reads below. Each of the eight line arrays and their
        // Star or End partners is indexed 0 to 4, so each must hold at least five entries by then.
        CreatTopLine_R();
        CreatDownLine_R();
        CreatLiftLine_R();
        CreatRightLine_R();
        CreatTopLine_C();
        CreatDownLine_C();
        CreatLiftLine_C();
        CreatRightLine_C();
        labObj = new LabObjectOptics();
        labObj.gmeObj = this.gameObject;
        labObj.name = this.gameObject.name;
        // h counts how many candidate display names were already taken.
        int h = 0;
        // This reads the counter after the increment at the naming step. With the earlier example
        // the object is named with 5, but the display name candidate starts at 6.
        labObj.showName = "模型组件" + (Lab3D.ObjNameNO + h);
        // The scan ends only when a full pass finds no other entry with the same display name. For
        // example, if names ending 6 and 7 already exist, h ends at 2 and the display name ends in
        // 8.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            // The record's own entry is skipped so that it cannot collide with itself.
            if (Lab3D.labObjs[i] == labObj)
                continue;
            if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                ++h;
                labObj.showName = "模型组件" + (Lab3D.ObjNameNO + h);
                // Setting i to -1 makes the loop restart at 0 after the increment, so a new
                // candidate is checked against the whole list again.
                i = -1;
            }
        }
        labObj.parentName = string.Empty;
        labObj.prefabName = "·AnHe·BaseObject";
        labObj.type = "3DModel";
        labObj.iSelectOrder = 2;
        // The initial transform is recorded after the root was moved to the centre, so it holds
        // the centred position.
        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        // The position limit types depend on the main camera, which must exist for this line to
        // run.
        if (Camera.main.orthographic)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
        }
        else
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
        }
        // The allowed box is the desktop bounds shrunk inward: 1.0 on x, 1.25 on z, 2.0 from the
        // bottom and 1.0 from the top. For example, desktopMin (0, 0, 0) gives a minimum of (1, 2,
        // 1.25).
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1.0f, Lab3D.labScene.desktopMin.y + 2.0f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1.0f, Lab3D.labScene.desktopMax.y - 1.0f, Lab3D.labScene.desktopMax.z - 1.25f);
        // The rotation limits use equal minimum and maximum values, both zero.
        labObj.limitEXType = 1;
        labObj.limitEYType = 1;
        labObj.limitEZType = 1;
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);
        labObj.limitMaxEulerAngles = new Vector3(0, 0, 0);
        // The eight int values are stored in a fixed order: Top, Down, Lift, Right for R, then the
        // same four sides for C. Readers depend on these positions.
        labObj.intDates.Add(Top_R);
        labObj.intDates.Add(Down_R);
        labObj.intDates.Add(Lift_R);
        labObj.intDates.Add(Right_R);
        labObj.intDates.Add(Top_C);
        labObj.intDates.Add(Down_C);
        labObj.intDates.Add(Lift_C);
        labObj.intDates.Add(Right_C);
        // These are the corners' world positions, in order 0 to 7. They are unchanged by the two
        // reparenting steps.
        labObj.vector3Dates.Add(CubLine_0.transform.position);
        labObj.vector3Dates.Add(CubLine_1.transform.position);
        labObj.vector3Dates.Add(CubLine_2.transform.position);
        labObj.vector3Dates.Add(CubLine_3.transform.position);
        labObj.vector3Dates.Add(CubLine_4.transform.position);
        labObj.vector3Dates.Add(CubLine_5.transform.position);
        labObj.vector3Dates.Add(CubLine_6.transform.position);
        labObj.vector3Dates.Add(CubLine_7.transform.position);
        // This adds 80 entries, five pairs per side group, with groups in the order Top_R, Down_R,
        // Lift_R, Right_R, Top_C, Down_C, Lift_C, Right_C. Line k of group g sits at index 10g+2k
        // and its partner at 10g+2k+1. For example, LiftLine_R[3] is at index 26 and
        // LiftLine_R_Star[3] at 27.
        labObj.optVector3Dates.Add(TopLine_R[0].transform.position);
        labObj.optVector3Dates.Add(TopLine_R_Star[0].transform.position);
        labObj.optVector3Dates.Add(TopLine_R[1].transform.position);
        labObj.optVector3Dates.Add(TopLine_R_Star[1].transform.position);
        labObj.optVector3Dates.Add(TopLine_R[2].transform.position);
        labObj.optVector3Dates.Add(TopLine_R_Star[2].transform.position);
        labObj.optVector3Dates.Add(TopLine_R[3].transform.position);
        labObj.optVector3Dates.Add(TopLine_R_Star[3].transform.position);
        labObj.optVector3Dates.Add(TopLine_R[4].transform.position);
        labObj.optVector3Dates.Add(TopLine_R_Star[4].transform.position);
        labObj.optVector3Dates.Add(DownLine_R[0].transform.position);
        labObj.optVector3Dates.Add(DownLine_R_Star[0].transform.position);
        labObj.optVector3Dates.Add(DownLine_R[1].transform.position);
        labObj.optVector3Dates.Add(DownLine_R_Star[1].transform.position);
        labObj.optVector3Dates.Add(DownLine_R[2].transform.position);
        labObj.optVector3Dates.Add(DownLine_R_Star[2].transform.position);
        labObj.optVector3Dates.Add(DownLine_R[3].transform.position);
        labObj.optVector3Dates.Add(DownLine_R_Star[3].transform.position);
        labObj.optVector3Dates.Add(DownLine_R[4].transform.position);
        labObj.optVector3Dates.Add(DownLine_R_Star[4].transform.position);
        labObj.optVector3Dates.Add(LiftLine_R[0].transform.position);
        labObj.optVector3Dates.Add(LiftLine_R_Star[0].transform.position);
        labObj.optVector3Dates.Add(LiftLine_R[1].transform.position);
        labObj.optVector3Dates.Add(LiftLine_R_Star[1].transform.position);
        labObj.optVector3Dates.Add(LiftLine_R[2].transform.position);
        labObj.optVector3Dates.Add(LiftLine_R_Star[2].transform.position);
        labObj.optVector3Dates.Add(LiftLine_R[3].transform.position);
        labObj.optVector3Dates.Add(LiftLine_R_Star[3].transform.position);
        labObj.optVector3Dates.Add(LiftLine_R[4].transform.position);
        labObj.optVector3Dates.Add(LiftLine_R_Star[4].transform.position);
        labObj.optVector3Dates.Add(RightLine_R[0].transform.position);
        labObj.optVector3Dates.Add(RightLine_R_Star[0].transform.position);
        labObj.optVector3Dates.Add(RightLine_R[1].transform.position);
        labObj.optVector3Dates.Add(RightLine_R_Star[1].transform.position);
        labObj.optVector3Dates.Add(RightLine_R[2].transform.position);
        labObj.optVector3Dates.Add(RightLine_R_Star[2].transform.position);
        labObj.optVector3Dates.Add(RightLine_R[3].transform.position);
        labObj.optVector3Dates.Add(RightLine_R_Star[3].transform.position);
        labObj.optVector3Dates.Add(RightLine_R[4].transform.position);
        labObj.optVector3Dates.Add(RightLine_R_Star[4].transform.position);
        // The C groups start at index 40 and pair each line with its End object instead of a Star
        // object.
        labObj.optVector3Dates.Add(TopLine_C[0].transform.position);
        labObj.optVector3Dates.Add(TopLine_C_End[0].transform.position);
        labObj.optVector3Dates.Add(TopLine_C[1].transform.position);
        labObj.optVector3Dates.Add(TopLine_C_End[1].transform.position);
        labObj.optVector3Dates.Add(TopLine_C[2].transform.position);
        labObj.optVector3Dates.Add(TopLine_C_End[2].transform.position);
        labObj.optVector3Dates.Add(TopLine_C[3].transform.position);
        labObj.optVector3Dates.Add(TopLine_C_End[3].transform.position);
        labObj.optVector3Dates.Add(TopLine_C[4].transform.position);
        labObj.optVector3Dates.Add(TopLine_C_End[4].transform.position);
        labObj.optVector3Dates.Add(DownLine_C[0].transform.position);
        labObj.optVector3Dates.Add(DownLine_C_End[0].transform.position);
        labObj.optVector3Dates.Add(DownLine_C[1].transform.position);
        labObj.optVector3Dates.Add(DownLine_C_End[1].transform.position);
        labObj.optVector3Dates.Add(DownLine_C[2].transform.position);
        labObj.optVector3Dates.Add(DownLine_C_End[2].transform.position);
        labObj.optVector3Dates.Add(DownLine_C[3].transform.position);
        labObj.optVector3Dates.Add(DownLine_C_End[3].transform.position);
        labObj.optVector3Dates.Add(DownLine_C[4].transform.position);
        labObj.optVector3Dates.Add(DownLine_C_End[4].transform.position);
        labObj.optVector3Dates.Add(LiftLine_C[0].transform.position);
        labObj.optVector3Dates.Add(LiftLine_C_End[0].transform.position);
        labObj.optVector3Dates.Add(LiftLine_C[1].transform.position);
        labObj.optVector3Dates.Add(LiftLine_C_End[1].transform.position);
        labObj.optVector3Dates.Add(LiftLine_C[2].transform.position);
        labObj.optVector3Dates.Add(LiftLine_C_End[2].transform.position);
        labObj.optVector3Dates.Add(LiftLine_C[3].transform.position);
        labObj.optVector3Dates.Add(LiftLine_C_End[3].transform.position);
        labObj.optVector3Dates.Add(LiftLine_C[4].transform.position);
        labObj.optVector3Dates.Add(LiftLine_C_End[4].transform.position);
        labObj.optVector3Dates.Add(RightLine_C[0].transform.position);
        labObj.optVector3Dates.Add(RightLine_C_End[0].transform.position);
        labObj.optVector3Dates.Add(RightLine_C[1].transform.position);
        labObj.optVector3Dates.Add(RightLine_C_End[1].transform.position);
        labObj.optVector3Dates.Add(RightLine_C[2].transform.position);
        labObj.optVector3Dates.Add(RightLine_C_End[2].transform.position);
        labObj.optVector3Dates.Add(RightLine_C[3].transform.position);
        labObj.optVector3Dates.Add(RightLine_C_End[3].transform.position);
        labObj.optVector3Dates.Add(RightLine_C[4].transform.position);
        labObj.optVector3Dates.Add(RightLine_C_End[4].transform.position);
        // These are scalar copies of the centred transform. The three scale axes map x to
        // dLength0, y to dWidth0 and z to dHeight0.
        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;
        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;
        labObj.dLength0 = this.gameObject.transform.localScale.x;
        labObj.dWidth0 = this.gameObject.transform.localScale.y;
        labObj.dHeight0 = this.gameObject.transform.localScale.z;
        labObj.isMenuEnable = true;
        // The menu holds two entries. Both arrays are sized to match iCount, so adding an entry
        // means growing all three together.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "触发选择";
        // Both entries get the same state value, 2.
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "左键居中";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "ModelSettingDialog";
        // The record is appended only after it is fully filled, so the display name scan above ran
        // without it in the list.
        Lab3D.labObjs.Add(labObj);
    }
    #endregion
}
