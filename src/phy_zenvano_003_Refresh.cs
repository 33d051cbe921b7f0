/*
 * Handles the distance input field. The s argument is unused; the text is read from the InputField
 * on this object. A nonzero number asks phy_zenvano_003_PanelCurveObject_S to refresh its curve;
 * anything else calls phy_zenvano_003.TiShiZhengQueJuLi.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class phy_zenvano_003_Refresh : MonoBehaviour {
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public phy_zenvano_003_Refresh () { mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.AJIMOCozol95Q(); }
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private void Start() {
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private void Update() {
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void OnRefresh(string s) {
    float v = 0;
    // TryParse leaves v at 0 on failure, so empty or non-numeric text takes the same branch as a
    // typed zero.
    Single.TryParse(base.transform.GetComponent<InputField>().text, out v);
    if (v != 0) {
      phy_zenvano_003_PanelCurveObject_S.instance.OnButtonRefreshClick ();
    } else {
      phy_zenvano_003.TiShiZhengQueJuLi();
    }
  }
}
