/*
 * Finds a component by interface type, searching this object when none is given.
 */
using UnityEngine;

public abstract class MonoBehaviourBase : MonoBehaviour
{
    public I GetInterfaceComponent<I>(Component mb = null) where I : class
    {
        mb = mb == null ? this : mb;
        return mb.GetComponent(typeof(I)) as I;
    }
}
