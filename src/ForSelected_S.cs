/*
 * Gives a GameObject one public float field, N.
 */
using UnityEngine;

public class ForSelected_S : MonoBehaviour
{
    public float N;

}
