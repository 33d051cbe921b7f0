/*
 * Lets a weight be placed on the cart. Released near the cart, it snaps to a fixed offset chosen
 * by its object name and then follows the cart every frame; released elsewhere, it jumps back to
 * where it started. Picking it up while it is attached detaches it and zeroes its motion. Each
 * attach or detach calls phy_zenvano_010.instance.UpdateGouMaNum. Every frame, the lower bound
 * held by the TCControler on the same object is set according to where the weight is.
 */
using UnityEngine;

public partial class phy_zenvano_010_GouMa : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 offset;
    /// <summary>
    /// Start position recorded in Start; a weight released away from the cart returns here.
    /// </summary>
    Vector3 resetPos;
    public bool onTheCar = false;
    public static int gouMaNum;

    public float offsetXToXiaoChe;

    public float offsetYToXiaoChe;


    Transform xiaoche;
    Transform car;
    BoxCollider boxCollider;
    Rigidbody rigid;

    TCControler tcControler;
    // Start is called before the first frame update
    void Start()
    {
        boxCollider = GetComponent<BoxCollider>();
        rigid = GetComponent<Rigidbody>();
        tcControler = GetComponent<TCControler>();
        onTheCar = false;
        resetPos = transform.position;
        gouMaNum = 0;
        // The cart is looked up by path once; every snap and bound check measures against its
        // position.
        xiaoche = GameObject.Find("DianChe/xiaoche").transform;
        offsetXToXiaoChe = 0.03f;
        offsetYToXiaoChe = 0.03f;
    }
    private void Update()
    {
        if (Lab3D.mouseState == 0)
        {
            gameObject.layer = 0;
        }
        if (onTheCar)
        {
            // This runs before the selection check below, so an attached weight keeps following
            // the cart even when isSelectLookMove makes Update return early.
            transform.position = xiaoche.position + offset;
        }
        //如果是被选中的物体
        if (phy_zenvano_010.instance.isSelectLookMove)
            return;
        // On layer 8 with mouse state 1, an attached weight is detached and the count updated
        // before its velocity and rotation are reset.
        if (gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            if (onTheCar)
            {
                onTheCar = false;
                //更新勾码数量
                phy_zenvano_010.instance.UpdateGouMaNum();
            }
            rigid.velocity = Vector3.zero;
            rigid.angularVelocity = Vector3.zero;
            transform.rotation = Quaternion.Euler(-90, 0, 0);
        }
        if (Lab3D.mouseState == 0 && !onTheCar)
        {
            // The catch window is ±0.03 in x around the cart, with only an upper limit in y.
            // Example: with the cart at x 1.00, a weight at 1.02 snaps on, while one at 1.04 goes
            // back to resetPos.
            if (transform.position.x < xiaoche.position.x + offsetXToXiaoChe && transform.position.x > xiaoche.position.x - offsetXToXiaoChe && transform.position.y < xiaoche.position.y + offsetYToXiaoChe)
            {
                // A name other than these four keeps the previous offset, which starts as zero.
                if (gameObject.name == "bottomRight")
                {
                    offset = new Vector3(-0.019f, 0.0007f, -0.0138f);
                }
                else if (gameObject.name == "bottomLeft")
                {
                    offset = new Vector3(-0.019f, 0.0007f, 0.0132f);
                }
                else if (gameObject.name == "cha1")
                {
                    offset = new Vector3(0.02f, 0.0007f, 0.0132f);
                }
                else if (gameObject.name == "cha2")
                {
                    offset = new Vector3(0.02f, 0.0007f, -0.0138f);
                }
                transform.position = xiaoche.position + offset;
                onTheCar = true;
                //更新勾码数量
                phy_zenvano_010.instance.UpdateGouMaNum();
            }
            else
            {
                transform.position = resetPos;
            }
        }
        Vector3 position = transform.position;
        // Example: with the cart at 0.20 and the weight at 0.30, the weight lies between 0.25 and
        // 0.40, so the bound becomes 0.055 rather than 0.032; outside -0.5 to 0.5 it is 0.012.
        if (position.x > -0.5f && position.x < 0.5f)
        {
            Vector3 lastMin = tcControler.min;
            tcControler.min = new Vector3(-1, 0.032f, 0f);
            if (transform.position.x < xiaoche.position.x + 0.2f && transform.position.x > xiaoche.position.x + 0.05f)
            {
                tcControler.min = new Vector3(-1, 0.055f, 0f);
            }
            // Refresh runs only when the bound actually changed, not on every frame.
            if (tcControler.min != lastMin)
            {
                tcControler.Refresh();
            }
        }
        else
        {
            Vector3 lastMin = tcControler.min;
            tcControler.min = new Vector3(-1, 0.012f, 0f);
            if (tcControler.min != lastMin)
            {
                tcControler.Refresh();
            }
        }
    }
    /// <summary>
    /// Stores car and the name-based offset while another collider stays in the trigger, but only
    /// for an unattached weight with mouse state 0; it does not attach the weight itself.
    /// </summary>
    public void OnTriggerStay(Collider other)
    {
        if (other.gameObject.name != "DianChe/xiaoche")
            return;
        if (onTheCar)
            return;
        if (Lab3D.mouseState != 0)
            return;
        car = other.transform;
        if (gameObject.name == "bottomRight")
        {
            offset = new Vector3(-0.019f, 0.0007f, -0.0138f);
        }
        else if (gameObject.name == "bottomLeft")
        {
            offset = new Vector3(-0.019f, 0.0007f, 0.0132f);
        }
        else if (gameObject.name == "cha1")
        {
            offset = new Vector3(0.02f, 0.0007f, 0.0132f);
        }
        else if (gameObject.name == "cha2")
        {
            offset = new Vector3(0.02f, 0.0007f, -0.0138f);
        }
    }
}
