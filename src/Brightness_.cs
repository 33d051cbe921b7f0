/*
 * Subclasses Brightness without adding or overriding anything.
 */
using Baidu.VR;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Brightness_ : Brightness
{
}
