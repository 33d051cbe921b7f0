/*
 * Handles the collision that ends PaperTape's fall. Only contact with the object whose name is
 * also used in Start to find Text01 counts. Such a hit always turns off PaperTape's gravity and
 * parks HandObj under PaperTape. The remaining steps run only when OnOffIsOpen is set. These stop
 * and turn the tape, can jitter points when IsWrong, show the gap between the first two points,
 * place the camera, run BuZhouEr once, and reposition the tape, rule and stand objects.
 */
using UnityEngine;
using JLSGUbWRWlHBPFk832;
using UnityEngine.UI;

public class TriggerCtrl : MonoBehaviour
{
  public Text Text01;

  public Transform MainCamera;

  // Use this for initialization
  void Start()
  {
    // Text01 sits under the object whose name OnCollisionEnter checks, so the label belongs to the
    // object that was hit.
    Text01 = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x0003B912)).transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x0003BBCC)).GetComponent<Text>();
    MainCamera = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x0002E66C)).transform;
  }

  public void OnCollisionEnter(Collision collider)
  {  //监听碰撞事件 
    // Collisions with any other object are ignored.
    if (collider.gameObject.name != JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x0003B912))
    {
      return;
    }
    Instance022.instance._phy_zenvano_022.PaperTape.GetComponent<Rigidbody>().useGravity = false;
    Instance022.instance._phy_zenvano_022.HandObj.SetActive(false);
    // SetParent keeps world position, so this offset is applied in HandObj's previous parent's
    // space before the move.
    Instance022.instance._phy_zenvano_022.HandObj.transform.localPosition = new Vector3(10f, 10f, 10f);
    Instance022.instance._phy_zenvano_022.HandObj.transform.SetParent(Instance022.instance._phy_zenvano_022.PaperTape.transform);

    // With OnOffIsOpen false, only the gravity and HandObj changes above happen.
    if (Instance022.instance._phy_zenvano_022.OnOffIsOpen)
    {
      Instance022.instance._phy_zenvano_022.PaperTape.GetComponent<Rigidbody>().velocity = Vector3.zero;
      Instance022.instance._phy_zenvano_022.PaperTape.transform.localEulerAngles = new Vector3(0, 180, 180);
      Instance022.instance._phy_zenvano_022.PaperTape_zw.SetActive(false);
      if (Instance022.instance._phy_zenvano_022.IsWrong)
      {
        //for all right point set a small random number  
        for (int i = 0; i < Instance022.instance._phy_zenvano_022.PointList.Count; i++)
        {
          // Only points with local x at or above -0.19 move, each by its own random 0 to 0.02
          // toward +x.
          if (Instance022.instance._phy_zenvano_022.PointList[i].transform.localPosition.x >= -0.19f)
          {
            Instance022.instance._phy_zenvano_022.PointList[i].transform.localPosition += new Vector3(Random.Range(0, 0.02f), 0, 0);
          }
        }
      }
    }

    if (!Instance022.instance._phy_zenvano_022.OnOffIsOpen)
    {
      return;
    }
    Text01.gameObject.SetActive(true);
    if (CameraMain_S.IsChange)
    {
      // IsChange selects between two placements: scale 0.001 with a flipped rotation, or scale
      // 0.00005 laid flat at 270 degrees.
      Text01.transform.parent.localScale = new Vector3(0.001f, 0.001f, 0.81f);
      Text01.transform.parent.localEulerAngles = new Vector3(0, 180, 180);
      Text01.transform.parent.localPosition = new Vector3(-0.214989f, -0.04f, -0.001634642f);
    }
    else
    {
      Text01.transform.parent.localScale = new Vector3(0.00005f, 0.00005f, 0.81f);   
      Text01.transform.parent.localEulerAngles = new Vector3(270f, 0, 0);
      Text01.transform.parent.localPosition = new Vector3(-0.214989f, -0.0001137976f, -0.001634642f); //文本z值   
    }
    // Shows the local-x gap between the first two points × 1000, so PointList needs at least two
    // entries. A gap of 0.0125 gives 12.5.
    Text01.text = ((Instance022.instance._phy_zenvano_022.PointList[1].transform.localPosition.x - Instance022.instance._phy_zenvano_022.PointList[0].transform.localPosition.x) * 1000f).ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x00003FF4)) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x0003BBEE);

    if (!CameraMain_S.IsChange)
    {
      //相机归位,视角归零 
      Vector3 localPosition = Instance022.instance._phy_zenvano_022.PointList[0].transform.localPosition;
      // The point's local x is used directly as the camera's world x, at height 0.14.
      MainCamera.transform.position = new Vector3(localPosition.x, 0.14f, 0f);
      Lab3D.labScene.lookAtPositionNow1 = Instance022.instance._phy_zenvano_022.PointList[0].transform.localPosition + new Vector3(0, -0.1f, 0.01f);
    }

    // BuZhouTwo makes BuZhouEr run only on the first qualifying collision.
    if (!Instance022.instance.BuZhouTwo)
    {
      phy_zenvano_022.BuZhouEr(); 
      Instance022.instance.BuZhouTwo = true;
    }

    Instance022.instance._phy_zenvano_022.PaperTape.transform.position = new Vector3(0f, 0f, 0f);
    Instance022.instance._phy_zenvano_022.RefreshPointMinAndMax(1f);
    // The rule object takes point 0's world x after PaperTape has been moved to the origin above.
    Instance022.instance._phy_zenvano_022.RuleObj.transform.position = new Vector3(Instance022.instance._phy_zenvano_022.PointList[0].transform.position.x, -0.002f, -0.0085f);
    Instance022.instance._phy_zenvano_022.TieJiaTai.SetActive(false); 
    Instance022.instance._phy_zenvano_022.CP002.transform.parent.gameObject.SetActive(false);
  }
}
