/*
 * Moves a rigidbody block only along the vertical axis while the shared run flag is on, applies
 * its own gravity scaled by a slider, and pins the block at one of two heights once it lands. Each
 * frame it clamps x and z to ±0.05, skips all physics while inversion is active, and freezes the
 * body while the run is stopped. A landing is detected either when the block crosses a height
 * limit or when it hits a named floor object, and both set a static grounded flag that stops
 * further motion.
 */
using UnityEngine;

public class WoodCtrl : MonoBehaviour {
    public static WoodCtrl instance;
    public float woodSpeed;
    public float v0;
    public float g;
    public float airForceNum;
    public float dragIndex;
    public float posX;
    public float posZ;
    Rigidbody woodRigid;
    /// <summary>
    /// This flag is static, so every WoodCtrl shares it, and this class only ever sets it to true.
    /// </summary>
    public static bool isOnGround;
    // Use this for initialization
    void Start () {
        woodRigid = transform.GetComponent<Rigidbody>();
        v0 = 0;
        g = 9.8f;
        airForceNum = 0.9f;
        instance = this;
    }

    // Update is called once per frame
    void Update () {
        posX = Mathf.Clamp(transform.localPosition.x, -0.05f, 0.05f);
        posZ = Mathf.Clamp(transform.localPosition.z, -0.05f, 0.05f);
        transform.localPosition = new Vector3(posX, transform.localPosition.y, posZ);
        if (InversionButton.instance.isInversion)
        {
            return;
        }
        if (StartStopButton.instance.isStart)
        {
            if (isOnGround)
            {
                if (woodRigid.velocity != Vector3.zero)
                {
                    woodRigid.velocity = Vector3.zero;
                    woodRigid.angularVelocity = Vector3.zero;
                }
            }
            else
            {
                // A slider value of 0 gives 0.9 + 1 × 0.1 = 1.0, which is full gravity, and a
                // value of 1 gives 0.9, so at most a tenth of the fall is removed.
                dragIndex = airForceNum + (1 - phy_zenvano_004.instance.airCoeSlider1.value) * (1 - airForceNum);
                v0 = woodRigid.velocity.y;
                woodSpeed = v0 - g * dragIndex * Time.deltaTime;
                // The velocity is rebuilt from the y component alone, which discards any x and z
                // velocity picked up from contacts.
                woodRigid.velocity = new Vector3(0, woodSpeed, 0);
            }
            Vector3 transformPos;
            transformPos = transform.localPosition;
            // Below -0.57 the block is snapped back to -0.565 and treated as landed.
            if (transformPos.y < -0.57f)
            {
                woodRigid.velocity = Vector3.zero;
                woodRigid.angularVelocity = Vector3.zero;
                transform.localPosition = new Vector3(transform.localPosition.x, -0.565f, transform.localPosition.z);
                isOnGround = true;
            }
            if (transform.localPosition.y > 0.665f)
            {
                woodRigid.velocity = Vector3.zero;
                woodRigid.angularVelocity = Vector3.zero;
                transform.localPosition = new Vector3(transform.localPosition.x, 0.6575249f, transform.localPosition.z);
                isOnGround = true;
            }
        }
        else
        {
            woodRigid.velocity = Vector3.zero;
            woodRigid.angularVelocity = Vector3.zero;
        }
    }

    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "Floor_Object" || collision.gameObject.name == "UNREADABLE_NAME")
        {
            if (InversionButton.canCollision && !InversionButton.instance.isInversion)
            {
                woodRigid.velocity = Vector3.zero;
                woodRigid.angularVelocity = Vector3.zero;
                isOnGround = true;
                Vector3 a = transform.localPosition;
                // A y of exactly 0 matches neither branch, so the position is left as it is.
                if (a.y > 0)
                {
                    transform.localPosition = new Vector3(transform.localPosition.x, 0.6575249f, transform.localPosition.z);
                }
                else if (a.y < 0)
                {
                    transform.localPosition = new Vector3(transform.localPosition.x, -0.565f, transform.localPosition.z);
                }
            }
        }
    }
}
