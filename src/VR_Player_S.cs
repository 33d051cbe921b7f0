/*
 * Holds a private path string, and its Start and Update do nothing.
 */
using UnityEngine;

public class VR_Player_S : MonoBehaviour
{
    private string path;

    private void Start()
    {
    }

    private void Update()
    {
    }

}
