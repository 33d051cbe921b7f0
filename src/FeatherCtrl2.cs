/*
 * Drives a feather object so that, once a run is started, it drifts down or along a vertical range
 * at a speed limited by the second air-resistance slider, and stops when it reaches either end or
 * lands. Update pins the horizontal position, holds the feather still until the start button is
 * on, and while airborne rebuilds the velocity each frame from the current one. The static
 * isOnGround flag is shared by Update, OnCollisionEnter and the other controllers' collision
 * checks. Inversion mode stops both Update and collision handling.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class FeatherCtrl2 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 scale;
    /// <summary>
    /// Start assigns it, so it refers to whichever instance ran Start last.
    /// </summary>
    public static FeatherCtrl2 instance;
    public float featherSpeed;
    public float v0;
    public float g;
    public float airForceNum;
    public float dragIndex;
    public float speedX;
    public float posX;
    public float posZ;
    private Rigidbody featherRigid;
    /// <summary>
    /// Static, so shared by all instances; the other controllers can read this feather's state
    /// through it.
    /// </summary>
    public static bool isOnGround;

    /// <summary>
    /// Ends of the travel range; Update compares their heights, so either may be the higher one.
    /// </summary>
    public Transform n2Top;
    public Transform n2Bottom;

    // Use this for initialization
    void Start()
    {
        featherRigid = transform.GetComponent<Rigidbody>();

        // The world scale is captured once and written back as the local scale every frame.
        scale = transform.lossyScale;

        isOnGround = true;

        instance = this;
        airForceNum = 0.2f;

        g = 9.8f;
        v0 = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // This returns before the scale reset and the position limits, so during inversion the
        // transform is left wholly as it is.
        if (InversionButton.instance.isInversion)
        {
            return;
        }

        transform.localScale = scale;

        //限制左右运动
        posZ = Mathf.Clamp(transform.position.z, -0.013f, 0.013f);
        // X is fixed at 0.31 and z is held within ±0.013, which keeps the motion close to
        // vertical.
        transform.position = new Vector3(0.31f, transform.position.y, posZ);

        // Until the run is started, the feather is held still each frame and its horizontal drift
        // is cleared.
        if (!StartStopButton.instance.isStart)
        {
            featherRigid.velocity = Vector3.zero;
            featherRigid.angularVelocity = Vector3.zero;
            speedX = 0;
            return;
        }

        if (!isOnGround)
        {
            featherRigid.angularVelocity = new Vector3(2, 0, 0);

            //阻尼索引
            if (phy_zenvano_004.instance.airCoeSlider2.value <= 0.5f)
            {
                // For slider values up to 0.5, a lower slider gives more drag. For example, 0.25
                // gives 0.2 + (1 − 0.5) × 0.8 = 0.6, and 0 gives 1.0.
                dragIndex = airForceNum + (1 - phy_zenvano_004.instance.airCoeSlider2.value * 2) * (1 - airForceNum);
            }
            else
            {
                // Above 0.5 the index drops below 0.2. For example, 0.75 gives 0.2 − 0.03 = 0.17.
                dragIndex = airForceNum - phy_zenvano_004.instance.airCoeSlider2.value * 0.04f;
            }

            // The velocity is read back, so each frame's result becomes the next frame's starting
            // speed.
            v0 = featherRigid.velocity.y;

            //速度计算
            featherSpeed = v0 - g * dragIndex * Time.deltaTime;

            //速度
            if (phy_zenvano_004.instance.airCoeSlider2.value > 0.45f)
            {
                // The speed is kept between a slider-dependent floor and 0, then scaled by 0.9. At
                // 0.5 the floor is 0.15 − 0.7 = −0.55, so the speed becomes at most 0.495
                // downward, and it can never be upward.
                featherSpeed = Mathf.Clamp(featherSpeed, phy_zenvano_004.instance.airCoeSlider2.value * 0.3f - 0.7f,
                    0) *
                               0.9f;
            }
            else if (phy_zenvano_004.instance.airCoeSlider2.value > 0.375f)
            {
                featherSpeed = Mathf.Clamp(featherSpeed, phy_zenvano_004.instance.airCoeSlider2.value * 0.9f - 1.3f,
                    0) *
                               0.9f;
            }
            else if (phy_zenvano_004.instance.airCoeSlider2.value > 0.25f)
            {
                featherSpeed = Mathf.Clamp(featherSpeed, phy_zenvano_004.instance.airCoeSlider2.value * 1.8f - 2,
                    0) *
                               0.9f;
            }
            else if (phy_zenvano_004.instance.airCoeSlider2.value > 0.15f)
            {
                // At 0.2 the floor is 0.76 − 4 = −3.24. At 0.15 or below, no clamp applies and
                // only the drag formula limits the speed.
                featherSpeed = Mathf.Clamp(featherSpeed, phy_zenvano_004.instance.airCoeSlider2.value * 3.8f - 4,
                    0) *
                               0.9f;
            }

            //水平运动
            speedX += UnityEngine.Random.Range(-0.1f, 0.1f) * Time.deltaTime;

            // The z velocity is zeroed, and x follows a small random walk that accumulates in
            // speedX until it is reset.
            featherRigid.velocity = new Vector3(speedX, featherSpeed, 0);
        }
        else if (featherRigid.velocity.magnitude != 0)
        {
            // A feather marked as grounded is stopped if anything still moves it.
            featherRigid.velocity = Vector3.zero;
            featherRigid.angularVelocity = Vector3.zero;
            speedX = 0;
        }

        // This choose which end counts as "below", so the limits work whichever marker is higher.
        if (n2Top.position.y > n2Bottom.position.y)
        {
            // Passing an end by more than 0.02 snaps the feather onto that end, resets its
            // rotation and motion, and marks it grounded.
            if (transform.position.y < n2Bottom.position.y - 0.02f)
            {
                featherRigid.velocity = Vector3.zero;
                featherRigid.angularVelocity = Vector3.zero;
                transform.rotation = Quaternion.Euler(-90, 0, 90);
                transform.position =
                    new Vector3(transform.position.x, n2Bottom.position.y, transform.position.z);
                isOnGround = true;
                speedX = 0;
                featherRigid.useGravity = true;
            }

            if (transform.position.y > n2Top.position.y + 0.02f)
            {
                featherRigid.velocity = Vector3.zero;
                featherRigid.angularVelocity = Vector3.zero;
                transform.rotation = Quaternion.Euler(-90, 0, 90);
                transform.position =
                    new Vector3(transform.position.x, n2Top.position.y, transform.position.z);
                isOnGround = true;
                speedX = 0;
                featherRigid.useGravity = true;
            }
        }
        else
        {
            // In the flipped case the checks are mirrored: above the bottom marker or below the
            // top marker counts as overshoot.
            if (transform.position.y > n2Bottom.position.y + 0.02f)
            {
                featherRigid.velocity = Vector3.zero;
                featherRigid.angularVelocity = Vector3.zero;
                transform.rotation = Quaternion.Euler(-90, 0, 90);
                transform.position =
                    new Vector3(transform.position.x, n2Bottom.position.y, transform.position.z);
                isOnGround = true;
                speedX = 0;
                featherRigid.useGravity = true;
            }

            if (transform.position.y < n2Top.position.y - 0.02f)
            {
                featherRigid.velocity = Vector3.zero;
                featherRigid.angularVelocity = Vector3.zero;
                transform.rotation = Quaternion.Euler(-90, 0, 90);
                transform.position =
                    new Vector3(transform.position.x, n2Top.position.y, transform.position.z);
                isOnGround = true;
                speedX = 0;
                featherRigid.useGravity = true;
            }
        }
    }

    /// <summary>
    /// The feather lands only on the named trigger objects, or on the glass, wood or iron object
    /// while that object's own static isOnGround is true.
    /// </summary>
    public void OnCollisionEnter(Collision collision)
    {
        string hitName = collision.gameObject.name;

        bool landed = hitName == "yuTrigger_A_01_00"
                      || hitName == "yuTrigger_B_01_00"
                      //碰到玻璃
                      || (hitName == "Glass07_paneC_A_02 (3)" && GlassCtrl2.isOnGround)
                      //碰到木箱
                      || (hitName == "Wood01_B_1x1x1_01_Collider_03" && WoodCtrl2.isOnGround)
                      //碰到铁
                      || (hitName == "Metal12_B_1x1x1_Collider_02" && IronCtrl2.isOnGround);

        if (!landed)
        {
            return;
        }

        // Both the collision permission and the inversion check must pass before the landing takes
        // effect.
        if (!InversionButton.canFeatherCollision)
        {
            return;
        }

        if (InversionButton.instance.isInversion)
        {
            return;
        }

        // Landing clears motion, turns gravity back on and restores the resting rotation, matching
        // the end snaps in Update.
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        isOnGround = true;
        speedX = 0;
        GetComponent<Rigidbody>().useGravity = true;
        transform.rotation = Quaternion.Euler(-90, 0, 90);
    }
}
