/*
 * Gives a ball a one-time choice of holder transform and scripted collision responses. Each frame
 * while isXiFu is set and xiFuTra is empty, it keeps the first of upCiTieTra, downCiTieTra or
 * rightCiTieTra within range. On layer 8 with Lab3D.mouseState 1, z is capped at -0.0406. Hitting
 * Ball_03 or Ball_04 pairs this ball's xiFuTra with the other ball's and, while canJump holds,
 * applies one velocity exchange.
 */
using DG.Tweening;
using UnityEngine;

public partial class phy_zenvano_107_Ball : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 LeftCiTieToBall;
    Vector3 RightCiTieToBall;
    public Transform xiFuTra;
    public Transform upCiTieTra;
    public Transform downCiTieTra;
    public Transform rightCiTieTra;
    public bool isXiFu;
    public bool canJump;


    private Rigidbody rigid;
    private AudioSource audioSource;
    // Start is called before the first frame update
    void Start()
    {
        // canJump starts true and is only cleared in OnCollisionEnter, so each branch there fires
        // once per run unless other code resets it.
        isXiFu = true;
        rigid = GetComponent<Rigidbody>();
        audioSource = GetComponent<AudioSource>();
        RightCiTieToBall = new Vector3(0f, -0.0261f, 0f);
        LeftCiTieToBall=new Vector3(0.0344738000f, -0.0167622000f, 0f);
        canJump = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (isXiFu)
        {
            // Once xiFuTra is set it is never rechecked here. Up is tested first, so a ball within
            // 0.07 of both up and down takes up.
            if (xiFuTra == null)
            {
                Vector3 upTemp = transform.position - upCiTieTra.position;
                if (upTemp.magnitude < 0.07f)
                {
                    xiFuTra = upCiTieTra;
                }
                else
                {
                    Vector3 downTemp = transform.position - downCiTieTra.position;
                    if (downTemp.magnitude < 0.07f)
                    {
                        xiFuTra = downCiTieTra;
                    }
                    else
                    {
                        Vector3 rightTemp = transform.position - rightCiTieTra.position;
                        // The right holder uses a tighter 0.03 radius, so a ball 0.05 away from it
                        // is not taken.
                        if (rightTemp.magnitude < 0.03f)
                        {
                            xiFuTra = rightCiTieTra;
                        }
                    }
                }
            }
        }
        if (transform.gameObject.layer == 8)
        {
            if (Lab3D.mouseState == 1)
            {
                if (transform.position.z > -0.0406f)
                {
                    transform.position = new Vector3(transform.position.x, transform.position.y, -0.0406f);
                }
            }
        }
    }
    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "phy_zenvano_107_Ball_03" || collision.gameObject.name == "phy_zenvano_107_Ball_04")
        {
            // Expects the hit object to carry phy_zenvano_107_Ball and a Rigidbody.
            if (xiFuTra == upCiTieTra && collision.transform.GetComponent<phy_zenvano_107_Ball>().xiFuTra == downCiTieTra && canJump)
            {
                Rigidbody temp = collision.transform.GetComponent<Rigidbody>();
                temp.velocity = temp.velocity + new Vector3(rigid.velocity.x * 0.5f, 0, 0);
                // Vertical speed comes from the old x speed. With x speed 2, the other ball gains
                // 1 in x and this one becomes (0.6, 1.4, 0).
                rigid.velocity = new Vector3(rigid.velocity.x * 0.3f, rigid.velocity.x * 0.7f, 0f);
                transform.position = collision.transform.position + new Vector3(-0.015f, 0.015f, 0);
                canJump = false;
                phy_zenvano_107.instance.lineNum = 320;
                phy_zenvano_107.instance.audioSource.Play();
            }
            else if (xiFuTra == upCiTieTra && collision.transform.GetComponent<phy_zenvano_107_Ball>().xiFuTra == rightCiTieTra && canJump)
            {
                Rigidbody temp = collision.transform.GetComponent<Rigidbody>();
                temp.velocity = temp.velocity + new Vector3(rigid.velocity.x * 0.5f, -rigid.velocity.y * 0.5f, 0);
                // With velocity (2, -1), the other ball gains (1, 0.5) and this one becomes (1,
                // -1.5): x halves and y grows by half.
                rigid.velocity = rigid.velocity + new Vector3(-rigid.velocity.x * 0.5f, rigid.velocity.y * 0.5f, 0);
                transform.position = collision.transform.position - new Vector3(0.03f, 0f, 0);
                canJump = false;
                phy_zenvano_107.instance.audioSource.Play();
            }
        }
        if (collision.gameObject.name == "phy_zenvano_107_Ball_01")
        {
            if (xiFuTra == upCiTieTra)
            {
                // This ball's own sound plays only when xiFuTra is up or right.
                audioSource.Play();
            }
            else if (xiFuTra == rightCiTieTra)
            {
                audioSource.Play();
            }
        }
    }
}
