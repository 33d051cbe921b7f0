/*
 * Handles contact between this object and a collider named PingSaiCollider074, using shared state
 * on the phy_zenvano_074 component of the Floor object. A solid collision turns off this body's
 * gravity, tags CP001 as boom074 and lifts it to local height 6. A later trigger entry zeroes
 * CP001's velocity and retags it. If the first particle system in ListPS is playing, it also
 * clears ShowLine.UseObj, hides the MotionController instance and sets PingSaiMove. Start must run
 * before either handler, because both use the cached component.
 */
using UnityEngine;
using UnityEngine.UI;

public class PingSaiColliderCtrl : MonoBehaviour
{
    private Rigidbody SelfRigid;
    private phy_zenvano_074 _phy_zenvano_074;

    // Start is called before the first frame update
    void Start()
    {
        // SelfRigid is only fetched when this object is named boundary074.
        if (gameObject.name == "boundary074")
        {
            SelfRigid = transform.GetComponent<Rigidbody>();
        }

        _phy_zenvano_074 = GameObject.Find("Floor").GetComponent<phy_zenvano_074>();
    }

    /// <summary>
    /// OnTriggerEnter was used instead of OnCollisionEnter because the object with collider will fall down the ground
    /// </summary>
    /// <param name="other"></param>
    public void OnTriggerEnter(Collider other)
    {
        if (other.name == "PingSaiCollider074")
        {
            // Only undoes the state set by OnCollisionEnter, so a CP001 without the boom074 tag
            // keeps its velocity and tag.
            if (_phy_zenvano_074.CP001.CompareTag("boom074"))
            {
                 _phy_zenvano_074.CP001Rigid.velocity = Vector3.zero;
                _phy_zenvano_074.CP001.tag = "shouqiu074";
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            if (_phy_zenvano_074.ListPS[0].isPlaying){
                ShowLine.UseObj = null;
                if(MotionController._instance != null)
                {
                    MotionController._instance.gameObject.SetActive(false);
                }
                Lab3D.UpdatePlayerAndPlayerControl();
                _phy_zenvano_074.PingSaiMove = true;
            }
        }


    }

    public void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.name == "PingSaiCollider074")
        {
            SelfRigid.useGravity = false;
            _phy_zenvano_074.CP001.tag = "boom074";
            Lab3D.UpdatePlayerAndPlayerControl();

            // Keeps x and z and moves only the height, so a CP001 at (2, 1, 3) ends at (2, 6, 3).
            _phy_zenvano_074.CP001.transform.localPosition = new Vector3(
                _phy_zenvano_074.CP001.transform.localPosition.x,
                6,
                _phy_zenvano_074.CP001.transform.localPosition.z
            );
            // Copies the new position into TCControler so its stored localPosition matches the
            // transform.
            _phy_zenvano_074.CP001.GetComponent<TCControler>().localPosition =
             _phy_zenvano_074.CP001.transform.localPosition;
        }
    }
}
