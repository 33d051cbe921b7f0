/*
 * Moves a glass body vertically while the start flag is set. Each frame it clamps local X and Z to
 * ±0.05, then, unless inversion is active, resets rotation and, while airborne, rebuilds velocity
 * as purely vertical, reduced by gravity scaled by a slider-driven drag factor. Crossing either
 * height limit, or hitting an object named "glass", stops the body, snaps it to a rest height and
 * sets the on-ground flag.
 */
using UnityEngine;
using DG.Tweening;

public class GlassCtrl2 : MonoBehaviour
{
    public static GlassCtrl2 instance;
    public float glassSpeed;
    public float v0;
    public float g;
    public float airForceNum;
    public float dragIndex;
    public float posX;
    public float posZ;

    /// <summary>
    /// Static, so shared by every instance; this class only sets it to true.
    /// </summary>
    public static bool isOnGround;


    private Rigidbody glassRigid;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;

        v0 = 0;
        g = 9.8f;
        glassRigid = transform.GetComponent<Rigidbody>();
        airForceNum = 0.95f;
    }

    // Update is called once per frame
    void Update()
    {
        posX = Mathf.Clamp(transform.localPosition.x, -0.05f, 0.05f);
        posZ = Mathf.Clamp(transform.localPosition.z, -0.05f, 0.05f);
        transform.localPosition = new Vector3(posX, transform.localPosition.y, posZ);

        if (InversionButton.instance.isInversion)
            return;

        transform.rotation = Quaternion.identity;

        if (StartStopButton.instance.isStart)
        {
            if (!isOnGround)
            {
                // Slider value s gives 0.95 + (1 − 2s)·0.05: s=0 → 1.0, s=0.5 → 0.95, s=1 → 0.90.
                dragIndex = airForceNum + (1 - phy_zenvano_004.instance.airCoeSlider2.value * 2) * (1 - airForceNum);
                v0 = glassRigid.velocity.y;
                // Explicit step v = v0 − g·dragIndex·dt, so dragIndex below 1 weakens the
                // effective fall acceleration.
                glassSpeed = v0 - g * dragIndex * Time.deltaTime;
                glassRigid.velocity = new Vector3(0, glassSpeed, 0);
            }
            else if (glassRigid.velocity != Vector3.zero)
            {
                glassRigid.velocity = Vector3.zero;
                glassRigid.angularVelocity = Vector3.zero;
            }

            Vector3 localPos = transform.localPosition;

            // Snaps to −0.565, slightly above the −0.57 trigger, so the next frame does not
            // retrigger.
            if (localPos.y < -0.57f)
            {
                glassRigid.velocity = Vector3.zero;
                glassRigid.angularVelocity = Vector3.zero;
                transform.localPosition = new Vector3(transform.localPosition.x, -0.565f, transform.localPosition.z);
                isOnGround = true;
            }

            if (transform.localPosition.y > 0.665f)
            {
                glassRigid.velocity = Vector3.zero;
                glassRigid.angularVelocity = Vector3.zero;
                transform.localPosition = new Vector3(transform.localPosition.x, 0.6575249f, transform.localPosition.z);
                isOnGround = true;
            }
        }
        else
        {
            glassRigid.velocity = Vector3.zero;
            glassRigid.angularVelocity = Vector3.zero;
        }
    }

    public void OnCollisionEnter(Collision collision)
    {
        // Collisions are ignored when the static canCollision is false or inversion is active.
        if (collision.gameObject.name == "glass" || collision.gameObject.name == "glass")
        {
            if (!InversionButton.canCollision)
                return;

            if (InversionButton.instance.isInversion)
                return;

            glassRigid.velocity = Vector3.zero;
            glassRigid.angularVelocity = Vector3.zero;
            isOnGround = true;

            // The sign of y picks the top or bottom rest height; y exactly 0 leaves position
            // unchanged.
            if (transform.localPosition.y > 0)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, 0.6575249f, transform.localPosition.z);
            }
            else if (transform.localPosition.y < 0)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, -0.565f, transform.localPosition.z);
            }
        }
    }
}
