/*
 * Subclasses VRX without adding or overriding anything.
 */
using UnityEngine;

public class VRX_ : VRX
{
}
