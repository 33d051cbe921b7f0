/*
 * Subclasses PauseCanvas without adding or overriding anything.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseCanvas_ : PauseCanvas
{
}
