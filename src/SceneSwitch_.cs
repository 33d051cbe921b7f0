/*
 * Subclasses SceneSwitch without adding or overriding anything.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneSwitch_ : SceneSwitch
{
}
