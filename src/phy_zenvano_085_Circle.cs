/*
 * Deactivates the object and reparents it under one shared pool transform when its animation ends
 * without looping.
 */
using UnityEngine;

public class phy_zenvano_085_Circle : MonoBehaviour
{
    public bool doesLoop;
    /// <summary>
    /// Static, so every instance returns under the same parent.
    /// </summary>
    public static Transform tr_Parent;

    // called after animation end
    public void AnimationEnd()
    {
        if (!doesLoop)
        {
            BackToPool();
        }
    }

    public void BackToPool()
    {
        gameObject.SetActive(false);
        transform.SetParent(tr_Parent);
    }
}
