/*
 * Turns the n1 and n2 pivots through a timed flip and then puts the scene back into a settled
 * state. Inversion() starts a flip by parenting the two feathers under the pivots, stopping their
 * motion and setting isInversion. Update then turns the pivots each frame on unscaled time, and
 * after two seconds it snaps their rotation, moves the feathers back under exp and repositions
 * them. It also clears the ground flags and speeds of the eight material controllers and turns off
 * the static collision flags, which coroutines turn back on shortly after.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InversionButton : MonoBehaviour
{
    public int plusORMinus;
    public Transform n1;
    public Transform n2;
    public Transform feather1;
    public Transform feather2;
    public Transform exp;

    /// <summary>
    /// Static handle set in Start, so other scripts can reach the single active button.
    /// </summary>
    public static InversionButton instance;
    public static bool canCollision;
    public static bool canFeatherCollision;
    public float canCollisionTime;

    /// <summary>
    /// Counts unscaled seconds of the current flip; a value of zero marks the flip's first frame.
    /// </summary>
    public float inversionTime;
    public bool isInversion;
    public int InversionCount;
    // Use this for initialization
    void Start()
    {
        instance = this;
        InversionCount = 0;
        plusORMinus = -1;
        // canFeatherCollision is not set here and keeps whatever value it already has until a
        // flip's coroutine sets it.
        canCollision = true;
    }

    public void Inversion()
    {
        // Parenting makes each feather turn with its pivot; with velocity zeroed and gravity off,
        // it does not fall away during the turn.
        feather1.SetParent(n1);
        feather2.GetComponent<Rigidbody>().velocity = Vector3.zero;
        feather2.SetParent(n2);
        isInversion = true;
        InversionCount++;
        feather1.GetComponent<Rigidbody>().velocity = Vector3.zero;
        feather1.GetComponent<Rigidbody>().useGravity = false;
        feather2.GetComponent<Rigidbody>().useGravity = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!isInversion)
        {
            return;
        }

        // 90 degrees per unscaled second over the two-second flip gives about 180 degrees.
        n1.rotation *= Quaternion.Euler(new Vector3(90 * Time.unscaledDeltaTime, 0, 0));
        n2.rotation *= Quaternion.Euler(new Vector3(90 * Time.unscaledDeltaTime, 0, 0));

        if (inversionTime == 0)
        {
            // n2 is indexed with n1's child count, so both pivots are expected to hold the same
            // number of children, each with a Rigidbody.
            for (int i = 0; i < n1.childCount; i++)
            {
                n1.GetChild(i).GetComponent<Rigidbody>().velocity = Vector3.zero;
                n1.GetChild(i).GetComponent<Rigidbody>().useGravity = false;
                n2.GetChild(i).GetComponent<Rigidbody>().velocity = Vector3.zero;
                n2.GetChild(i).GetComponent<Rigidbody>().useGravity = false;
            }
        }

        inversionTime += Time.unscaledDeltaTime;
        // Runs once the accumulated time reaches 2 seconds, and also resets the timer for the next
        // flip.
        if (inversionTime - 2 >= 0)
        {
            inversionTime = 0;
            isInversion = false;

            // Frame-rate steps leave the angle slightly off, so it is snapped to upright or
            // flipped using a 10-degree threshold.
            if (n1.localEulerAngles.x < 10)
            {
                n1.rotation = Quaternion.Euler(0, 0, 0);
                n2.rotation = Quaternion.Euler(0, 0, 0);
            }
            else
            {
                n1.rotation = Quaternion.Euler(180f, 0, 0);
                n2.rotation = Quaternion.Euler(180f, 0, 0);
            }

            for (int i = 0; i < n1.childCount; i++)
            {
                n1.GetChild(i).GetComponent<Rigidbody>().velocity = Vector3.zero;
                n1.GetChild(i).GetComponent<Rigidbody>().useGravity = false;
                n2.GetChild(i).GetComponent<Rigidbody>().velocity = Vector3.zero;
                n2.GetChild(i).GetComponent<Rigidbody>().useGravity = false;
            }

            // Moving the feathers under exp stops them from following later pivot turns.
            feather1.SetParent(exp);
            feather2.SetParent(exp);

            feather1.GetComponent<Rigidbody>().velocity = Vector3.zero;
            feather1.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 1, 0);
            // Parity of the flip count sets the z offset: odd gives 0.01 and even gives -0.01, so
            // the side alternates with each flip.
            if (InversionCount % 2 == 1)
            {
                feather1.position = new Vector3(-0.29f, this.feather1.position.y, 0.01f);
            }
            else if (InversionCount % 2 == 0)
            {
                feather1.position = new Vector3(-0.29f, this.feather1.position.y, -0.01f);
            }
            feather1.rotation = Quaternion.Euler(-90, 0, 90);
            feather1.GetComponent<Rigidbody>().useGravity = false;

            feather2.GetComponent<Rigidbody>().velocity = Vector3.zero;
            feather2.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 1, 0);
            if (InversionCount % 2 == 1)
            {
                feather2.position = new Vector3(0.31f, this.feather2.position.y, 0.01f);
            }
            else if (InversionCount % 2 == 0)
            {
                feather2.position = new Vector3(0.31f, this.feather2.position.y, -0.01f);
            }
            feather2.rotation = Quaternion.Euler(-90, 0, 90);
            feather2.GetComponent<Rigidbody>().useGravity = false;

            // Every controller must treat itself as airborne and motionless after the flip.
            IronCtrl.isOnGround = false;
            GlassCtrl.isOnGround = false;
            WoodCtrl.isOnGround = false;
            FeatherCtrl.isOnGround = false;
            IronCtrl2.isOnGround = false;
            GlassCtrl2.isOnGround = false;
            WoodCtrl2.isOnGround = false;
            FeatherCtrl2.isOnGround = false;

            IronCtrl.instance.ironSpeed = 0;
            GlassCtrl.instance.glassSpeed = 0;
            WoodCtrl.instance.woodSpeed = 0;
            FeatherCtrl.instance.featherSpeed = 0;
            IronCtrl2.instance.ironSpeed = 0;
            GlassCtrl2.instance.glassSpeed = 0;
            WoodCtrl2.instance.woodSpeed = 0;
            FeatherCtrl2.instance.featherSpeed = 0;

            // The collision flags stay off for 0.1 real seconds, and feather collisions for 0.3.
            canCollision = false;
            canFeatherCollision = false;
            StartCoroutine(WaitCollisionTime());
            StartCoroutine(WaitFeatherCollisionTime());
        }
    }

    IEnumerator WaitCollisionTime()
    {
        // WaitForSecondsRealtime counts real time, so the wait stays near 0.1 s whatever the
        // timeScale. For example, at timeScale 0.5 it is still 0.1 real seconds.
        yield return new WaitForSecondsRealtime(0.1f);
        canCollision = true;
    }
    IEnumerator WaitFeatherCollisionTime()
    {
        // Feathers wait three times as long as general collisions before they are turned back on.
        yield return new WaitForSecondsRealtime(0.3f);
        canFeatherCollision = true;
    }
}
