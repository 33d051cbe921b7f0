using UnityEngine;

/// <summary>
/// Empty component: Unity still calls its empty Update every frame while enabled.
/// </summary>
public class NewBehaviourScript_S : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
