/*
 * Holds one fixed string in a public static field.
 */
using UnityEngine;

internal class WaveVR_COMMITINFO
{
    public static string wavevr_version = "DEV_10.1.0.22";
}
