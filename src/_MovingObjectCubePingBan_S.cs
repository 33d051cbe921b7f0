/*
 * Configures a _MovingObject as a white lab object: Awake names it from the shared Lab3D.ObjNameNO
 * counter, chooses a display name unique among Lab3D.labObjs, sets its material, switches off Y
 * translation and all three rotations, derives its dimensions from gmeBody's scale, and then calls
 * InitNewtonObject. Start, which runs after base.Start, picks opaque or transparent rendering and
 * computes dTiJi.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class _MovingObjectCubePingBan_S : _MovingObject
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Awake()
    {
        base.Awake();
        // The counter is used and then incremented, so a value of 7 names this object with 7 and
        // leaves 8 for the next object.
        gameObject.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34596) + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        labObj.iNewtonType = 110;

        // Each clash with another object's showName raises the suffix by one and rescans labObjs
        // from the start. The object's own entry is skipped, so it never conflicts with itself.
        int nameOffset = 0;
        bool isDuplicate;
        do
        {
            labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34650) + (Lab3D.ObjNameNO - 1 + nameOffset);
            isDuplicate = false;
            for (int index = 0; index < Lab3D.labObjs.Count; index++)
            {
                if (Lab3D.labObjs[index] != labObj && labObj.showName == Lab3D.labObjs[index].showName)
                {
                    nameOffset++;
                    isDuplicate = true;
                    break;
                }
            }
        } while (isDuplicate);

        labObj.prefabName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34658);
        labObj.parentName = string.Empty;
        labObj.strAlbedo = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32284);
        labObj.strHeightMap = string.Empty;
        labObj.strNormalMap = string.Empty;

        labObj.colObject = new Color(1, 1, 1);
        // The three-argument Color constructor sets alpha to 1, and colTrack copies all four
        // components.
        labObj.colTrack = new Color(labObj.colObject.r, labObj.colObject.g, labObj.colObject.b, labObj.colObject.a);
        labObj.type = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34794);
        labObj.fMetallic = 0.6f;
        labObj.fSmoothness = 0.53f;

        labObj.colEmission = new Color(0, 0, 0);
        labObj.fEmissionLevel = 0;

        labObj.fHeightMapLevel = 0;
        // These flags are cleared before InitNewtonObject runs.
        labObj.isEnableTranslation_Y = false;
        labObj.isEnableRotate_X = false;
        labObj.isEnableRotate_Y = false;
        labObj.isEnableRotate_Z = false;
        labObj.dTXXS0 = 0.5;

        labObj.dMass0 = 1;
        // Each dimension is the local scale multiplied by NewtonCommon.dScale.
        labObj.dLength0 = gmeBody.transform.localScale.x * NewtonCommon.dScale;
        labObj.dHeight0 = gmeBody.transform.localScale.y * NewtonCommon.dScale;
        labObj.dWidth0 = gmeBody.transform.localScale.z * NewtonCommon.dScale;
        labObj.dR0 = 0;

        labObj.InitNewtonObject(gameObject);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Start()
    {
        base.Start();
        // Transparent mode applies only when colObject's alpha has moved away from 1 by the time
        // Start runs.
        if (labObj.colObject.a != 1f)
        {
            Lab3D.SetMaterialRenderingMode(gmeBody.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Transparent);
        }
        else
        {
            Lab3D.SetMaterialRenderingMode(gmeBody.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Opaque);
        }
        // The product of length, height and width, for example 2 × 0.1 × 1 = 0.2.
        labObj.dTiJi = labObj.dLength0 * labObj.dHeight0 * labObj.dWidth0;
    }
}
