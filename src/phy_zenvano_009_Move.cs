/*
 * Each frame while phy_zenvano_009_HangUp has an attachment, this drives the Animator's "Blend"
 * parameter. The goal is to move a grandchild point of the animated object to a target height. The
 * target is dir while mouseState is 1 and dir is on layer 8. Otherwise it is cubeDown, hung from
 * cubeUp's SpringJoint. Blend is 0 within rongChaZhi of the target, -playSpeed when the target is
 * higher and +playSpeed when it is lower. The attached transform is parented under the HangUp
 * object while dir drives it, and returned to its originalParent otherwise.
 */
using UnityEngine;

public class phy_zenvano_009_Move : MonoBehaviour
{
    public static phy_zenvano_009_Move instance;
    public Transform cubeUp, cubeDown, dir, handUp;
    public Rigidbody cubeDownRigid;
    public static Animator anim;

    public float rongChaZhi;
    public float playSpeed;
    public float tanhuang10Spring, tanhuang50Spring;

    private void Start()
    {
        instance = this;
        cubeDownRigid = cubeDown.GetComponent<Rigidbody>();
        // Once lowered to 0.0003 below, this code never restores the starting 0.001 tolerance.
        rongChaZhi = 0.001f;
        playSpeed = 1f;
        tanhuang10Spring = 50.1f;
        tanhuang50Spring = 31.2f;
    }

    private void Update()
    {
        if (!phy_zenvano_009_HangUp.instance.isHange)
            return;

        anim.speed = playSpeed;

        string hangName = phy_zenvano_009_HangUp.instance.hangTra.name;

        if (Lab3D.mouseState != 0 && dir.gameObject.layer == 8)
        {
            // Any other nonzero state with dir on layer 8 returns, leaving mass, Blend and parent
            // unchanged for that frame.
            if (Lab3D.mouseState != 1)
                return;

            phy_zenvano_009_HangUp.instance.hangTra.SetParent(phy_zenvano_009_HangUp.instance.transform);
            handUp.LookAt(dir, Vector3.forward);

            // The mass is 0.05 per hangGouMaNum plus 0.002, so 3 gives 0.152 and 0 gives 0.002;
            // the second case is below 0.05 and tightens the tolerance.
            cubeDownRigid.mass = 0.05f * phy_zenvano_009_GouMa.hangGouMaNum + 0.002f;
            if (cubeDownRigid.mass < 0.05f || hangName == "固定挂点-6" || hangName == "固定挂点-2")
            {
                rongChaZhi = 0.0003f;
            }

            dir.position = new Vector3(dir.position.x, dir.position.y, 0);
            anim.GetComponent<Rigidbody>().useGravity = false;

            // A positive value means the target is above the point. With a target of 0.300 and a
            // point at 0.299, the offset is 0.001, which exceeds 0.0003, so Blend becomes
            // -playSpeed.
            float offsetY = (dir.position - anim.transform.GetChild(1).GetChild(0).position).y;

            if (Mathf.Abs(offsetY) <= rongChaZhi)
            {
                anim.SetFloat("Blend", 0);
            }
            else
            {
                if (offsetY > rongChaZhi)
                {
                    anim.SetFloat("Blend", -playSpeed);
                }
                else
                {
                    anim.SetFloat("Blend", playSpeed);

                    // Upward-target driving stops once the point's local y passes below -0.068,
                    // which caps the travel in that direction.
                    if (anim.transform.GetChild(1).GetChild(0).localPosition.y < -0.068f)
                    {
                        anim.SetFloat("Blend", 0);
                    }
                }
            }
        }
        else
        {
            // For hang names other than the two below, cubeUp keeps its position and spring.
            handUp.rotation = Quaternion.Euler(90, 0, 0);

            if (hangName == "固定挂点-2")
            {
                cubeUp.position = new Vector3(0, 0.404474f, 0.5f);
                cubeUp.GetComponent<SpringJoint>().spring = tanhuang10Spring;
            }
            else if (hangName == "固定挂点-6")
            {
                cubeUp.position = new Vector3(0, 0.46503338f, 0.5f);
                cubeUp.GetComponent<SpringJoint>().spring = tanhuang50Spring;
            }

            cubeDownRigid.mass = 0.05f * phy_zenvano_009_GouMa.hangGouMaNum + 0.002f;
            if (cubeDownRigid.mass < 0.05f || hangName == "固定挂点-6" || hangName == "固定挂点-2")
            {
                rongChaZhi = 0.0003f;
            }

            float offsetY = cubeDown.position.y - anim.transform.GetChild(1).GetChild(0).position.y;

            if (Mathf.Abs(offsetY) <= rongChaZhi)
            {
                anim.SetFloat("Blend", 0);
            }
            else
            {
                if (offsetY > rongChaZhi)
                {
                    anim.SetFloat("Blend", -playSpeed);
                }
                else
                {
                    anim.SetFloat("Blend", playSpeed);
                }
            }

            // dir is snapped onto the tracked point with z flattened to 0, ready for the next
            // drag.
            dir.position = anim.transform.GetChild(1).GetChild(0).position;
            dir.position = new Vector3(dir.position.x, dir.position.y, 0);

            anim.GetComponent<Rigidbody>().useGravity = true;
            handUp.LookAt(dir, Vector3.forward);

            // The attached transform is re-parented every frame in this branch, which undoes the
            // SetParent made while dir drives it.
            phy_zenvano_009_HangUp.instance.hangTra.SetParent(phy_zenvano_009_HangUp.instance.hangTra.GetComponent<phy_zenvano_009_TanHuang>().originalParent);
        }
    }
}
