/*
 * Snaps two shared objects onto this object when they are released near it, and frees them again.
 * Start reads this instance's numeric index from a UI Text. It also caches the two objects, their
 * rotating children and their TCControler components. Each frame, a right-button-down state frees
 * any object on the "human_original_object" layer whose shared record holds this index. The first
 * left-button-down frame after that tests both objects against a position window and attaches
 * those inside it, storing this index in RecordJXZOne or RecordJXZTwo on Instance037's shared
 * data. Attached objects are re-snapped every frame until they reach layer 8.
 */
using UnityEngine;
using UnityEngine.UI;
using zSpace.Core;

public class JieXianZhuColliderCtrl : MonoBehaviour
{
    /// <summary>
    /// Parsed from a Text in Start. It is written into the shared records on attach and compared
    /// with them on release; a record of 0 counts as holding nothing.
    /// </summary>
    public float JieXianZhuIndex;
    public Transform OneObjCP000, TwoObjCP000;

    /// <summary>
    /// Their localPosition is overwritten with the object's local position whenever the object is
    /// snapped here.
    /// </summary>
    private TCControler OneObjCP000TC, TwoObjCP000TC;
    /// <summary>
    /// For each object, these are the grandchildren at indexes 0 and 2 under its first child,
    /// rotated by CP000OneCtrl or CP000TwoCtrl.
    /// </summary>
    GameObject CP000OneD, CP000OneC, CP000TwoD, CP000TwoC;

    /// <summary>
    /// IsOpen flags choose the rotation those methods apply. IsFollowCP flags keep an object
    /// snapped every frame and block re-attaching it in the left-down test.
    /// </summary>
    bool IsOpenOne, IsOpenTwo, IsFollowCPOne, IsFollowCPTwo;

    /// <summary>
    /// Set on each right-down frame and cleared on the first left-down frame after it, so the
    /// attach test runs once per left-down sequence, not every frame.
    /// </summary>
    bool booIsFirstFrameUp;

    // Use this for initialization
    void Start()
    {
        // Throws if the text is not a float in the current culture's number format.
        this.JieXianZhuIndex = float.Parse(this.transform.parent.transform.Find("/Text").GetComponent<Text>().text);

        // Object One comes from the CP2child0 path and object Two from CP1child0.
        this.OneObjCP000 = GameObject.Find(Lab3DStatic.CP2child0).transform.GetChild(0);
        this.TwoObjCP000 = GameObject.Find(Lab3DStatic.CP1child0).transform.GetChild(0);

        this.CP000OneD = OneObjCP000.GetChild(0).GetChild(0).gameObject;
        this.CP000OneC = OneObjCP000.GetChild(0).GetChild(2).gameObject;

        this.CP000TwoD = TwoObjCP000.GetChild(0).GetChild(0).gameObject;
        this.CP000TwoC = TwoObjCP000.GetChild(0).GetChild(2).gameObject;

        this.OneObjCP000TC = this.OneObjCP000.transform.GetComponent<TCControler>();
        this.TwoObjCP000TC = this.TwoObjCP000.transform.GetComponent<TCControler>();
    }

    // Update is called once per frame
    void Update()
    {
        // Release path: reopen each object on the human_original_object layer if this instance is
        // the one recorded as holding it.
        if (Lab3D.mouseState == (char)MouseState.RightDown)
        {
            if (this.OneObjCP000.gameObject.layer == LayerMask.NameToLayer("human_original_object"))
            {
                if (Instance037.instance._phy_zenvano_037.RecordJXZOne == JieXianZhuIndex)
                {
                    // Resetting the record to 0 marks the object free, so the next attach closes
                    // it again.
                    Instance037.instance._phy_zenvano_037.RecordJXZOne = 0;

                    this.IsOpenOne = true;
                    this.CP000OneCtrl();
                }

                // Until Instance037 reports started, CheckIsStart runs and the three CT objects
                // are detached to the scene root, keeping their world positions.
                if (!Instance037.instance.IsStart)
                {
                    Instance037.instance.CheckIsStart();
                    Instance037.instance._phy_zenvano_037.CT_Left.transform.SetParent(null);
                    Instance037.instance._phy_zenvano_037.CT_Right.transform.SetParent(null);
                    Instance037.instance._phy_zenvano_037.CT_Mid.transform.SetParent(null);
                }
            }

            if (this.TwoObjCP000.gameObject.layer == LayerMask.NameToLayer("human_original_object"))
            {
                if (Instance037.instance._phy_zenvano_037.RecordJXZTwo == JieXianZhuIndex)
                {
                    Instance037.instance._phy_zenvano_037.RecordJXZTwo = 0;

                    this.IsOpenTwo = true;
                    this.CP000TwoCtrl();
                }

                if (!Instance037.instance.IsStart)
                {
                    Instance037.instance.CheckIsStart();
                    Instance037.instance._phy_zenvano_037.CT_Left.transform.SetParent(null);
                    Instance037.instance._phy_zenvano_037.CT_Right.transform.SetParent(null);
                    Instance037.instance._phy_zenvano_037.CT_Mid.transform.SetParent(null);
                }
            }

            this.booIsFirstFrameUp = true;
        }
        else if (Lab3D.mouseState == (char)MouseState.LeftDown)
        {
            if (this.booIsFirstFrameUp)
            {
                this.booIsFirstFrameUp = false;
                // Both objects go to layer 0 before the window test, so the layer-8 checks below
                // are false this frame.
                this.OneObjCP000.gameObject.layer = 0;
                this.TwoObjCP000.gameObject.layer = 0;

                Vector3 JudgePostion = this.OneObjCP000.transform.position;
                Vector3 jiexian = this.transform.position;
                // Attach window: world y from 0.7 to 1, and z within 0.065 of this transform; x is
                // not checked. For example, with this object at z 2.0, z values from 1.935 to
                // 2.065 pass.
                if (JudgePostion.y >= 0.7f && JudgePostion.y <= 1f && !this.IsFollowCPOne
                    && JudgePostion.z >= jiexian.z - 0.065f && JudgePostion.z <= jiexian.z + 0.065f)
                {
                    // Snaps the object 0.01 in x and 0.006 in y from this transform.
                    this.OneObjCP000.transform.position = this.transform.position + new Vector3(0.01f, 0.006f, 0f);
                    if (CameraMain_S.IsChange)
                    {
                        this.OneObjCP000TC.localPosition = this.OneObjCP000.transform.localPosition;
                    }

                    // The object is closed only when no instance holds it. If another index is
                    // still recorded, the rotation stays as it is while the record is overwritten
                    // below.
                    if (Instance037.instance._phy_zenvano_037.RecordJXZOne == 0)
                    {
                        this.IsOpenOne = false;
                        this.CP000OneCtrl();
                    }

                    Instance037.instance._phy_zenvano_037.RecordJXZOne = JieXianZhuIndex;
                    // DircetionI keeps its x and y and moves in z to the midpoint of both objects.
                    // For example, z values of 1.9 and 2.1 give 2.0.
                    Instance037.instance._phy_zenvano_037.DircetionI.transform.position = new Vector3(Instance037.instance._phy_zenvano_037.DircetionI.transform.position.x,
                       Instance037.instance._phy_zenvano_037.DircetionI.transform.position.y,
                       (OneObjCP000.transform.position.z + TwoObjCP000.transform.position.z) / 2);
                    this.IsFollowCPOne = true;
                }

                Vector3 JudgePostionTwo = this.TwoObjCP000.transform.position;
                Vector3 jiexian2 = this.transform.position;
                if (JudgePostionTwo.y >= 0.7f && JudgePostionTwo.y <= 1f && !this.IsFollowCPTwo
                    && JudgePostionTwo.z >= jiexian2.z - 0.065f && JudgePostionTwo.z <= jiexian2.z + 0.065f)
                {
                    this.TwoObjCP000.transform.position = this.transform.position + new Vector3(0.01f, 0.006f, 0f);
                    if (CameraMain_S.IsChange)
                    {
                        this.TwoObjCP000TC.localPosition = this.TwoObjCP000.transform.localPosition;
                    }

                    if (Instance037.instance._phy_zenvano_037.RecordJXZTwo == 0)
                    {
                        this.IsOpenTwo = false;
                        this.CP000TwoCtrl();
                    }

                    Instance037.instance._phy_zenvano_037.RecordJXZTwo = JieXianZhuIndex;
                    Instance037.instance._phy_zenvano_037.DircetionI.transform.position = new Vector3(Instance037.instance._phy_zenvano_037.DircetionI.transform.position.x,
                       Instance037.instance._phy_zenvano_037.DircetionI.transform.position.y,
                       (OneObjCP000.transform.position.z + TwoObjCP000.transform.position.z) / 2);
                    this.IsFollowCPTwo = true;
                }
            }
        }

        // Layer 8 on an object ends following, whatever else this instance's state is.
        if (this.OneObjCP000.gameObject.layer == 8)
        {
            this.IsFollowCPOne = false;
        }
        if (this.TwoObjCP000.gameObject.layer == 8)
        {
            this.IsFollowCPTwo = false;
        }

        // Following objects are re-snapped every frame, and TCControler is synced every time here,
        // whereas the attach step syncs it only when CameraMain_S.IsChange is set.
        if (this.OneObjCP000.gameObject.layer != 8 && this.IsFollowCPOne)
        {
            this.OneObjCP000.transform.position = this.transform.position + new Vector3(0.01f, 0.006f, 0f);
            this.OneObjCP000TC.localPosition = this.OneObjCP000.transform.localPosition;
        }
        if (this.TwoObjCP000.gameObject.layer != 8 && this.IsFollowCPTwo)
        {
            this.TwoObjCP000.transform.position = this.transform.position + new Vector3(0.01f, 0.006f, 0f);
            this.TwoObjCP000TC.localPosition = this.TwoObjCP000.transform.localPosition;
        }
    }

    /// <summary>
    /// The open state zeroes both children's local rotation. The closed state turns D to 348 and C
    /// to 12 degrees about y, which is 12 degrees each way in opposite directions.
    /// </summary>
    public void CP000OneCtrl()
    {
        if (this.IsOpenOne)
        {
            this.CP000OneD.transform.localEulerAngles = Vector3.zero;
            this.CP000OneC.transform.localEulerAngles = Vector3.zero;
        }
        else
        {
            this.CP000OneD.transform.localEulerAngles = new Vector3(0, 348, 0);
            this.CP000OneC.transform.localEulerAngles = new Vector3(0, 12, 0);
        }
    }
    /// <summary>
    /// Same as CP000OneCtrl, applied to the second object's children and driven by IsOpenTwo.
    /// </summary>
    public void CP000TwoCtrl()
    {
        if (this.IsOpenTwo)
        {
            this.CP000TwoD.transform.localEulerAngles = Vector3.zero;
            this.CP000TwoC.transform.localEulerAngles = Vector3.zero;
        }
        else
        {
            this.CP000TwoD.transform.localEulerAngles = new Vector3(0, 348, 0);
            this.CP000TwoC.transform.localEulerAngles = new Vector3(0, 12, 0);
        }
    }
}
