/*
 * Copies one value, passed as text in LabProgram.strValue_tmp, into a single setting of this
 * object's labObj, with the setting chosen by a key string. The value is parsed as a float and
 * stored in labObj. Depending on Lab3D.iPlayStation, it is also copied into the matching "0" field
 * (state 0) or "_pause" field (state 2). Position and velocity given by radius and two angles are
 * converted to Cartesian x, y, z (or vx, vy, vz) before storing. When the state is 0,
 * PreparObjDatasForRun is called for motion settings, and every call ends by setting
 * NewtonCommon.iNeedPreComputeByApplyButton to 2.
 */
using UnityEngine;

public partial class _MovingObject : MonoBehaviour {

    /// <summary>
    /// NoInlining stops the JIT from folding this method into its callers, so it always runs as its
    /// own call frame.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL) {
        // Scratch values for the radius-and-angles conversion, used only by the pR, pFYJ, pFWJ,
        // vR, vFYJ and vFWJ cases.
        double dX, dY, dZ, dHor;

        // Every case label begins with "WriteBLToObj", so callers pass only the remainder, such as
        // "labObj.isEnable". A key that matches no label falls to default and changes no field.
        strSubBL = "WriteBLToObj" + strSubBL;

        //------------------------//
        switch (strSubBL)
        {
            //------------------------//
            case "WriteBLToObjlabObj.isEnable":
                // A numeric value is turned into a flag by a 0.5 threshold: "1" or "0.7" gives
                // true, "0" or "0.4" gives false. float.Parse throws on text that is not a number,
                // so the flag stays unchanged in that case.
                if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                {
                    labObj.isEnable = true;
                }
                else
                {
                    labObj.isEnable = false;
                }
                break;
            case "WriteBLToObjlabObj.isVisible":
                // The same 0.5 threshold decides visibility.
                if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                {
                    labObj.isVisible = true;
                }
                else
                {
                    labObj.isVisible = false;
                }
                break;
            //------------------------//
            case "WriteBLToObjlabObj.dMass=Float(tb32.text)":
                // The mass is also pushed straight into the Rigidbody, cast to float, so Unity's
                // physics uses it at once, whatever the play state.
                labObj.dMass = float.Parse(LabProgram.strValue_tmp);
                myRigidbody.mass = (float)labObj.dMass;
                // Only in state 0 does the value also become the stored "0" copy. In other states,
                // only the live value changes.
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.dMass0 = labObj.dMass;
                }
                break;
            case "WriteBLToObjlabObj.dR=Float(tb28.text)":
                labObj.dR = float.Parse(LabProgram.strValue_tmp);
                // Only objects whose name begins with "Ball" get their mesh rescaled. Other shapes
                // keep their scale, and only dR changes for them.
                if (labObj.name.StartsWith("Ball"))
                {
                    // The scale is the diameter in scene units, dR / dScale * 2 on every axis. For
                    // example, dR = 0.5 and dScale = 0.1 give a uniform scale of 10.
                    gmeBody.transform.localScale = new Vector3((float)labObj.dR / (float)NewtonCommon.dScale * 2f, (float)labObj.dR / (float)NewtonCommon.dScale * 2f, (float)labObj.dR / (float)NewtonCommon.dScale * 2f);
                }
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.dR0 = labObj.dR;
                }
                break;
            case "WriteBLToObjlabObj.dE=Float(tb28.text)":
                // Unlike the three material settings below, dE is stored without calling
                // SetPhysicalMaterial.
                labObj.dE = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.dE0 = labObj.dE;
                }
                break;
            case "WriteBLToObjlabObj.dTXXS=Float(tb31.text)":
                labObj.dTXXS = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.dTXXS0 = labObj.dTXXS;
                }
                // SetPhysicalMaterial runs after the new value and its "0" copy are stored, and in
                // every play state, not only state 0.
                SetPhysicalMaterial();
                break;
            case "WriteBLToObjlabObj.dJFC=Float(tb30.text)":
                labObj.dJFC = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.dJFC0 = labObj.dJFC;
                }
                SetPhysicalMaterial();
                break;
            case "WriteBLToObjlabObj.dDFC=Float(tb29.text)":
                labObj.dDFC = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.dDFC0 = labObj.dDFC;
                }
                SetPhysicalMaterial();
                break;
            //------------------------//
            case "WriteBLToObjlabObj.x=Int(tb12.text)":
                // The key text says Int, but the value is parsed with float.Parse like every other
                // case. Writing x directly leaves pR, pFYJ and pFWJ as they were.
                labObj.x = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.x0 = labObj.x;
                    // In state 0, the new value becomes the "0" copy, and PreparObjDatasForRun is
                    // called after that copy is stored.
                    PreparObjDatasForRun();
                }
                else if (Lab3D.iPlayStation == 2)
                {
                    // In state 2, the value goes into the "_pause" copy instead, and
                    // PreparObjDatasForRun is not called.
                    labObj.x_pause = labObj.x;
                }
                break;
            case "WriteBLToObjlabObj.y=Int(tb13.text)":
                labObj.y = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.y0 = labObj.y;
                    PreparObjDatasForRun();
                }
                else if (Lab3D.iPlayStation == 2)
                {
                    labObj.y_pause = labObj.y;
                }
                break;
            case "WriteBLToObjlabObj.z=Int(tb14.text)":
                labObj.z = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.z0 = labObj.z;
                    PreparObjDatasForRun();
                }
                else if (Lab3D.iPlayStation == 2)
                {
                    labObj.z_pause = labObj.z;
                }
                break;
            //------------------------//
            case "WriteBLToObjlabObj.pR=Int(tb27.text)":
                // pR is a radius. Together with the stored angles pFYJ and pFWJ (in degrees), it
                // is converted to x, y, z.
                labObj.pR = float.Parse(LabProgram.strValue_tmp);

                // pFYJ acts as the angle above the XZ plane, so y = pR * sin(pFYJ). For example,
                // pR = 10 and pFYJ = 30 give y = 5.
                dY = labObj.pR * System.Math.Sin(labObj.pFYJ * System.Math.PI / 180);
                // cos of 90 degrees in double precision is a tiny nonzero number, not exactly 0.
                // These four exact values force the horizontal length to exactly 0. Other values,
                // such as 450, are not caught here.
                if ((labObj.pFYJ == 90) || (labObj.pFYJ == -90) || (labObj.pFYJ == 270) || (labObj.pFYJ == -270))
                {
                    dHor = 0;
                }
                else
                {
                    dHor = labObj.pR * System.Math.Cos(labObj.pFYJ * System.Math.PI / 180);
                }
                // pFWJ turns the horizontal length within the XZ plane, measured from X toward Z.
                // The same four exact values force x to exactly 0.
                if ((labObj.pFWJ == 90) || (labObj.pFWJ == -90) || (labObj.pFWJ == 270) || (labObj.pFWJ == -270))
                {
                    dX = 0;
                }
                else
                {
                    dX = dHor * System.Math.Cos(labObj.pFWJ * System.Math.PI / 180);
                }
                // Continuing the example, with pFWJ = 0: dHor = 10 * cos 30 ≈ 8.660, so x ≈ 8.660
                // and z = 8.660 * sin 0 = 0.
                dZ = dHor * System.Math.Sin(labObj.pFWJ * System.Math.PI / 180);

                // The converted values overwrite x, y, z in every play state. Any earlier direct
                // x, y, z edit is replaced.
                labObj.x = dX;
                labObj.y = dY;
                labObj.z = dZ;
                // In state 0, only the changed component (here pR0) gets its "0" copy updated,
                // along with x0, y0, z0. pFYJ0 and pFWJ0 keep their old values.
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.pR0 = labObj.pR;
                    labObj.x0 = dX;
                    labObj.y0 = dY;
                    labObj.z0 = dZ;
                    PreparObjDatasForRun();
                }
                else if (Lab3D.iPlayStation == 2)
                {
                    // In state 2, only the Cartesian "_pause" copies are written. The radius and
                    // angles have no pause copy here.
                    labObj.x_pause = labObj.x;
                    labObj.y_pause = labObj.y;
                    labObj.z_pause = labObj.z;
                }
                break;
            case "WriteBLToObjlabObj.pFYJ=Int(tb26.text)":
                // Same conversion as the pR case, but here the elevation angle pFYJ is the value
                // being changed, and pR and pFWJ are read from labObj.
                labObj.pFYJ = float.Parse(LabProgram.strValue_tmp);

                dY = labObj.pR * System.Math.Sin(labObj.pFYJ * System.Math.PI / 180);
                if ((labObj.pFYJ == 90) || (labObj.pFYJ == -90) || (labObj.pFYJ == 270) || (labObj.pFYJ == -270))
                {
                    dHor = 0;
                }
                else
                {
                    dHor = labObj.pR * System.Math.Cos(labObj.pFYJ * System.Math.PI / 180);
                }
                if ((labObj.pFWJ == 90) || (labObj.pFWJ == -90) || (labObj.pFWJ == 270) || (labObj.pFWJ == -270))
                {
                    dX = 0;
                }
                else
                {
                    dX = dHor * System.Math.Cos(labObj.pFWJ * System.Math.PI / 180);
                }
                dZ = dHor * System.Math.Sin(labObj.pFWJ * System.Math.PI / 180);

                labObj.x = dX;
                labObj.y = dY;
                labObj.z = dZ;
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.pFYJ0 = labObj.pFYJ;
                    labObj.x0 = dX;
                    labObj.y0 = dY;
                    labObj.z0 = dZ;
                    PreparObjDatasForRun();
                }
                else if (Lab3D.iPlayStation == 2)
                {
                    labObj.x_pause = labObj.x;
                    labObj.y_pause = labObj.y;
                    labObj.z_pause = labObj.z;
                }
                break;
            case "WriteBLToObjlabObj.pFWJ=Int(tb25.text)":
                // Same conversion again, with the angle pFWJ as the value being changed.
                labObj.pFWJ = float.Parse(LabProgram.strValue_tmp);

                dY = labObj.pR * System.Math.Sin(labObj.pFYJ * System.Math.PI / 180);
                if ((labObj.pFYJ == 90) || (labObj.pFYJ == -90) || (labObj.pFYJ == 270) || (labObj.pFYJ == -270))
                {
                    dHor = 0;
                }
                else
                {
                    dHor = labObj.pR * System.Math.Cos(labObj.pFYJ * System.Math.PI / 180);
                }
                if ((labObj.pFWJ == 90) || (labObj.pFWJ == -90) || (labObj.pFWJ == 270) || (labObj.pFWJ == -270))
                {
                    dX = 0;
                }
                else
                {
                    dX = dHor * System.Math.Cos(labObj.pFWJ * System.Math.PI / 180);
                }
                dZ = dHor * System.Math.Sin(labObj.pFWJ * System.Math.PI / 180);

                labObj.x = dX;
                labObj.y = dY;
                labObj.z = dZ;
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.pFWJ0 = labObj.pFWJ;
                    labObj.x0 = dX;
                    labObj.y0 = dY;
                    labObj.z0 = dZ;
                    PreparObjDatasForRun();
                }
                else if (Lab3D.iPlayStation == 2)
                {
                    labObj.x_pause = labObj.x;
                    labObj.y_pause = labObj.y;
                    labObj.z_pause = labObj.z;
                }
                break;
            //------------------------//
            case "WriteBLToObjlabObj.rx=Int(tb18.text)":
                // Rotation values follow the same per-state pattern as x, y, z: a "0" copy plus
                // PreparObjDatasForRun in state 0, or a "_pause" copy in state 2.
                labObj.rx = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.rx0 = labObj.rx;
                    PreparObjDatasForRun();
                }
                else if (Lab3D.iPlayStation == 2)
                {
                    labObj.rx_pause = labObj.rx;
                }
                break;
            case "WriteBLToObjlabObj.ry=Int(tb19.text)":
                labObj.ry = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.ry0 = labObj.ry;
                    PreparObjDatasForRun();
                }
                else if (Lab3D.iPlayStation == 2)
                {
                    labObj.ry_pause = labObj.ry;
                }
                break;
            case "WriteBLToObjlabObj.rz=Int(tb20.text)":
                labObj.rz = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.rz0 = labObj.rz;
                    PreparObjDatasForRun();
                }
                else if (Lab3D.iPlayStation == 2)
                {
                    labObj.rz_pause = labObj.rz;
                }
                break;
            //------------------------//
            case "WriteBLToObjlabObj.vx=Float(tb15.text)":
                // Velocity components follow the same per-state pattern. Writing vx directly
                // leaves vR, vFYJ and vFWJ unchanged.
                labObj.vx = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.vx0 = labObj.vx;
                    PreparObjDatasForRun();
                }
                else if (Lab3D.iPlayStation == 2)
                {
                    labObj.vx_pause = labObj.vx;
                }
                break;
            case "WriteBLToObjlabObj.vy=Float(tb16.text)":
                labObj.vy = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.vy0 = labObj.vy;
                    PreparObjDatasForRun();
                }
                else if (Lab3D.iPlayStation == 2)
                {
                    labObj.vy_pause = labObj.vy;
                }
                break;
            case "WriteBLToObjlabObj.vz=Float(tb17.text)":
                labObj.vz = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.vz0 = labObj.vz;
                    PreparObjDatasForRun();
                }
                else if (Lab3D.iPlayStation == 2)
                {
                    labObj.vz_pause = labObj.vz;
                }
                break;
            //------------------------//
            case "WriteBLToObjlabObj.vR=Int(tb24.text)":
                // This case repeats the position conversion for velocity. vR is the speed, vFYJ is
                // the angle above the XZ plane, and vFWJ is the angle within it. The results are
                // written to vx, vy, vz.
                labObj.vR = float.Parse(LabProgram.strValue_tmp);

                dY = labObj.vR * System.Math.Sin(labObj.vFYJ * System.Math.PI / 180);
                if ((labObj.vFYJ == 90) || (labObj.vFYJ == -90) || (labObj.vFYJ == 270) || (labObj.vFYJ == -270))
                {
                    dHor = 0;
                }
                else
                {
                    dHor = labObj.vR * System.Math.Cos(labObj.vFYJ * System.Math.PI / 180);
                }
                if ((labObj.vFWJ == 90) || (labObj.vFWJ == -90) || (labObj.vFWJ == 270) || (labObj.vFWJ == -270))
                {
                    dX = 0;
                }
                else
                {
                    dX = dHor * System.Math.Cos(labObj.vFWJ * System.Math.PI / 180);
                }
                dZ = dHor * System.Math.Sin(labObj.vFWJ * System.Math.PI / 180);

                // The converted velocity replaces vx, vy, vz in every play state.
                labObj.vx = dX;
                labObj.vy = dY;
                labObj.vz = dZ;
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.vR0 = labObj.vR;
                    labObj.vx0 = dX;
                    labObj.vy0 = dY;
                    labObj.vz0 = dZ;
                    PreparObjDatasForRun();
                }
                else if (Lab3D.iPlayStation == 2)
                {
                    labObj.vx_pause = labObj.vx;
                    labObj.vy_pause = labObj.vy;
                    labObj.vz_pause = labObj.vz;
                }
                break;
            case "WriteBLToObjlabObj.vFYJ=Int(tb23.text)":
                // The speed vR and angle vFWJ are read as already stored. Only vFYJ changes here,
                // and only vFYJ0 among the polar "0" copies is updated.
                labObj.vFYJ = float.Parse(LabProgram.strValue_tmp);

                dY = labObj.vR * System.Math.Sin(labObj.vFYJ * System.Math.PI / 180);
                if ((labObj.vFYJ == 90) || (labObj.vFYJ == -90) || (labObj.vFYJ == 270) || (labObj.vFYJ == -270))
                {
                    dHor = 0;
                }
                else
                {
                    dHor = labObj.vR * System.Math.Cos(labObj.vFYJ * System.Math.PI / 180);
                }
                if ((labObj.vFWJ == 90) || (labObj.vFWJ == -90) || (labObj.vFWJ == 270) || (labObj.vFWJ == -270))
                {
                    dX = 0;
                }
                else
                {
                    dX = dHor * System.Math.Cos(labObj.vFWJ * System.Math.PI / 180);
                }
                dZ = dHor * System.Math.Sin(labObj.vFWJ * System.Math.PI / 180);

                labObj.vx = dX;
                labObj.vy = dY;
                labObj.vz = dZ;
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.vFYJ0 = labObj.vFYJ;
                    labObj.vx0 = dX;
                    labObj.vy0 = dY;
                    labObj.vz0 = dZ;
                    PreparObjDatasForRun();
                }
                else if (Lab3D.iPlayStation == 2)
                {
                    labObj.vx_pause = labObj.vx;
                    labObj.vy_pause = labObj.vy;
                    labObj.vz_pause = labObj.vz;
                }
                break;
            case "WriteBLToObjlabObj.vFWJ=Int(tb21.text)":
                // Same velocity conversion, with vFWJ as the value being changed. vR and vFYJ come
                // from labObj.
                labObj.vFWJ = float.Parse(LabProgram.strValue_tmp);

                dY = labObj.vR * System.Math.Sin(labObj.vFYJ * System.Math.PI / 180);
                if ((labObj.vFYJ == 90) || (labObj.vFYJ == -90) || (labObj.vFYJ == 270) || (labObj.vFYJ == -270))
                {
                    dHor = 0;
                }
                else
                {
                    dHor = labObj.vR * System.Math.Cos(labObj.vFYJ * System.Math.PI / 180);
                }
                if ((labObj.vFWJ == 90) || (labObj.vFWJ == -90) || (labObj.vFWJ == 270) || (labObj.vFWJ == -270))
                {
                    dX = 0;
                }
                else
                {
                    dX = dHor * System.Math.Cos(labObj.vFWJ * System.Math.PI / 180);
                }
                dZ = dHor * System.Math.Sin(labObj.vFWJ * System.Math.PI / 180);

                labObj.vx = dX;
                labObj.vy = dY;
                labObj.vz = dZ;
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.vFWJ0 = labObj.vFWJ;
                    labObj.vx0 = dX;
                    labObj.vy0 = dY;
                    labObj.vz0 = dZ;
                    PreparObjDatasForRun();
                }
                else if (Lab3D.iPlayStation == 2)
                {
                    labObj.vx_pause = labObj.vx;
                    labObj.vy_pause = labObj.vy;
                    labObj.vz_pause = labObj.vz;
                }
                break;
            // Unknown keys fall through here without touching labObj.
            default:
                break;
        }//switch

        //------------------------//
        if (Lab3D.iPlayStation == 0)
        {
            // This runs after every call in state 0, including keys that matched no case and
            // settings such as mass or material that never call PreparObjDatasForRun.
            NewtonCommon.iNeedPreComputeByApplyButton = 2;
        }
    }
}
