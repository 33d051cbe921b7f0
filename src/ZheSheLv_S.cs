/*
 * Stores one float, N, on a scene object; ChangeZheSheLv overwrites it.
 */
using UnityEngine;
public class ZheSheLv_S : MonoBehaviour
{
    public float N;

    public void ChangeZheSheLv(float n)
    {
        N = n;
    }
}
