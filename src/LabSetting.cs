/*
 * Holds scene settings as public fields: a surrounding string, a color, two light levels, shadow
 * and reflection flags, an antialiasing level, and glass color, metallic and smoothness values.
 * Copy takes all ten from another instance.
 */
using UnityEngine;

public class LabSetting
{

  public string strSurrounding;

  public Color colGB;

  public float fHJLight;
  public float fSYLight;
  public bool isShadow;
  public bool isRefect;
  public int iAntiAliasing;

  public Color colGlass;
  public float fMetallicGlass;
  public float fSmoothnessGlass;

  public void Copy(LabSetting from)
  {
    strSurrounding = from.strSurrounding;
    colGB = from.colGB;
    fHJLight = from.fHJLight;
    fSYLight = from.fSYLight;
    isShadow = from.isShadow;
    isRefect = from.isRefect;
    iAntiAliasing = from.iAntiAliasing;

    colGlass = from.colGlass;
    fMetallicGlass = from.fMetallicGlass;
    fSmoothnessGlass = from.fSmoothnessGlass;
  }
  //载入设置
  public void LoadSetting()
  {
  }
  //存储设置
  public void SaveSetting()
  {
  }

}
