/*
 * Moves linked parts in step with the horizontal gap between gunluan and this object. Each frame,
 * the change in that gap since the previous frame lowers gouma, lahuan and every labCtrl cishiNums
 * entry by 0.7 times the change, and shifts paper along x by the full change. ChangeLineScal then
 * rescales the horizontal and vertical objects from the gunluan–tiehuan gap, compared with that
 * gap at Start. Start must run first because both baselines come from it.
 */
using UnityEngine;

public class phy_zenvano_003_SmallCar : MonoBehaviour {
  public GameObject gunluan;
  public GameObject gouma;

  public GameObject tiehuan;
  public GameObject paper;
  public GameObject lahuan;

  public GameObject horizontal;
  public GameObject vertical;

  public GameObject labCtrl;

  /// <summary>
  /// Starts as the gunluan-to-car x gap at Start; after that it holds the previous frame's gap, so
  /// Update applies only new change.
  /// </summary>
  public float distanceXG;

  private float distanceTG;
  
  private float distanceGG;

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public phy_zenvano_003_SmallCar () { mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.AJIMOCozol95Q(); }
  
  // Use this for initialization
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private void Start () {
    distanceXG = gunluan.transform.position.x - base.transform.position.x;

    // Baseline gunluan-to-tiehuan gap, used as the divisor in ChangeLineScal.
    distanceTG = gunluan.transform.position.x - tiehuan.transform.position.x;
  }
	
  // Update is called once per frame
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private void Update () {
    Vector3 gunluanPos = gunluan.transform.position;
    float distance = gunluanPos.x - base.transform.position.x;

    // Example: a gap of 2.0 last frame and 1.9 now gives a change of 0.1, so gouma drops 0.07 and
    // paper moves +0.1 along x.
    gouma.transform.position = new Vector3 (gouma.transform.position.x, gouma.transform.position.y - (distanceXG - distance) * 0.7f, gouma.transform.position.z);
    lahuan.transform.position = new Vector3 (lahuan.transform.position.x, lahuan.transform.position.y - (distanceXG - distance) * 0.7f, lahuan.transform.position.z);
    paper.transform.position = new Vector3 (paper.transform.position.x + (distanceXG - distance), paper.transform.position.y, paper.transform.position.z);

    for (int i = 0; i < labCtrl.GetComponent<phy_zenvano_003>().cishiNums.Count; i++) {
      labCtrl.GetComponent<phy_zenvano_003>().cishiNums[i].transform.position = new Vector3 (labCtrl.GetComponent<phy_zenvano_003>().cishiNums[i].transform.position.x, labCtrl.GetComponent<phy_zenvano_003>().cishiNums[i].transform.position.y - (distanceXG - distance) * 0.7f, labCtrl.GetComponent<phy_zenvano_003>().cishiNums[i].transform.position.z);
    }

    // Storing the gap here stops the same change being applied again next frame.
    distanceXG = distance;
    ChangeLineScal();
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  void ChangeLineScal () {
    Vector3 gunluanPos = gunluan.transform.position;
    float distance = gunluanPos.x - tiehuan.transform.position.x;
    // Lerp clamps the ratio to [0, 1], so coe stays within [0, 1.127].
    float coe = Mathf.Lerp (0.0f, 1.127f, distance / distanceTG);
    float coeVertical = 1.167f - coe;

    horizontal.transform.localScale = new Vector3 (coe, 1.0f, 1.0f);
    // Example: ratio 1 gives coe 1.127 and y scale 0.04 × 0.7 + 0.012 = 0.04; ratio 0.5 gives coe
    // 0.5635 and y scale about 0.434.
    vertical.transform.localScale = new Vector3 (1.0f, coeVertical * 0.7f + 0.012f, 1.0f);
  }
}
