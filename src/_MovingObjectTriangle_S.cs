/*
 * Builds and maintains a triangular-prism lab object: Awake gives it a unique name and display
 * name and fills its default physical and visual properties, Start runs the first geometry build
 * and sets transparency from the colour's alpha, and each stopped-state update calls Refresh
 * again. Refresh rebuilds the mesh, corner markers and convex MeshCollider from the base length,
 * the two base angles and the thickness. It only does this when one of those inputs or
 * NewtonCommon.dScale has changed since the last rebuild.
 */
using UnityEngine;

/// <summary>
/// 三角形（四面体）
/// 
/// 1、当你读取labObj时，使用“labObj.dLeftDeg0”、“labObj.dRightDeg0”、“labObj.dLength0”和“labObj.dWidth0”等未缩放的长度值！
/// 2、当你设置（修改）这些属性值究竟，使用“labObj.dLeftDeg”、“labObj.dRightDeg”、“labObj.dLength”和“labObj.dWidth”，而不是“labObj.dXXX0”！
/// 
/// 立即更新值：先设置labObj的新的属性值，再调用1次Refresh()即可
/// </summary>
public class _MovingObjectTriangle_S : _MovingObject
{
    /// <summary>
    /// Cached inputs from the last rebuild, used by Refresh to skip unchanged frames; starting at
    /// zero makes the first Refresh rebuild unless every input is also zero.
    /// </summary>
    private double old_length = 0;
    private double old_width = 0;
    private double old_leftDeg = 0;
    private double old_rightDeg = 0;
    private double old_dScale = 0;
    

    public override void Awake()
    {
        base.Awake();

        gameObject.name = "TRI" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        int iSuffix = 0;
        labObj.showName = "三角" + (Lab3D.ObjNameNO - 1 + iSuffix);
        // Whenever another object already has the candidate display name, the suffix is raised and
        // the scan restarts from the first object, so the final name differs from every other
        // object's, not just from those checked after the clash.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            var a_labObj = Lab3D.labObjs[i];
            if (a_labObj != labObj)
            {
                if (labObj.showName == a_labObj.showName)
                {
                    iSuffix++;
                    labObj.showName = "三角" + (Lab3D.ObjNameNO - 1 + iSuffix);
                    i = -1;
                }
            }
        }

        labObj.parentName = "";
        labObj.prefabName = "_LabObjPrefab_GREEN2";
        labObj.type = "三角形";
        labObj.iNewtonType = 130;
        labObj.dMass0 = 1;
        labObj.dR0 = 0;
        labObj.dTXXS0 = 0.5; // dTiJi = dLength *  dHeight * dWidth * dTXXS;
        // Lengths are stored multiplied by dScale; Refresh divides them by dScale again to get
        // mesh units.
        labObj.dLength0 = 5 * NewtonCommon.dScale; //底面边的长度
        labObj.dWidth0 = 1.5 * NewtonCommon.dScale; // 厚度
        labObj.dLeftDeg0 = 60;  //左边锐角
        labObj.dRightDeg0 = 30; //右边锐角
        labObj.colObject = new Color(0.9137255f, 0.8235294f, 0.627451f);
        labObj.fMetallic = 0.6f;
        labObj.fSmoothness = 0.53f;
        labObj.strAlbedo = "Albedo Color"; //Albedo贴图，是纯位图！不是向量图！！！
        labObj.strNormalMap = "";//不能是纯色贴图
        labObj.strHeightMap = "";
        labObj.fHeightMapLevel = 0;
        labObj.colEmission = new Color(0, 0, 0);
        labObj.fEmissionLevel = 0;

        labObj.colTrack = new Color(labObj.colObject.r, labObj.colObject.g, labObj.colObject.b, labObj.colObject.a);

        // Only translation along X and Z stays enabled, so the prism can slide but not lift or
        // turn.
        labObj.isEnableTranslation_Y = false;
        labObj.isEnableRotate_X = false;
        labObj.isEnableRotate_Y = false;
        labObj.isEnableRotate_Z = false;

        //[必备] 创建十六面体环境
        labObj.InitNewtonObject(this.gameObject);
    }

    public override void Start()
	{
        base.Start();

        Refresh();

        // Triangular prism volume: half of base times height, times thickness. dHeight is only
        // valid here because Refresh has just computed it.
        labObj.dTiJi = labObj.dLength * labObj.dHeight * 0.5 * labObj.dWidth;

        if (labObj.colObject.a != 1f)
        {
            Lab3D.SetMaterialRenderingMode(gmeBody.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Transparent);
        }
        else
        {
            Lab3D.SetMaterialRenderingMode(gmeBody.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Opaque);
        }
    }

    public override void DealObjDatasInUpdate_Stop(int iKey = 0)
    {
        // After the base call, Refresh picks up any length, angle or width edits made while
        // stopped.
        base.DealObjDatasInUpdate_Stop(iKey); //注意：这行写在这里（最前面），而不要写在最后面！
        
        Refresh();
    }
    
    private void Refresh()
    {
        // Rebuilding recreates the MeshCollider, so it is skipped unless an input changed.
        if (old_leftDeg != labObj.dLeftDeg || old_rightDeg != labObj.dRightDeg || old_length != labObj.dLength || old_width != labObj.dWidth || old_dScale != NewtonCommon.dScale)
        {
            float l = (float)(labObj.dLength / NewtonCommon.dScale);
            float b = -l / 2;
            float c = l / 2;
            float leftRad = (float)labObj.dLeftDeg * Mathf.Deg2Rad;
            float rightRad = (float)labObj.dRightDeg * Mathf.Deg2Rad;
            // Apex x-coordinate, placed so the left corner at b has angle dLeftDeg and the right
            // corner at c has angle dRightDeg. Example: l=5, 60° and 30° give cot sum 2.309,
            // g=-1.25 and h=2.165.
            float g = (b * Mathf.Cos(rightRad) / Mathf.Sin(rightRad) + c * Mathf.Cos(leftRad) / Mathf.Sin(leftRad)) / (Mathf.Cos(leftRad) / Mathf.Sin(leftRad) + Mathf.Cos(rightRad) / Mathf.Sin(rightRad));
            float h = (c - b) / (Mathf.Cos(leftRad) / Mathf.Sin(leftRad) + Mathf.Cos(rightRad) / Mathf.Sin(rightRad));
            labObj.dHeight = Mathf.Abs(h) * NewtonCommon.dScale;
            // The centroid (n, o) is subtracted from every corner so the triangle is centred on
            // the object's origin.
            float n = (b + c + g) / 3;
            float o = h / 3;
            float p = b - n;
            float r = c - n;
            float s = g - n;
            float t = 0 - o;
            float w = 0 - o;
            float x = h - o;
            UnityEngine.MeshFilter filter = gmeBody.GetComponent<MeshFilter>();
            // Unity's mesh.vertices returns a copy, so the edited array must be assigned back
            // below.
            Vector3[] verts = filter.mesh.vertices;

            // Indices 0–2 are the front face at +width/2 (right, apex, left) and 3–5 the back face
            // at -width/2.
            verts[0] = new Vector3(r, w, 0.5f * (float)(labObj.dWidth / NewtonCommon.dScale));
            verts[1] = new Vector3(s, x, 0.5f * (float)(labObj.dWidth / NewtonCommon.dScale));
            verts[2] = new Vector3(p, t, 0.5f * (float)(labObj.dWidth / NewtonCommon.dScale));
            verts[3] = new Vector3(s, x, -0.5f * (float)(labObj.dWidth / NewtonCommon.dScale));
            verts[4] = new Vector3(r, w, -0.5f * (float)(labObj.dWidth / NewtonCommon.dScale));
            verts[5] = new Vector3(p, t, -0.5f * (float)(labObj.dWidth / NewtonCommon.dScale));

            // Indices 6–17 repeat the corners for the three rectangular side faces, giving them
            // their own vertices so RecalculateNormals yields flat side shading.
            verts[6] = verts[5];
            verts[7] = verts[0];
            verts[8] = verts[2];
            verts[9] = verts[4];
            verts[10] = verts[3];
            verts[11] = verts[2];
            verts[12] = verts[1];
            verts[13] = verts[5];
            verts[14] = verts[4];
            verts[15] = verts[1];
            verts[16] = verts[0];
            verts[17] = verts[3];

            filter.mesh.vertices = verts;
            filter.mesh.RecalculateBounds();
            filter.mesh.RecalculateNormals();

            //******************************************************************************************
            // 修改碰撞体-- 开始

            gmeTop_Left_Front.transform.localPosition = verts[1];
            gmeTop_Left_Back.transform.localPosition = verts[3];

            gmeBottom_Right_Front.transform.localPosition = verts[0];
            gmeBottom_Right_Back.transform.localPosition = verts[4];

            gmeBottom_Left_Front.transform.localPosition = verts[2];

            // The triangle has only one top corner, so both top-right markers reuse the apex
            // positions given to the top-left ones.
            gmeTop_Right_Front.transform.localPosition = verts[1];

            gmeTop_Right_Back.transform.localPosition = verts[3];

            gmeBottom_Left_Back.transform.localPosition = verts[5];



            // DestroyImmediate removes the old collider at once, whereas Destroy would wait until
            // the end of the frame. The new convex collider is then built from the updated mesh.
            if (gmeBody.GetComponent<MeshCollider>() != null)
            {
                DestroyImmediate(gmeBody.GetComponent<MeshCollider>());
            }

            MeshCollider mc = gmeBody.AddComponent<MeshCollider>(); //MeshCollider,包括它的碰撞模式要写在这，不可写在Update外面
            mc.convex = true;
            mc.material.frictionCombine = PhysicMaterialCombine.Multiply;
            mc.material.bounceCombine = PhysicMaterialCombine.Multiply;

            // 修改碰撞体-- end
            //******************************************************************************************


            old_length = labObj.dLength;
            // Stored only after a rebuild, so a skipped call leaves the cache matching the current
            // mesh.
            old_width = labObj.dWidth;
            old_leftDeg = labObj.dLeftDeg;
            old_rightDeg = labObj.dRightDeg;
            old_dScale = NewtonCommon.dScale;
        }
    }
}
