/*
 * Picks the body rig that matches the configured device type and gives its head and hand
 * transforms to the client proxy at start. Head resolves the rig lazily, so the hand getters
 * return null until Head has been read. The active camera under the head is kept in a shared
 * static field.
 */
using UnityEngine;
using VRClient;

[System.Serializable]
public class VRBodyUnit
{
    public VRType deviceType;
    public Transform Head;
    public Transform LeftHand;
    public Transform RightHand;
}

[System.Serializable]
public class VRPlayerUnit
{
    public VRType deviceType;
    public VRBodyUnit[] VRBodyList;
    private VRBodyUnit RuntimeBodyUnit = null;

    public Transform Head
    {
        get
        {
            // If several entries match, the last one wins. If none match, the scan repeats on
            // every read.
            if (RuntimeBodyUnit == null)
            {
                foreach (var item in VRBodyList)
                {
                    if (deviceType == item.deviceType)
                    {
                        RuntimeBodyUnit = item;
                    }

                }
            }
            if (RuntimeBodyUnit != null)
                return RuntimeBodyUnit.Head;
            return null;
        }
    }
    public Transform LeftHand
    {
        get
        {
            // This stays null until the Head getter has resolved the rig.
            if (RuntimeBodyUnit != null)
                return RuntimeBodyUnit.LeftHand;
            return null;
        }
    }
    public Transform RightHand
    {
        get
        {
            if (RuntimeBodyUnit != null)
                return RuntimeBodyUnit.RightHand;
            return null;
        }
    }
}

public class VRPlayerAgent : MonoBehaviour
{
    [Header("player预制体配置")]
    public VRPlayerUnit playerUnit;

    public static Camera EyeCamera;
    // Use this for initialization
    void Start()
    {
        if (VRClientProxy.Instance != null)
        {
            // Head comes before the hands in this argument list, so it resolves the rig before
            // LeftHand and RightHand are read.
            VRClientProxy.Instance.RegisterBody(transform, playerUnit.Head, playerUnit.LeftHand, playerUnit.RightHand);//注册VR头盔，手柄信息
        }

        // The search covers the head and its active descendants.
        var tts = playerUnit.Head.GetComponentsInChildren<Transform>();
        foreach (var item in tts)
        {
            if (item.GetComponent<Camera>() != null && item.GetComponent<Camera>().isActiveAndEnabled)
            {
                Debug.Log(item.name);

                // If several enabled cameras are found, the last one in hierarchy order is kept.
                EyeCamera = item.GetComponent<Camera>();

            }
        }
    }

}
