/*
 * Keeps this object fixed at its starting x and z, clamps its height between 0.05 and 0.32, and
 * compares that height with rightYiDong every frame. While the two heights differ, both animators
 * play backward or forward, the ball's rigidbody is frozen without gravity, and the ball is
 * snapped back if it drifts. Once the height settles, UpDateMesh bakes the skinned mesh into the
 * collider one time. State is shared through the static instance fields of phy_zenvano_006 and
 * phy_zenvano_006_BallCtrl.
 */
using UnityEngine;

public class phy_zenvano_006_Move : MonoBehaviour
{
    /// <summary>
    /// Stays null until Start has run.
    /// </summary>
    public static phy_zenvano_006_Move instance;
    public Animator anim;
    public Animator animMove;
    public SkinnedMeshRenderer skin;
    public MeshFilter meshFilter;
    public MeshCollider meshCollider;
    public Mesh guiDaoMesh;

    public Transform rightYiDong;

    /// <summary>
    /// Set by either animating branch and cleared by UpDateMesh, so the mesh is baked only once
    /// each time the height settles.
    /// </summary>
    private bool canUpdateMesh;
    private float x;
    private float y;
    private float z;

    void Start()
    {
        // x and z are read once here, and Update writes them back every frame, so any horizontal
        // move is undone.
        x = transform.position.x;
        z = transform.position.z;
        anim.speed = 1;

        instance = this;
        guiDaoMesh = meshFilter.mesh;//mesh浠ｆ垚瀵圭殑
    }

    void Update()
    {
        y = transform.position.y;

        // For example, a height of 0.4 becomes 0.32, and 0.01 becomes 0.05.
        y = Mathf.Clamp(y, (float)0.05, (float)0.32);

        base.transform.position = new Vector3(x, y, z);

        if (phy_zenvano_006.instance.zMoveTra.gameObject.layer == 8)//滚轴层
        {
            return;
        }

        if (phy_zenvano_006.instance.isSelectLookMove == true)
        {
            return;
        }

        // For example, a height of 0.20 against 0.18 gives a difference of 0.02, which is above
        // 0.01, so both animators play backward.
        if (transform.position.y - rightYiDong.position.y > 0.01f)
        {
            // The ball's x picks its anchor: below -0.15 it uses originalPosition, otherwise
            // resetPosition. It is snapped to that anchor only if it is more than 0.06 away.
            if (phy_zenvano_006_BallCtrl.instance.transform.position.x < -0.15f)
            {
                Vector3 nowYiDongPoint = phy_zenvano_006_BallCtrl.instance.transform.position - phy_zenvano_006_BallCtrl.instance.originalPosition;
                if (nowYiDongPoint.magnitude > 0.06f)
                {
                    phy_zenvano_006_BallCtrl.instance.transform.position = phy_zenvano_006_BallCtrl.instance.originalPosition;
                }
            }
            if (phy_zenvano_006_BallCtrl.instance.transform.position.x >= -0.15f)
            {
                Vector3 zXiaYiDongPoint = phy_zenvano_006_BallCtrl.instance.transform.position - phy_zenvano_006_BallCtrl.instance.resetPosition;
                if (zXiaYiDongPoint.magnitude > 0.06f)
                {
                    phy_zenvano_006_BallCtrl.instance.transform.position = phy_zenvano_006_BallCtrl.instance.resetPosition;
                }
            }

            anim.SetFloat("Speed", -1);
            animMove.SetFloat("Speed", -1);
            canUpdateMesh = true;
            phy_zenvano_006_BallCtrl.instance.ballRigid.useGravity = false;
            phy_zenvano_006_BallCtrl.instance.ballRigid.velocity = Vector3.zero;
            phy_zenvano_006_BallCtrl.instance.ballRigid.angularVelocity = Vector3.zero;
        }
        else if (transform.position.y - rightYiDong.position.y < 0.005f)
        {
            if (phy_zenvano_006_BallCtrl.instance.transform.position.x < -0.15f)
            {
                Vector3 csNowYiDongPnt = phy_zenvano_006_BallCtrl.instance.transform.position - phy_zenvano_006_BallCtrl.instance.originalPosition;
                if (csNowYiDongPnt.magnitude > 0.06f)
                {
                    phy_zenvano_006_BallCtrl.instance.transform.position = phy_zenvano_006_BallCtrl.instance.originalPosition;
                }
            }
            if (phy_zenvano_006_BallCtrl.instance.transform.position.x >= -0.15f)
            {
                Vector3 csZXiaYiDongPnt = phy_zenvano_006_BallCtrl.instance.transform.position - phy_zenvano_006_BallCtrl.instance.resetPosition;
                if (csZXiaYiDongPnt.magnitude > 0.06f)
                {
                    phy_zenvano_006_BallCtrl.instance.transform.position = phy_zenvano_006_BallCtrl.instance.resetPosition;
                }
            }

            anim.SetFloat("Speed", 1f);
            animMove.SetFloat("Speed", 1f);
            canUpdateMesh = true;
            phy_zenvano_006_BallCtrl.instance.ballRigid.useGravity = false;
            phy_zenvano_006_BallCtrl.instance.ballRigid.velocity = Vector3.zero;
            phy_zenvano_006_BallCtrl.instance.ballRigid.angularVelocity = Vector3.zero;
        }
        else
        {
            // Reached only when the difference is between 0.005 and 0.01 inclusive.
            if (canUpdateMesh == true)
            {
                UpDateMesh();
            }
        }
    }

    /// <summary>
    /// Bakes the current skinned pose into guiDaoMesh so the collider matches what is drawn. It
    /// then stops both animators, reactivates every virtual ball child and clears the drop flag.
    /// </summary>
    public void UpDateMesh()
    {
        skin.BakeMesh(guiDaoMesh);
        meshCollider.sharedMesh = guiDaoMesh;
        canUpdateMesh = false;//姣忔灏辨洿鏂颁竴娆★紝骞堕獙璇佽嚜宸辫窡铻虹嚎鐨勮窛绂伙紱
        phy_zenvano_006_BallCtrl.instance.ballRigid.useGravity = false;
        anim.SetFloat("Speed", 0);
        for (var i = 0; i < phy_zenvano_006_BallCtrl.instance.virtualBallTra.childCount; i++)
        {
            phy_zenvano_006_BallCtrl.instance.virtualBallTra.GetChild(i).gameObject.SetActive(true);
        }
        phy_zenvano_006.instance.isDroping = false;
        animMove.SetFloat("Speed", 0);
        phy_zenvano_006_BallCtrl.instance.ballRigid.velocity = Vector3.zero;
        phy_zenvano_006_BallCtrl.instance.ballRigid.angularVelocity = Vector3.zero;
    }
}
