/*
 * Marks one measurement point: on start it shows PointIndex, finds its labels and hides the rule
 * circle if none was assigned. On each mouse or trigger release it snaps the rule circle to this
 * point, but only if the circle is on the IgnoreRaycast layer and its x lies within Min and Max.
 * RefreshTextPos shows the point's distance from the zero point.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointIndexCtrl021 : MonoBehaviour {

    public float PointIndex;
    public Text PointText;
    public Text TextPos;
    public Text Index;
    public float Min = 0;
    public float Max = 0;

    public GameObject RuleObj;
    public bool IsCanRelease = false;

	// Use this for initialization
	void Start () {
        PointText = transform.Find("PointText").GetComponent<Text>();

        PointText.text = PointIndex.ToString();

        // The point named PointZero skips the TextPos and Index lookups, so TextPos stays null
        // there, which the null check below allows for.
        if (name != "PointZero")
        {
            TextPos = transform.Find("TextPos").GetComponent<Text>();
            Index = transform.Find("Index").GetComponent<Text>();
        }

        if (Instance021.instance._phy_zenvano_021.ShowText == false && TextPos != null)
        {
            TextPos.gameObject.SetActive(false);
        }

        if (RuleObj == null)
        {
            RuleObj = GameObject.Find("UI RuleCircle");

            RuleObj.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame)
        {
            // Both bounds are inclusive: with Min 2 and Max 4, a circle at x = 4 snaps, one at x =
            // 4.1 stays.
            if (RuleObj.layer == LayerMask.NameToLayer("IgnoreRaycast"))
            {
                Vector3 RuleMinV3 = RuleObj.transform.position;
                if (RuleMinV3.x >= Min)
                {
                    Vector3 RuleV3 = RuleObj.transform.position;
                    if (RuleV3.x <= Max)
                    {
                        RuleObj.layer = LayerMask.NameToLayer("Default");

                        Lab3D.UpdatePlayerAndPlayerControl();

                        RuleObj.transform.position = new Vector3(transform.position.x, RuleObj.transform.position.y, RuleObj.transform.position.z);
                    }
                }
            }
        }
	}

    public void RefreshTextPos()
    {
        // Index 0 returns before touching TextPos.
        if (PointIndex == 0)
            return;

        // Offset from the zero point, divided by 5, times 100: a point at x 7.5 with zero at x 5
        // shows "x = 50.00cm".
        TextPos.text = "x = " + ((transform.position.x / 5f - Instance021.instance._phy_zenvano_021.PointZeroPos.position.x / 5f) * 100).ToString("F2") + "cm";
    }
}
