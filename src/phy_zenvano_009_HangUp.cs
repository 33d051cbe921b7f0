/*
 * Attaches a body to this object's HingeJoint when a collider with one of two accepted names
 * enters the trigger, and keeps the related display objects in step each frame. OnTriggerEnter
 * fills hinge, hangTra and the static phy_zenvano_009_Move.anim, then sets isHange. Update reads
 * that state. While attached it shows the two image objects and eases gangChiCamera toward the
 * attached body. While not attached it hides them, and when Lab3D.mouseState is 0 it resets the
 * shared counter and the five gouma objects. phy_zenvano_009_Move reads instance every frame, so
 * this Start must run before that Update.
 */
using UnityEngine;

public class phy_zenvano_009_HangUp : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so the last component whose Start ran is the one other classes see.
    /// </summary>
    public static phy_zenvano_009_HangUp instance;
    public HingeJoint hinge;
    /// <summary>
    /// Set true only by OnTriggerEnter; nothing in this class clears it after Start.
    /// </summary>
    public bool isHange;
    /// <summary>
    /// Read by OnTriggerEnter as an extra gate; this class only sets it true.
    /// </summary>
    public bool canXiFu;

    /// <summary>
    /// Update reads its grandchild GetChild(1).GetChild(0), so the attached object needs at least
    /// two children and the second needs a child.
    /// </summary>
    public Transform hangTra;

    //杠尺
    public Transform gangchi;
    public Transform gangChiCamera;
    //杠尺数值
    public Transform gangChiImage;
    public Transform vrgangChiImage;
    public Transform dir;

    private void Start()
    {
        instance = this;
        canXiFu = true;
        isHange = false;
    }

    private void Update()
    {
        // At mouseState 0, dir drops to layer 0 every frame, so the layer-8 checks here and in
        // phy_zenvano_009_Move fail until dir is set back to 8 elsewhere.
        if (Lab3D.mouseState == 0)
        {
            dir.gameObject.layer = 0;
        }

        if (isHange)
        {
            gangChiImage.gameObject.SetActive(true);
            vrgangChiImage.gameObject.SetActive(true);

            // Only y follows, closing 5% of the gap per frame; x and z stay at -0.033 and -0.03.
            // For example, y = 0.40 with a target of 0.30 gives 0.395 after one frame.
            gangChiCamera.position = new Vector3(-33f / 1000f, Mathf.Lerp(gangChiCamera.position.y, hangTra.GetChild(1).GetChild(0).position.y, 0.05f), -30 / 1000f);

            // The images are hidden for the frame while dir is on layer 8, mouseState is 1 and the
            // animator's Blend is nonzero.
            if (dir.gameObject.layer == 8 && Lab3D.mouseState == 1 && phy_zenvano_009_Move.anim.GetFloat("Blend") != 0)
            {
                gangChiImage.gameObject.SetActive(false);
                vrgangChiImage.gameObject.SetActive(false);
            }
        }
        else
        {
            gangChiImage.gameObject.SetActive(false);
            vrgangChiImage.gameObject.SetActive(false);

            // This repeats every frame while nothing is attached and the mouse state is 0.
            if (Lab3D.mouseState == 0)
            {
                phy_zenvano_009_GouMa.hangGouMaNum = 0;

                phy_zenvano_009.instance.gouma1.GetComponent<phy_zenvano_009_GouMa>().ResetZhuangTai();
                phy_zenvano_009.instance.gouma2.GetComponent<phy_zenvano_009_GouMa>().ResetZhuangTai();
                phy_zenvano_009.instance.gouma3.GetComponent<phy_zenvano_009_GouMa>().ResetZhuangTai();
                phy_zenvano_009.instance.gouma4.GetComponent<phy_zenvano_009_GouMa>().ResetZhuangTai();
                phy_zenvano_009.instance.gouma5.GetComponent<phy_zenvano_009_GouMa>().ResetZhuangTai();
                phy_zenvano_009.instance.tanhuang10.GetComponent<phy_zenvano_009_TanHuang>().isBeHanged = false;
                phy_zenvano_009.instance.tanhuang15.GetComponent<phy_zenvano_009_TanHuang>().isBeHanged = false;
            }
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        // The nested if also requires that nothing is attached yet and that canXiFu is true.
        if (other.name == "固定挂点-2" || other.name == "固定挂点-6")
            if (!isHange && canXiFu)
            {
                // The entering object must carry Animator, Rigidbody and phy_zenvano_009_TanHuang
                // components, which the lines below use directly.
                phy_zenvano_009_Move.anim = other.GetComponent<Animator>();

                hinge.connectedBody = other.transform.GetComponent<Rigidbody>();

                // Both branches reset the same state and differ only in the anchor height, 0.1015
                // against 0.1005.
                if (other.name == "固定挂点-2")
                {
                    hinge.connectedAnchor = new Vector3(0, 0.1015f, 0);
                    phy_zenvano_009_GouMa.hangGouMaNum = 0;
                    phy_zenvano_009.instance.gouma1.GetComponent<phy_zenvano_009_GouMa>().ResetZhuangTai();
                    phy_zenvano_009.instance.gouma2.GetComponent<phy_zenvano_009_GouMa>().ResetZhuangTai();
                    phy_zenvano_009.instance.gouma3.GetComponent<phy_zenvano_009_GouMa>().ResetZhuangTai();
                    phy_zenvano_009.instance.gouma4.GetComponent<phy_zenvano_009_GouMa>().ResetZhuangTai();
                    phy_zenvano_009.instance.gouma5.GetComponent<phy_zenvano_009_GouMa>().ResetZhuangTai();
                }
                else
                {
                    hinge.connectedAnchor = new Vector3(0, 0.1005f, 0);
                    phy_zenvano_009_GouMa.hangGouMaNum = 0;
                    phy_zenvano_009.instance.gouma1.GetComponent<phy_zenvano_009_GouMa>().ResetZhuangTai();
                    phy_zenvano_009.instance.gouma2.GetComponent<phy_zenvano_009_GouMa>().ResetZhuangTai();
                    phy_zenvano_009.instance.gouma3.GetComponent<phy_zenvano_009_GouMa>().ResetZhuangTai();
                    phy_zenvano_009.instance.gouma4.GetComponent<phy_zenvano_009_GouMa>().ResetZhuangTai();
                    phy_zenvano_009.instance.gouma5.GetComponent<phy_zenvano_009_GouMa>().ResetZhuangTai();
                }

                other.GetComponent<phy_zenvano_009_TanHuang>().isHang = true;
                other.GetComponent<phy_zenvano_009_TanHuang>().isBeHanged = false;
                // The attached object gets a fixed rotation of -90 degrees about x before it hangs
                // from the hinge.
                other.transform.rotation = Quaternion.Euler(-90, 0, 0);

                hangTra = other.transform;
                isHange = true;

                // Gravity is turned on and both velocities are zeroed, so the body starts at rest
                // on the hinge.
                other.transform.GetComponent<Rigidbody>().useGravity = true;
                other.transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                other.transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

                // BuZhouEr is called only after hangTra and isHange are set.
                phy_zenvano_009.BuZhouEr();

                ShowLine.UseObj = null;
                other.transform.parent.gameObject.layer = 0;
            }
    }
}
