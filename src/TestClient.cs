/*
 * Test harness that starts the client with four scene names and logs each mode and scene event
 * next to the manager's current values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TestClient : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(LateBing());
        ClientStateManager.Instance.Init(new string[] {"空白1", "空白2","体素胰腺3","体素胰腺4" });
        ClientStateManager.Instance.ModeEvent += (mode) =>
        {
            Debug.Log(ClientStateManager.Instance.GetCurrentMode());
            Debug.Log(mode);
        };
        ClientStateManager.Instance.SceneEvent += (scene) =>
        {
            Debug.Log(ClientStateManager.Instance.GetCurrentScene());
            Debug.Log(scene);
        };
    }



    IEnumerator LateBing()
    {
        // Only waits three seconds; nothing follows the wait.
        yield return new WaitForSeconds(3f);

    }

    void Update()
    {

    }
}
