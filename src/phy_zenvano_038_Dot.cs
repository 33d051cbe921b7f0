/*
 * Matches either of two named child objects and compares the right ancestor's name with the
 * current piece in refreshTra, so only parts of that piece can lock this snap point.
 */
using UnityEngine;

/// <summary>
/// Snap point that locks once the piece named by phy_zenvano_038_old.instance.refreshTra touches it
/// while canCollision is set; locking disables its own trigger, so no later piece can attach.
/// </summary>
public class phy_zenvano_038_Dot : MonoBehaviour
{
    public SphereCollider sphereCollider;
    public bool isLock;

    public bool isCountDown;
    public int countDown = 0;

    void Start()
    {
        isLock = false;
        sphereCollider = GetComponent<SphereCollider>();
        countDown = 0;
        isCountDown = false;
    }

    public void OnTriggerEnter(Collider other)
    {
        if (!phy_zenvano_038_old.instance.canCollision)
        {
            return;
        }

        // A "Sphere (2)" child must sit two levels under the piece, while a "BottomPart" sits one
        // level under, so each branch checks a different ancestor's name.
        if (other.gameObject.name == "Sphere (2)" && other.gameObject.transform.parent.parent.name == phy_zenvano_038_old.instance.refreshTra.name)
        {
            isLock = true;
            sphereCollider.enabled = false;
        }
        else if (other.gameObject.name == "BottomPart" && other.gameObject.transform.parent.name == phy_zenvano_038_old.instance.refreshTra.name)
        {
            isLock = true;
            sphereCollider.enabled = false;
        }
    }

    public void OnTriggerStay(Collider other)
    {
        // This repeats the Enter check so that a piece already overlapping when canCollision turns
        // true still locks the point.
        if (!phy_zenvano_038_old.instance.canCollision)
        {
            return;
        }

        if (other.gameObject.name == "Sphere (2)" && other.gameObject.transform.parent.parent.name == phy_zenvano_038_old.instance.refreshTra.name)
        {
            isLock = true;
            sphereCollider.enabled = false;
        }
        else if (other.gameObject.name == "BottomPart" && other.gameObject.transform.parent.name == phy_zenvano_038_old.instance.refreshTra.name)
        {
            isLock = true;
            sphereCollider.enabled = false;
        }
    }
}
