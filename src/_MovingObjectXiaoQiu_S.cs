/*
 * Sets up a ball-shaped lab object. Awake names the GameObject with the next shared counter value,
 * picks a display name that no other lab object in Lab3D.labObjs uses, and fills in physical,
 * material and track-colour properties before calling InitNewtonObject. Start then derives the
 * sphere volume from the radius set in Awake and chooses transparent or opaque rendering from the
 * colour's alpha.
 */
using UnityEngine;

public class _MovingObjectXiaoQiu_S : _MovingObject
{
    public override void Awake()
    {
        base.Awake();

        // ObjNameNO is post-incremented. The same restart-on-clash loop below keeps showName
        // unique.
        gameObject.name = "ShapeWY" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        int iSuffix = 0;
        // ObjNameNO - 1 is the number just used in the GameObject name, so with no clash the
        // display name carries the same number.
        labObj.showName = "小球" + (Lab3D.ObjNameNO - 1 + iSuffix);
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            var a_labObj = Lab3D.labObjs[i];
            if (a_labObj != labObj)
            {
                if (labObj.showName == a_labObj.showName)
                {
                    iSuffix++;
                    labObj.showName = "小球" + (Lab3D.ObjNameNO - 1 + iSuffix);
                    // The loop increment brings i back to 0, so a bumped suffix is checked against
                    // every object again, including ones already passed.
                    i = -1;
                }
            }
        }

        labObj.parentName = "";

        labObj.prefabName = "_LabObjPrefab_RED1";

        labObj.type = "小球";
        labObj.iNewtonType = 100;
        labObj.dMass0 = 1;
        labObj.dR0 = 0.25 * NewtonCommon.dScale; //半径
        labObj.colObject = new Color(0.20078431f, 0.6917647f, 0.20078431f);
        labObj.fMetallic = 0.6f;
        labObj.fSmoothness = 0.53f;
        labObj.strAlbedo = "Albedo Color"; //Albedo贴图，是纯位图！不是向量图！！！
        labObj.strNormalMap = "";//不能是纯色贴图
        labObj.strHeightMap = "";
        labObj.fHeightMapLevel = 0;
        labObj.colEmission = new Color(0, 0, 0);
        labObj.fEmissionLevel = 0;

        // The track colour copies each channel of the object colour, so it keeps the same alpha.
        labObj.colTrack = new Color(labObj.colObject.r, labObj.colObject.g, labObj.colObject.b, labObj.colObject.a);

        //[必备] 创建十六面体环境
        labObj.InitNewtonObject(this.gameObject);
    }

    public override void Start()
	{
		base.Start();

        // Uses dR0 set in Awake, not a radius rescaled afterwards.
        labObj.dTiJi = 4.0 / 3.0 * System.Math.PI * System.Math.Pow(labObj.dR0, 3);

        // Any alpha below 1 switches the material to transparent rendering so the colour shows
        // through.
        if (labObj.colObject.a != 1f)
        {
            Lab3D.SetMaterialRenderingMode(gmeBody.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Transparent);
        }
        else
        {
            Lab3D.SetMaterialRenderingMode(gmeBody.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Opaque);
        }
    }
}
