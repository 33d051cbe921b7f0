/*
 * Holds this client's scene and mode in static fields and syncs them with a server over the
 * OBRORIO SDK. InitClient stores the scene list and hooks LoginInit to the login event, and also
 * calls it at once if OnLogin already fired, so the list is sent whichever comes first.
 * OnReceiveData updates the cached scene and mode from incoming keys and raises ClientStateManager
 * events. A TargetMessage key shows text on a panel under the main camera, and the camera
 * manager's CloseUI event hides it.
 */
using OBRORIO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;



public class ClientState : OBRORIO_SDKClient
{
    /// <summary>
    /// Set by OnLogin; lets InitClient tell whether the login event has already passed.
    /// </summary>
    static bool IsLogin = false;
    public static string[] TempScenes;
    public static SceneMode CurrentMode;
    public static string CurrentString = string.Empty;
    public static GameObject ClientUIPanel;

    protected override void OnLogin()
    {
        IsLogin = true;
    }

    private void Start()
    {
        DA_CameraManager.Inl.CloseUI += CloseUIPanel;
    }

    public static void InitClient(string[] Scenes)
    {
        TempScenes = Scenes;
        OBRORIO_Client.OnClientLogin += LoginInit;
        if (IsLogin == true)
        {
            Debug.Log("未开始，将在开始后继续发送");
            LoginInit();
        }
    }

    /// <summary>
    /// Reads TempScenes, so InitClient must run first. With scenes [A, B] it sends SceneList and
    /// takes A as the current scene; with none it sends an empty SceneName instead.
    /// </summary>
    static void LoginInit()
    {
        Debug.Log("LoginInit");
        OBRORIO_Data data = new OBRORIO_Data();
        if (TempScenes.Length > 0)
        { 
            CurrentString = TempScenes[0];
            Debug.Log("IsLogin");
            data.SetString("SceneList", TempScenes);
        }
        else
        {
            data.SetString("SceneName", string.Empty);
        }
        SendToServer(data);
        Debug.Log("SendToServer");
    }

    protected override void OnReceiveData(OBRORIO_Data _getData, ref OBRORIO_Data _setData)
    {
        if (_getData.CheckData("SceneName") == true)
        {
            Debug.Log(_getData.GetString("SceneName"));
            CurrentString = _getData.GetString("SceneName");
            ClientStateManager.Instance.SceneEvent(_getData.GetString("SceneName"));
        }
        if (_getData.CheckData("Mode") == true)
        {
            Debug.Log(_getData.GetInt("Mode"));
            CurrentMode = (SceneMode)_getData.GetInt("Mode");
            ClientStateManager.Instance.ModeEvent((SceneMode)_getData.GetInt("Mode"));
        }
        if (_getData.CheckData("TargetMessage") == true)
        {
            Debug.Log(_getData.GetString("TargetMessage"));
            ShowTeachersMessage(_getData.GetString("TargetMessage"));
        }
        // Unlike Mode and SceneName above, CurrentMode and CurrentScene raise events only when
        // they differ from the cached value, so repeated state reports don't re-fire handlers.
        if (_getData.CheckData("CurrentMode") == true)
        {
            if ((int)CurrentMode != _getData.GetInt("CurrentMode"))
            {
                CurrentMode = (SceneMode)_getData.GetInt("CurrentMode");
                ClientStateManager.Instance.ModeEvent(CurrentMode);
            }
        }
        if (_getData.CheckData("CurrentScene") == true)
        {
            if (CurrentString != _getData.GetString("CurrentScene"))
            {
                CurrentString = _getData.GetString("CurrentScene");
                ClientStateManager.Instance.SceneEvent(CurrentString);
            }
        }
    }

    void ShowTeachersMessage(string str)
    {
        if (ClientUIPanel == null)
        {
            // Built on first use and then reused; later messages only reactivate it and replace
            // the text of its first Text child.
            ClientUIPanel =Instantiate(Resources.Load("OBRORIO_Resources/ZLL/Button"),OBRORIO_OBRORIO.L_MainCamera.transform)as GameObject;
        }
        ClientUIPanel.SetActive(true);
        ClientUIPanel.GetComponentInChildren<Text>().text = str;
    }

    void CloseUIPanel()
    {
        if (ClientUIPanel != null)
        {
            ClientUIPanel.SetActive(false);
        }
    }

    private void Update()
    {
    }
}
