/*
 * Models liquid in a container from lookup tables. Load fills the height/volume table, and
 * CreatInitMesh builds initMesh from the wall profile. DrawLiquid converts liquidV into a surface
 * height, plus a width and angle when tilted, by linear interpolation. It then passes these with
 * initMesh and outMesh to LabMesh.CreatCutMesh. CreatInitMesh and the tables must be set before
 * DrawLiquid runs.
 */
using System.IO;
using UnityEngine;

public class LabRongQi
{
  /// <summary>
  /// 内壁序列
  /// </summary>
  public float[,] HRStep;

  /// <summary>
  /// 二列步数
  /// </summary>
  public int HRCount;

  /// <summary>
  /// 每步度数
  /// </summary>
  public float degStep;

  /// <summary>
  /// 初始mesh
  /// </summary>
  public Mesh initMesh;

  /// <summary>
  /// 高度变化序列
  /// </summary>
  public float[,] HVStep;

  /// <summary>
  /// 高度变化序列
  /// </summary>
  public int HVCount;

  /// <summary>
  /// 倾斜角变化序列
  /// </summary>
  public float[,] QDStep;

  /// <summary>
  /// 倾斜角变化序列
  /// </summary>
  public int QDCount;

  /// <summary>
  /// 倾斜角拐点
  /// </summary>
  public Vector2 qingDaoPoint;

  /// <summary>
  /// 液体体积
  /// </summary>
  public float liquidV;

  /// <summary>
  /// 液体颜色
  /// </summary>
  public Color liquidColor;

  #region 读写与初始化
  public void Save(System.IO.BinaryWriter bw) { }
  /// <summary>
  /// Data is a count followed by that many (height, volume) float pairs; rows must rise in volume
  /// for DrawLiquid's search.
  /// </summary>
  public void Load(System.IO.BinaryReader br)
  {
    HVCount = br.ReadInt32();
    HVStep = new float[HVCount, 2];
    for (int i = 0; i < HVCount; i++)
    {
      HVStep[i, 0] =br.ReadSingle();
      HVStep[i, 1] =br.ReadSingle();
    }
  }
  public void CreatInitMesh(bool isAroud, bool isTop, bool isBottom, float initMeshScale)
  {
    initMesh = LabMesh.CreatMeshShaoBei(HRCount, degStep, HRStep, isAroud, isTop, isBottom, initMeshScale);
  }
  #endregion

  //绘制液体
  public float DrawLiquid(float deg, Mesh outMesh, MeshRenderer innerMeshRender, bool isQingDao)
  {
    float height = 0;
    float width = 0;
    float k = 0;
    // A near-empty volume returns before the material or mesh is touched.
    if(liquidV < 0.001)
    {
      return 0;
    }
    else if(liquidV >= HVStep[HVCount - 1, 1])
    {
      height = HVStep[HVCount - 1, 0];
    }
    else if(!isQingDao)
    {
      //寻找高度
      for(int i = 0; i < HVCount - 1; i++)
      {
          if(liquidV >= HVStep[i, 1] && liquidV < HVStep[i + 1, 1])
          {
             // Example: rows (height 1, volume 10) and (2, 30) with liquidV 20 give 1 - 10/20 =
             // 0.5, so height = 1.5. A volume below the first row leaves height at 0.
             height = HVStep[i, 0] + (1 - (HVStep[i + 1, 1] - liquidV) / ((HVStep[i + 1, 1] - HVStep[i, 1]))) * (HVStep[i + 1, 0] - HVStep[i, 0]);
             break;
          }
      }
    }
    else
    {
      // QDStep columns are height, volume and width; width is interpolated with the same fraction
      // as height.
      if(liquidV > QDStep[QDCount - 1, 1])
      {
          height = QDStep[QDCount - 1, 0];
          width = QDStep[QDCount - 1, 2];
      }
      else
      {
          //寻找半径及倾角
          for(int i = 0; i < QDCount - 1; i++)
          {
              if(liquidV >= QDStep[i, 1] && liquidV < QDStep[i + 1, 1])
              {
                height = QDStep[i, 0] + (1 - (QDStep[i + 1, 1] - liquidV) / ((QDStep[i + 1, 1] - QDStep[i, 1]))) * (QDStep[i + 1, 0] - QDStep[i, 0]);
                width = QDStep[i, 2] + (1 - (QDStep[i + 1, 1] - liquidV) / ((QDStep[i + 1, 1] - QDStep[i, 1]))) * (QDStep[i + 1, 2] - QDStep[i, 2]);
                break;
              }
          }
      }
      // A surface point straight above qingDaoPoint gives acos(1) = 0, so k = 90. A point level
      // with it gives acos(0) = 90°, so k = 0.
      k = 90 - Mathf.Acos(Mathf.Abs(qingDaoPoint.y - height) / Vector2.Distance(qingDaoPoint, new Vector2(width, height))) * 180 / Mathf.PI;
    }

    innerMeshRender.material.color = liquidColor;
    // When not tilted, k and width stay 0, so only height changes the cut point.
    LabMesh.CreatCutMesh(1, -k, new Vector3(width, height, 0),  initMesh, outMesh);
    return k;
  }


}
