/*
 * Handles the time input field, reading its own InputField text rather than s. A nonzero value
 * enables the phy_zenvano_003_Refresh components on ten rows and triggers a curve refresh. Zero or
 * unparsable text calls phy_zenvano_003.TiShiZhengQueShiJian and disables those ten components.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class phy_zenvano_003_RefreshTime : MonoBehaviour {
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public phy_zenvano_003_RefreshTime () { mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.AJIMOCozol95Q(); }
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private void Start() {
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private void Update() {
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void OnRefreshTime(string s) {
    float v = 0;
    // A failed parse keeps v at 0, so bad text is treated like zero.
    Single.TryParse(base.transform.GetComponent<InputField>().text, out v);
    if (v != 0) {
      // Assumes child 1 of the great-grandparent has at least ten rows, each with a
      // phy_zenvano_003_Refresh on its first child; fewer children throws.
      for (int j = 0; j < 10; j++) {
        base.transform.parent.parent.parent.GetChild (1).GetChild (j).GetChild (0).GetComponent<phy_zenvano_003_Refresh>().enabled = true;
      }
      // The rows are enabled before the refresh is requested.
      phy_zenvano_003_PanelCurveObject_S.instance.OnButtonRefreshClick ();
    } else {
      phy_zenvano_003.TiShiZhengQueShiJian();
      // Disabled here and re-enabled in the other branch, so the rows' enabled state follows the
      // outcome of the last time entry.
      for (int i = 0; i < 10; i++) {
        base.transform.parent.parent.parent.GetChild (1).GetChild (i).GetChild (0).GetComponent<phy_zenvano_003_Refresh>().enabled = false;
      }
    }
  }
}
