/*
 * Shows the tip plane of a scale named KeDu10, KeDu20 or KeDu50. While IsChange holds, the plane
 * is chosen from the transform named by ShowLine.NormalTr; otherwise it follows the mouse entering
 * and leaving this object. The planes are looked up by global name, so every instance controls the
 * same three planes.
 */
using UnityEngine;

public class JingDuTipCtrl:MonoBehaviour
{
    GameObject JingDuTip10;
    GameObject JingDuTip20;
    GameObject JingDuTip50;
    void Start()
    {
        JingDuTip10=GameObject.Find("KeDu10").transform.Find("Plane").gameObject;
        JingDuTip20=GameObject.Find("KeDu20").transform.Find("Plane").gameObject;
        JingDuTip50=GameObject.Find("KeDu50").transform.Find("Plane").gameObject;
    }

    void Update()
    {
        // Only the plane matching NormalTr is turned on; the others are left as they are until
        // NormalTr becomes null, which hides all three.
        if (CameraMain_S.IsChange)
        {
            if (ShowLine.NormalTr!=null)
            {
                if (ShowLine.NormalTr.name=="KeDu10")
                {
                    JingDuTip10.SetActive(true);
                }
                else if (ShowLine.NormalTr.name=="KeDu20")
                {
                    JingDuTip20.SetActive(true);
                }
                else if (ShowLine.NormalTr.name=="KeDu50")
                {
                    JingDuTip50.SetActive(true);
                }
            }
            else
            {
                JingDuTip10.SetActive(false);
                JingDuTip20.SetActive(false);
                JingDuTip50.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Unity calls these mouse handlers for this object's collider, and the object's own name
    /// selects the plane; any other name does nothing.
    /// </summary>
    public void OnMouseEnter()
    {
        if (gameObject.name=="KeDu50")
        {
            JingDuTip50.SetActive(true);
        }
        else if (gameObject.name=="KeDu10")
        {
            JingDuTip10.SetActive(true);
        }
        else if (gameObject.name=="KeDu20")
        {
            JingDuTip20.SetActive(true);
        }
    }

    public void OnMouseExit()
    {
        if (gameObject.name=="KeDu10")
        {
            JingDuTip10.SetActive(false);
        }
        else if (gameObject.name=="KeDu50")
        {
            JingDuTip50.SetActive(false);
        }
        else if (gameObject.name=="KeDu20")
        {
            JingDuTip20.SetActive(false);
        }
    }
}
