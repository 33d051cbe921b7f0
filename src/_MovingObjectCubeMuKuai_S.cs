/*
 * Sets up a lab object as a _MovingObject: Awake gives it a numbered name and a display name no
 * other lab object uses, then fills labObj with fixed material and mass values and with dimensions
 * taken from gmeBody's scale before calling InitNewtonObject. Start sets the material's rendering
 * mode from the colour's alpha and stores the product of the three dimensions.
 */
using System.Runtime.CompilerServices;
using UnityEngine;


public class _MovingObjectCubeMuKuai_S : _MovingObject 
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Awake()
    {
        base.Awake();
        // ObjNameNO is read and then incremented, so a counter of 5 gives this object suffix 5 and
        // leaves 6 for the next one.
        gameObject.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34354) + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        // The display suffix starts at the number used in the GameObject name and goes up by one
        // whenever another entry in labObjs already shows that name. The scan restarts after each
        // bump, so the loop ends only once no other object matches.
        int nameOffset = 0;
        bool isDuplicate;
        do
        {
            labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34406) + (Lab3D.ObjNameNO - 1 + nameOffset);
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

        labObj.prefabName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34414);
        labObj.parentName = string.Empty;
        labObj.iNewtonType = 120;
        labObj.strAlbedo = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32304);
        labObj.strHeightMap = string.Empty;
        labObj.strNormalMap = string.Empty;
        labObj.colObject = new Color(1, 0.84705883f, 0.84705883f);
        labObj.colTrack = new Color(labObj.colObject.r, labObj.colObject.g, labObj.colObject.b, labObj.colObject.a);
        labObj.type = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34548);
        labObj.fMetallic = 0.6f;
        labObj.fSmoothness = 0.53f;
        labObj.colEmission = new Color(0, 0, 0);
        labObj.fEmissionLevel = 0;
        labObj.fHeightMapLevel = 0;
        labObj.dTXXS0 = 0.5;

        labObj.dMass0 = 1;
        // The scale's x, y and z become length, height and width.
        labObj.dLength0 = gmeBody.transform.localScale.x * NewtonCommon.dScale;
        labObj.dHeight0 = gmeBody.transform.localScale.y * NewtonCommon.dScale;
        labObj.dWidth0 = gmeBody.transform.localScale.z * NewtonCommon.dScale;
        labObj.dR0 = 0;

        // This runs after every labObj field above has been assigned.
        labObj.InitNewtonObject(gameObject);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Start()
    {
        base.Start();
        // Any alpha other than exactly 1 selects transparent rendering. The colour set in Awake
        // has alpha 1.
        if (labObj.colObject.a != 1f)
        {
            Lab3D.SetMaterialRenderingMode(gmeBody.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Transparent);
        }
        else
        {
            Lab3D.SetMaterialRenderingMode(gmeBody.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Opaque);
        }
        // With a dScale of 1, a scale of (2, 1, 0.5) gives 2 × 1 × 0.5 = 1.
        labObj.dTiJi = labObj.dLength0 * labObj.dHeight0 * labObj.dWidth0;
    }
}
