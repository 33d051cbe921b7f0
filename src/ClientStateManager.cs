/*
 * Wraps the static ClientState in one lazily created shared instance, forwarding scene setup and
 * reading back the current mode, scene string and UI panel.
 */
using UnityEngine;

public class ClientStateManager
{
    private static ClientStateManager instance;

    public System.Action<OBRORIO.SceneMode> ModeEvent;
    public System.Action<string> SceneEvent;

    public ClientStateManager()
    {

    }

    public static ClientStateManager Instance
    {
        get
        {
            // The instance is created on first access, and later calls return the same object.
            if (instance == null)
            {
                instance = new ClientStateManager();
            }
            return instance;
        }
    }

    public void Init(string[] Scenes) // For connect scenemanager
    {
        // The scene names are passed on unchanged to ClientState.
        ClientState.InitClient(Scenes);
    }

    public GameObject MessageObj
    {
        get { return ClientState.ClientUIPanel; }
    }

    public OBRORIO.SceneMode GetCurrentMode()
    {
        return ClientState.CurrentMode;
    }

    public string GetCurrentScene()
    {
        return ClientState.CurrentString;
    }
}
