/*
 * Aims the DaoXianUp object at one of six sphere markers, picked by which CT terminal of the
 * shared phy_zenvano_037 is raised. Start finds the spheres and DaoXianUp by name and runs
 * WorkMostBigX and WorkMostSmallX to pick the end markers. Only after that does it find Obj and
 * DaoXian. OnTriggerEnter repeats both picks before turning DaoXianUp, so the markers follow
 * terminal changes made since Start.
 */
using UnityEngine;
using System;

public class DaoXianObjColliderCtrl : MonoBehaviour
{
    GameObject RightSphereZ;
    GameObject RightSphereF;
    GameObject MidSphereZ;
    GameObject MidSphereF;
    GameObject LeftSphereZ;
    GameObject LeftSphereF;

    GameObject DaoXianUp;

    /// <summary>
    /// These are public, so a value set in the inspector stays until a pick finds a raised
    /// terminal; each pick keeps the old value when no terminal is above 0.1.
    /// </summary>
    public GameObject MostBigZ;
    public GameObject MostSmallZ;

    GameObject Obj;
    GameObject DaoXian;


    // Use this for initialization
    void Start()
    {
        RightSphereZ = GameObject.Find(Instance.Get(97541));
        RightSphereF = GameObject.Find(Instance.Get(97565));

        MidSphereZ = GameObject.Find(Instance.Get(97593));
        MidSphereF = GameObject.Find(Instance.Get(97617));

        LeftSphereZ = GameObject.Find(Instance.Get(97691));
        LeftSphereF = GameObject.Find(Instance.Get(97717));

        DaoXianUp = GameObject.Find(Instance.Get(97667));

        WorkMostBigX();
        WorkMostSmallX();

        Obj = GameObject.Find(Instance.Get(97689));
        DaoXian = GameObject.Find(Instance.Get(97699));
    }

    public void OnTriggerEnter(Collider other)
    {
        // Only colliders whose names start with the same text used to find LeftSphereF react, and
        // only when they are off the excluded layer.
        if (other.name.StartsWith(Instance.Get(97717)))
        {
            if (other.gameObject.layer != LayerMask.NameToLayer(Instance.Get(101129)))
            {
                WorkMostBigX();
                WorkMostSmallX();
                // Current increase is switched off on every qualifying entry, whatever HuaPian's
                // layer is.
                Instance037.instance._phy_zenvano_037.IsAllowDianliuAdd = false;

                if (Instance037.instance._phy_zenvano_037.HuaPian.layer == LayerMask.NameToLayer(Instance.Get(101176)))
                {
                    Vector3 angle = DaoXianUp.transform.localEulerAngles;
                    // Both checks together pass only when local y is strictly between 179 and 181;
                    // then DaoXian gets a fixed 7.8 degree tilt about z.
                    if (angle.y > 179)
                    {
                        Vector3 newAngle = DaoXianUp.transform.localEulerAngles;
                        if (newAngle.y < 181)
                        {
                            DaoXian.transform.localEulerAngles = new Vector3(0, 0, 7.8f);
                        }
                    }

                    Vector3 curAngle = DaoXianUp.transform.localEulerAngles;
                    // Above 180, forward runs from Obj's x and z at DaoXianUp's height toward
                    // MostSmallZ; otherwise, for example at y = 90, it runs from MostBigZ toward
                    // that point.
                    if (curAngle.y > 180)
                    {
                        DaoXianUp.transform.forward = MostSmallZ.transform.position
                        - new Vector3(Obj.transform.position.x, DaoXianUp.transform.position.y, Obj.transform.position.z);
                    }
                    else
                    {
                        DaoXianUp.transform.forward = new Vector3(Obj.transform.position.x, DaoXianUp.transform.position.y, Obj.transform.position.z)
                        - MostBigZ.transform.position;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Angles above 180 drop by 180, so 270 gives 90 and 180 stays 180.
    /// </summary>
    private float ReturnAngle(float angle)
    {
        if (angle > 180)
        {
            return angle - 180;
        }
        else
        {
            return angle;
        }
    }

    void WorkMostBigX()
    {
        Vector3 aPos = Instance037.instance._phy_zenvano_037.CT_Left.transform.position;
        Vector3 bPos = Instance037.instance._phy_zenvano_037.CT_Mid.transform.position;
        Vector3 cPos = Instance037.instance._phy_zenvano_037.CT_Right.transform.position;

        // The first terminal above 0.1 in left, middle, right order wins, so with left and right
        // both raised the left F sphere is chosen.
        if (aPos.y > 0.1)
        {
            MostBigZ = LeftSphereF;
        }
        else if (bPos.y > 0.1)
        {
            MostBigZ = MidSphereF;
        }
        else if (cPos.y > 0.1)
        {
            MostBigZ = RightSphereF;
        }
    }

    void WorkMostSmallX()
    {
        Vector3 aPos = Instance037.instance._phy_zenvano_037.CT_Right.transform.position;
        Vector3 bPos = Instance037.instance._phy_zenvano_037.CT_Left.transform.position;
        Vector3 cPos = Instance037.instance._phy_zenvano_037.CT_Mid.transform.position;

        // The order here is right, left, middle; each result is the sphere of the terminal that
        // is active.
        if (aPos.y > 0.1)
        {
            MostSmallZ = RightSphereZ;

        }
        else if (bPos.y > 0.1)
        {
            MostSmallZ = LeftSphereZ;

        }
        else if (cPos.y > 0.1)
        {
            MostSmallZ = MidSphereZ;
        }
    }
}
