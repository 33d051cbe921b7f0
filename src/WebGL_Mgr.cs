/*
 * Keeps one persistent manager that runs the handshake between a WebGL build and its hosting page,
 * and owns a loading overlay. SendMessage_WebGL creates a session key and sends it to the page
 * through Application.ExternalCall. ReadMessage takes the JSON reply, decrypts the configuration
 * and viewport size, and either verifies the reply in CheckKey or, in local test, goes straight
 * on. Once the canvas has a real size, CT_CheckingScreen sets IsReady_WebGL, applies the
 * resolution and hides the overlay. Uploads take a screenshot and wait for an Evt_SaveLabData
 * subscriber to hand back bytes through SaveData before posting both. Log output is buffered until
 * config.isTest is set.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public partial class WebGL_Mgr : MonoBehaviour
{
    /// <summary>
    /// Chooses which reply type SendMessage_WebGL fakes and ReadMessage parses; Library matches
    /// neither branch.
    /// </summary>
    private enum LabModel
    {
        TongBu,
        Discovery,
        Library,
    }

    /// <summary>
    /// Picks which section of the decrypted Configuration ReadMessage copies into config_Subject.
    /// </summary>
    private enum LabSubject
    {
        Phy,
        Chm,
        Garteria,
    }

    private enum ActiveState
    {
        Opened,
        Opening,
        Closed,
        Closing,
    }

    /// <summary>
    /// Callback type run by the WaitForSeconds coroutine helper.
    /// </summary>
    private delegate void Fun();
    public delegate void Load();
    public delegate void Save(string name);
    public delegate void ChangeName(string name);
    /// <summary>
    /// doesInit is true when the resolution is first applied after entering the scene, and false
    /// for every later resize found by Update_Screen.
    /// </summary>
    public delegate void ChangeScreenSize(bool doesInit);

    /// <summary>
    /// Set by the first instance to run Init_Singleton; any later instance destroys its own
    /// GameObject.
    /// </summary>
    public static WebGL_Mgr instance;

    [SerializeField, Header("State")] private LabModel labModel;
    [SerializeField] private LabSubject labSubject;
    /// <summary>
    /// When set, SendMessage_WebGL builds a reply itself and passes it to ReadMessage, so the key
    /// request and CheckKey are skipped.
    /// </summary>
    [SerializeField] private bool isLocalTest;
    /// <summary>
    /// False from Awake until CT_CheckingScreen sees a sized canvas; after that, SendMessage_WebGL
    /// no longer repeats the handshake.
    /// </summary>
    public bool IsReady_WebGL { get; private set; }
    public event Load Evt_LoadLabData;

    public string SyName { get; private set; }
    /// <summary>
    /// Filled only by SaveData and sent as syDataBytes in the next upload.
    /// </summary>
    public byte[] SyData { get; private set; }
    public event Save Evt_SaveLabData;
    /// <summary>
    /// Ct_UploadLabData polls this every frame after raising Evt_SaveLabData, and only SaveData
    /// clears it, so an upload stalls until SaveData is called.
    /// </summary>
    private bool isWriting;

    /// <summary>
    /// The Discovery reply overwrites both IDs, and OpenUploadInterface sends them to the page as
    /// JSON.
    /// </summary>
    [SerializeField, Header("UserData")] private GarveTec.SyID syID;
    private int isStudy;
    /// <summary>
    /// Used as both AES key and IV for strReady. In TongBu it is built from Lab3D.titleNamePY; in
    /// Discovery the key request returns it.
    /// </summary>
    private string titleNameKey;
    /// <summary>
    /// A 32-character session key made in SendMessage_WebGL; it decrypts the reply's key field and
    /// is spliced into the digest input.
    /// </summary>
    private string strKey;
    [HideInInspector] public string strReady;
    private string strAppIDX;
    /// <summary>
    /// Holds the encrypted key field from the reply until CheckKey replaces it with its decryption.
    /// </summary>
    private string strWebReturn;
    /// <summary>
    /// The digest of a constant string, used as the AES IV when CheckKey decrypts strWebReturn.
    /// </summary>
    private readonly string strIV = GarveTec.EncryptHelper.MD5("<APP_SECRET>");
    /// <summary>
    /// A digest appended after five dashes to the string CheckKey hashes.
    /// </summary>
    private readonly string strIP = GarveTec.EncryptHelper.MD5("192.168.50.7");
    public event ChangeName Evt_ChangeName;

    /// <summary>
    /// Sent with every httpTool request; it is replaced by the Discovery reply or by GetToken.
    /// </summary>
    [SerializeField, Header("Http")] private string token;
    /// <summary>
    /// Replaced by the decrypted configuration in ReadMessage; its isTest flag decides whether Log
    /// and LogError print or buffer.
    /// </summary>
    [SerializeField] private GarveTec.Configuration config;
    private GarveTec.Configuration_Subject config_Subject;
    private readonly GarveTec.HttpTool httpTool = new GarveTec.HttpTool();

    [SerializeField, Header("Resources")] private bool useAssetBundle;
    [SerializeField] private Font font_Default;
    /// <summary>
    /// While this is null, ChangeFont queues objects in list_Objs_Load instead of changing them.
    /// </summary>
    private Font font_Lab;
    private GameObject go_Labroom;
    private readonly List<GameObject> list_Objs_Load = new List<GameObject>();

    /// <summary>
    /// The target size: it starts at the current Screen size, is overwritten by the reply's
    /// viewport, and later follows the actual Screen size in Update_Screen.
    /// </summary>
    private int width_Screen;
    private int height_Screen;
    /// <summary>
    /// Lets Update_Screen compare sizes; it stays false until the first resolution is applied and
    /// is paused while a resize is being settled.
    /// </summary>
    private bool isChecking_Screen;
    public event ChangeScreenSize OnScreenChanged;

    [SerializeField, Header("UI")] private GameObject canvas_WebGL;
    [SerializeField, Header("Mask")] private GameObject panel_Mask;
    private Image image_Mask;
    [SerializeField] private Color color_Mask;
    /// <summary>
    /// Cached panel state, so UI_Mask_SetState calls SetActive only when the state really changes.
    /// </summary>
    private bool isActive_Mask;
    [SerializeField, Header("Download")] private GameObject panel_Download;
    [SerializeField] private Slider slider_Progress;
    private bool isActive_Download;
    [SerializeField, Header("Message")] private GameObject panel_Message;
    [SerializeField] private Text text_Message;
    [SerializeField] private Text text_Log;
    [SerializeField] private GameObject panel_Prompts;
    [SerializeField] private GameObject panel_Pool;
    private GameObject prefab_Prompt;
    /// <summary>
    /// The curve value is multiplied by this to give the prompt's vertical offset.
    /// </summary>
    [SerializeField] private float offsetY_Prompt;
    /// <summary>
    /// Length of one prompt animation in unscaled seconds.
    /// </summary>
    [SerializeField] private float time_Prompt;
    [SerializeField] private AnimationCurve curve_Prompt;
    /// <summary>
    /// Cooldown after UI_ShowPrompt, during which further calls are dropped.
    /// </summary>
    [SerializeField] private float delay_Prompt;
    [SerializeField] private bool canPrompt;
    [SerializeField] private Gradient gdt_Prompt;
    /// <summary>
    /// Messages held back while config.isTest is false, printed all at once when it turns true.
    /// </summary>
    private List<string> list_Log = new List<string>();
    private List<string> list_Error = new List<string>();

    /// <summary>
    /// Order matters: UI_Init needs the serialized panels, and forcing isTest off here makes every
    /// message before the reply go into the buffers.
    /// </summary>
    private void Awake()
    {
        Init_Singleton();
        IsReady_WebGL = false;
        config.isTest = false;
        Init_Screen();
        UI_Init();
    }

    private void Start()
    {
    }

    private void Update()
    {
        Update_Screen();
    }

    /// <summary>
    /// Keeps the first instance and keeps it across scene loads.
    /// </summary>
    private void Init_Singleton()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }

        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// 调用网页Exe函数，向网页发送消息，当前项目下只有向网页请求资源才会用到
    /// </summary>
    public void SendMessage_WebGL()
    {
        // Once ready, a call does not start a new handshake. It only reapplies the lab font in
        // TongBu and sets the Lab3D flags after 0.03 s.
        if (IsReady_WebGL)
        {
            if (labModel == LabModel.TongBu)
                ChangeFont_SceneObjs();

            StartCoroutine(WaitForSeconds(0.03f, () =>
            {
                Lab3D.isDogFound = true;
                Lab3D.isUnlocked = true;
            }));
            return;
        }

        Log("WebGL尚未就绪");
        Log("生成密钥");
        // A GUID string has 36 characters with four hyphens. For example, a1b2c3d4-e5f6-...
        // becomes a1b2c3d40e5f60... and the first 32 characters are kept.
        strKey = System.Guid.NewGuid().ToString();
        strKey = strKey.Replace('-', '0');
        strKey = strKey.Substring(0, 32);

        // The key must be exactly 16 characters. A shorter name is repeated and cut: "abc" repeats
        // six times to 18 characters, which gives "abcabcabcabcabca". A longer name is cut to 16,
        // and an empty name stops the handshake before anything is sent.
        if (labModel == LabModel.TongBu)
        {
            if (Lab3D.titleNamePY.Length < 16)
            {
                if (Lab3D.titleNamePY.Length == 0)
                {
                    LogError("实验名称为空！");
                    return;
                }

                titleNameKey = string.Empty;
                while (titleNameKey.Length < 16)
                    titleNameKey += Lab3D.titleNamePY;

                titleNameKey = titleNameKey.Substring(0, 16);
            }
            else
                titleNameKey = Lab3D.titleNamePY.Substring(0, 16);
        }

        // The page receives the session key as the MesInfo of an AlertMes JSON.
        var amw = new GarveTec.AlertMes();
        amw.MesTitle = "提示";
        amw.MesInfo = strKey;
        Application.ExternalCall("SendMessageToWeb", JsonUtility.ToJson(amw));

        // Outside local test the reply arrives later as a message into ReadMessage.
        if (!isLocalTest)
            return;

        // Fakes a TongBu reply with an 800x450 viewport and the current config encrypted, so
        // ReadMessage runs its normal parsing.
        if (labModel == LabModel.TongBu)
        {
            var tbm = new GarveTec.TongBuMes();
            tbm.key = "KeyGetHis";
            tbm.viewWidth = 800;
            tbm.viewHeight = 450;
            tbm.config = GarveTec.EncryptHelper.AESEncrypt(
                JsonUtility.ToJson(config), "<AES_KEY>", "<AES_IV>");
            var rdd = JsonUtility.ToJson(tbm);
            ReadMessage(rdd);
        }
        else if (labModel == LabModel.Discovery)
        {
            // Fakes a Discovery reply from the serialized IDs; with isLocalTest set, ReadMessage
            // then goes straight to Ct_HttpDownload.
            var dsm = new GarveTec.DiscoveryMes();
            dsm.key = "KeyGetHis";
            dsm.userID = syID.userID;
            dsm.syID = syID.syID;
            dsm.syName = "LocalTest";
            dsm.isStudy = 0;
            dsm.token = "Token";
            dsm.viewWidth = 800;
            dsm.viewHeight = 450;
            dsm.config = GarveTec.EncryptHelper.AESEncrypt(
                JsonUtility.ToJson(config), "<AES_KEY>", "<AES_IV>");
            var rdd = JsonUtility.ToJson(dsm);
            ReadMessage(rdd);
        }
    }

    /// <summary>
    /// 当网页向Exe发送消息，Exe执行的函数
    /// </summary>
    /// <param name="message"></param>
    private void ReadMessage(string message)
    {
        Log("收到网页消息");

        // Parsing happens inside a try block. Any exception is logged and rethrown, so the key
        // check or scene entry never runs on a bad reply.
        if (labModel == LabModel.TongBu)
        {
            try
            {
                var jm = JsonUtility.FromJson<GarveTec.TongBuMes>(message);
                Log("TongBu：消息解析");
                strWebReturn = jm.key;
                width_Screen = jm.viewWidth;
                height_Screen = jm.viewHeight;
                Log("宽高：" + width_Screen);
                Log("宽高：" + height_Screen);
                // This also swaps in the received isTest flag, which decides from here on whether
                // buffered messages print.
                config = JsonUtility.FromJson<GarveTec.Configuration>(
                    GarveTec.EncryptHelper.AESDecrypt(jm.config, "<AES_KEY>", "<AES_IV>"));
                Log("配置解析完成");
                if (labSubject == LabSubject.Phy)
                    config_Subject = config.config_Phy;
                else if (labSubject == LabSubject.Chm)
                    config_Subject = config.config_Chm;
                else if (labSubject == LabSubject.Garteria)
                    config_Subject = config.config_Garteria;
            }
            catch (System.Exception e)
            {
                LogError("解析错误！" + e);
                throw;
            }

            // A live TongBu reply is checked with the titleNameKey built in SendMessage_WebGL and
            // strReady as it stands. Local test enters the scene without downloading.
            if (!isLocalTest)
                CheckKey();
            else
                EnterScene();
        }
        else if (labModel == LabModel.Discovery)
        {
            // Besides the fields TongBu reads, a Discovery reply also carries the IDs, lab name,
            // isStudy and token used by the key request and uploads.
            try
            {
                var dm = JsonUtility.FromJson<GarveTec.DiscoveryMes>(message);
                Log("Discovery：消息解析");
                strWebReturn = dm.key;
                syID.userID = dm.userID;
                syID.syID = dm.syID;
                SyName = dm.syName;
                isStudy = dm.isStudy;
                token = dm.token;
                width_Screen = dm.viewWidth;
                height_Screen = dm.viewHeight;
                Log("宽高：" + width_Screen);
                Log("宽高：" + height_Screen);
                config = JsonUtility.FromJson<GarveTec.Configuration>(
                    GarveTec.EncryptHelper.AESDecrypt(dm.config, "<AES_KEY>", "<AES_IV>"));
                Log("配置解析完成");
                if (labSubject == LabSubject.Phy)
                    config_Subject = config.config_Phy;
                else if (labSubject == LabSubject.Chm)
                    config_Subject = config.config_Chm;
                else if (labSubject == LabSubject.Garteria)
                    config_Subject = config.config_Garteria;
            }
            catch (System.Exception e)
            {
                LogError("解析错误！" + e);
                throw;
            }

            // A live Discovery reply must first fetch strReady and titleNameKey from the server
            // before CheckKey can run.
            if (!isLocalTest)
                StartCoroutine(Ct_GetKey_Discovery());
            else
                StartCoroutine(Ct_HttpDownload());
        }
    }


    /// <summary>
    /// Sends a GET to config.url_Key with the lab ID, user ID and isStudy as query parameters. On a
    /// "success" reply it stores the two key parts and calls CheckKey.
    /// </summary>
    private IEnumerator Ct_GetKey_Discovery()
    {
        Log("请求实验密钥");
        var url = $"{config.url_Key}?sy_ID={syID.syID}&user_ID={syID.userID}&isStudy={isStudy}";
        var ret_GetKey = string.Empty;
        yield return StartCoroutine(httpTool.GetWebData(url, token, (s) => ret_GetKey = s));

        // httpTool reports network failures as text starting with "Error"; the upload path below
        // checks for the same prefix.
        if (ret_GetKey.StartsWith("Error"))
        {
            LogError($"网络错误！\n{ret_GetKey}");
            yield break;
        }

        var ret = JsonUtility.FromJson<GarveTec.RetMes<GarveTec.SyKey>>(ret_GetKey);
        // Any other msg only logs an error; no message is shown to the user.
        if (ret.msg != "success")
        {
            LogError($"请求链接错误！\n{ret.code}\n{ret.msg}");
            yield break;
        }

        strReady = ret.data.strReady;
        titleNameKey = ret.data.titleNameKey;
        Log("密钥获取成功");
        CheckKey();
    }

    /// <summary>
    /// Passes only if the MD5 of a spliced string equals the decrypted reply key. The spliced
    /// string is the first 9 characters of the decrypted strReady, then the 32-character strKey,
    /// then characters 9 to 31, then five dashes and strIP. If strReady decrypts to fewer than 32
    /// characters, Substring throws; the catch block logs it and the check fails.
    /// </summary>
    private void CheckKey()
    {
        Log("开始效验");
        var debug = false;

        try
        {
            strWebReturn = GarveTec.EncryptHelper.AESDecrypt(strWebReturn, strKey, strIV);
            strAppIDX = GarveTec.EncryptHelper.AESDecrypt(strReady, titleNameKey, titleNameKey);
            strAppIDX = strAppIDX.Substring(0, 9) + strKey + strAppIDX.Substring(9, 23) + "-----" + strIP;
            var md5 = GarveTec.EncryptHelper.MD5(strAppIDX);
            if (strWebReturn == md5)
                debug = true;
            else
            {
                LogError("返回值不匹配");
                LogError("效验失败");
            }
        }
        catch (System.Exception e)
        {
            LogError("磁力链效验:" + e);
        }

        // On failure the message is shown over the mask, the download panel is hidden, and nothing
        // is downloaded.
        if (!debug)
        {
            LogError("磁力链效验错误！");
            UI_ShowMessage("效验失败！");
            return;
        }

        Log("磁力链效验正确！");
        StartCoroutine(Ct_HttpDownload());
    }

    /// <summary>
    /// 进入场景时调用网页Exe函数
    /// </summary>
    private void EnterScene()
    {
        // Tells the page through ExternalCall that the scene is entered, then waits for the canvas
        // layout before marking ready.
        Log(string.Format("虚拟仿真界面加载完成：{0}", Time.time));
        Application.ExternalCall("EnterScene", "success");
        StartCoroutine(CT_CheckingScreen());
    }

    /// <summary>
    /// Polls at the end of each frame until the canvas RectTransform is larger than 1x1 in both
    /// axes, so the resolution and overlay changes run only after layout.
    /// </summary>
    private IEnumerator CT_CheckingScreen()
    {
        var rect_Canvas = canvas_WebGL.GetComponent<RectTransform>();
        var wait = new WaitForEndOfFrame();

        while (!(rect_Canvas.sizeDelta.x > 1f && rect_Canvas.sizeDelta.y > 1f))
            yield return wait;

        Log("画布尺寸就绪");
        IsReady_WebGL = true;
        Lab3D.isDogFound = true;
        Lab3D.isUnlocked = true;
        // Applies the viewport size taken from the reply.
        EnterScreen_Screen();
        UI_EnterScene();
    }

    /// <summary>
    /// 向后台发送上传实验界面数据
    /// </summary>
    public void OpenUploadInterface()
    {
        // Sends the current user and lab IDs so the page can open its upload dialog.
        Application.ExternalCall("OpenUploadInterface", JsonUtility.ToJson(syID));
    }

    /// <summary>
    /// 调用Unity上传实验界面数据
    /// </summary>
    private void StartUpload(string message)
    {
        // Of the parsed DiscoveryMes, only syName, syID and userID are used. The new name goes to
        // Evt_ChangeName listeners before the upload starts.
        var upload_Data = JsonUtility.FromJson<GarveTec.DiscoveryMes>(message);

        SyName = upload_Data.syName;
        if (Evt_ChangeName != null)
            Evt_ChangeName(SyName);

        StartCoroutine(Ct_UploadLabData(upload_Data.syID, upload_Data.userID));
    }

    private IEnumerator Ct_UploadLabData(int syID_Upload, int userID_Upload)
    {
        // A fully transparent mask blocks input during the upload without hiding the view.
        UI_Mask_SetState(true, new Color(1, 1, 1, 0));

        var rect = new Rect(0, 0, Screen.width, Screen.height);
        Texture2D texture = new Texture2D((int)rect.width, (int)rect.height);
        // ReadPixels must run after the frame is rendered. The texture is sized to the screen as
        // it was before the wait.
        yield return new WaitForEndOfFrame();

        texture.ReadPixels(rect, 0, 0);
        texture.Apply();

        var bytes = texture.EncodeToPNG();

        // The subscriber is expected to write its data through SaveData. With no subscriber, the
        // upload goes on with whatever SyData already holds, which may be null.
        if (Evt_SaveLabData != null)
        {
            isWriting = true;
            Evt_SaveLabData(SyName);

            while (isWriting)
                yield return new WaitForEndOfFrame();
        }
        else
            LogError("未注册保存实验数据事件！");

        var syModel = new GarveTec.SyModel();
        syModel.syID = syID_Upload;
        syModel.userID = userID_Upload;
        syModel.syPicBytes = bytes;
        syModel.syDataBytes = SyData;
        Log("上传实验数据");
        var data_ToJson = JsonUtility.ToJson(syModel);

        var ret_Upload = string.Empty;
        // Posts the screenshot PNG and the lab data as one JSON body to config.url_Upload.
        yield return StartCoroutine(httpTool.PostWebData(config.url_Upload, token, data_ToJson, (s) => ret_Upload = s));

        // Each exit path hides the mask and shows a prompt directly, without the UI_ShowPrompt
        // cooldown.
        if (ret_Upload.StartsWith("Error"))
        {
            LogError("上传失败：" + ret_Upload);
            UI_Mask_SetState(false, color_Mask);
            UI_Message_ShowPrompt("网络错误！");
            yield break;
        }

        Log("上传返回：" + ret_Upload);
        var ret = JsonUtility.FromJson<GarveTec.RetMes<GarveTec.SyID>>(ret_Upload);
        if (ret.msg != "success")
        {
            LogError("上传错误：" + ret.code);
            UI_Mask_SetState(false, color_Mask);
            UI_Message_ShowPrompt("上传失败！");
            yield break;
        }

        Log("上传成功");
        UI_Mask_SetState(false, color_Mask);
        UI_Message_ShowPrompt("上传成功！");
    }

    /// <summary>
    /// Completes the save handshake: it stores the bytes and releases the wait loop in
    /// Ct_UploadLabData.
    /// </summary>
    public void SaveData(byte[] data)
    {
        SyData = data;
        isWriting = false;
    }

    #region Object
    /// <summary>
    /// Flips the lab room's active state; does nothing if go_Labroom is null.
    /// </summary>
    public void ChangeState_Labroom()
    {
        if (go_Labroom != null)
            go_Labroom.SetActive(!go_Labroom.activeSelf);
    }

    public void SetState_Labroom(bool state)
    {
        if (go_Labroom != null)
            go_Labroom.SetActive(state);
    }
    #endregion

    #region Font
    /// <summary>
    /// Applies font_Lab recursively to every root object of the active scene; returns early while
    /// no lab font is set.
    /// </summary>
    private void ChangeFont_SceneObjs()
    {
        if (font_Lab == null)
            return;

        var activeScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene();
        var objs = activeScene.GetRootGameObjects();
        for (int i = 0; i < objs.Length; i++)
            ChangeFont(objs[i]);
    }

    /// <summary>
    /// With font_Lab set, each queued object gets the font and the queue is emptied.
    /// </summary>
    private void ChangeFont_ListObjs()
    {
        for (int i = 0; i < list_Objs_Load.Count; i++)
            ChangeFont(list_Objs_Load[i]);

        if (list_Objs_Load.Count > 0)
            list_Objs_Load.Clear();
    }

    /// <summary>
    /// Null objects are ignored. Without a lab font, the object is kept in the queue for later.
    /// </summary>
    public void ChangeFont(GameObject go)
    {
        if (go == null)
            return;

        if (font_Lab == null)
        {
            list_Objs_Load.Add(go);
            return;
        }

        ChangeFont(go.transform, font_Lab);
    }

    /// <summary>
    /// Walks the whole hierarchy below tr. A TextMesh also gets its Renderer material swapped for
    /// the font's material, because the mesh text draws from that material's texture.
    /// </summary>
    private void ChangeFont(Transform tr, Font font)
    {
        if (tr.GetComponent<Text>() != null)
            tr.GetComponent<Text>().font = font;

        if (tr.GetComponent<TextMesh>() != null)
        {
            tr.GetComponent<TextMesh>().font = font;
            tr.GetComponent<Renderer>().material = font.material;
        }

        for (int i = 0; i < tr.childCount; i++)
            ChangeFont(tr.GetChild(i), font);
    }

    /// <summary>
    /// Builds a slash-separated path from the root, such as "Root/Panel/Label".
    /// </summary>
    private string GetObjectPath(Transform tr)
    {
        if (tr.parent == null)
            return tr.gameObject.name;
        else
            return $"{GetObjectPath(tr.parent)}/{tr.gameObject.name}";
    }
    #endregion

    #region Screen
    /// <summary>
    /// Checking starts off, so Update_Screen does nothing until EnterScreen_Screen enables it.
    /// </summary>
    private void Init_Screen()
    {
        isChecking_Screen = false;

        width_Screen = Screen.width;
        height_Screen = Screen.height;
        Log(string.Format("分辨率初始化：{0},{1}", width_Screen, height_Screen));
    }

    /// <summary>
    /// After 0.05 s, sets the windowed resolution to the reply's viewport, starts resize checking
    /// and raises OnScreenChanged(true).
    /// </summary>
    private void EnterScreen_Screen()
    {
        Log(string.Format("当前分辨率：{0},{1}", Screen.width, Screen.height));
        StartCoroutine(WaitForSeconds(0.05f, () =>
         {
             Log(string.Format("设置分辨率：{0},{1}", width_Screen, height_Screen));
             Screen.SetResolution(width_Screen, height_Screen, false);
             isChecking_Screen = true;
             if (OnScreenChanged != null)
                 OnScreenChanged(true);
         }));
    }

    private void Update_Screen()
    {
        // Resizes are only tracked in TongBu mode.
        if (labModel != LabModel.TongBu || !isChecking_Screen)
            return;

        if (width_Screen != Screen.width || height_Screen != Screen.height)
        {
            // Checking pauses while a resize is pending, so a mismatch that lasts several frames
            // starts only one coroutine. For example, going from 800x450 to 1024x576 stores the
            // new size 0.05 s later and raises OnScreenChanged(false).
            isChecking_Screen = false;
            StartCoroutine(WaitForSeconds(0.05f, () =>
            {
                isChecking_Screen = true;
                width_Screen = Screen.width;
                height_Screen = Screen.height;
                Log(string.Format("屏幕分辨率更改：{0},{1}", width_Screen, height_Screen));
                if (OnScreenChanged != null)
                    OnScreenChanged(false);
            }));
        }
    }
    #endregion

    #region UI
    /// <summary>
    /// UI_Canvas_Init must run first, since the other panels live under canvas_WebGL.
    /// </summary>
    private void UI_Init()
    {
        UI_Canvas_Init();
        UI_Mask_Init();
        UI_Download_Init();
        UI_Message_Init();
    }

    /// <summary>
    /// Any non-null message also raises the mask and hides the download panel, even an empty one.
    /// </summary>
    void UI_ShowMessage(string message)
    {
        UI_Message_ShowMes(message);
        if (message != null)
        {
            UI_Mask_SetState(true, color_Mask);
            UI_Download_SetState(false);
        }
    }

    private void UI_StartDownloading()
    {
        UI_Mask_SetState(true, color_Mask);
        UI_Download_SetState(true);
        UI_Message_ShowMes(string.Empty);
    }

    private void UI_EnterScene()
    {
        UI_Mask_SetState(false, color_Mask);
        UI_Download_SetState(false);
        UI_Message_ShowMes(string.Empty);
    }

    /// <summary>
    /// Rate-limited: after showing a prompt, calls are dropped for delay_Prompt seconds, in scaled
    /// time.
    /// </summary>
    private void UI_ShowPrompt(string message)
    {
        if (!canPrompt)
            return;

        UI_Message_ShowPrompt(message);
        canPrompt = false;
        StartCoroutine(WaitForSeconds(delay_Prompt, () => canPrompt = true));
    }

    private void UI_Canvas_Init()
    {
        UI_Canvas_SetState(true);
        // The high sorting order draws this canvas above canvases with a lower order. The 800x450
        // reference matches the viewport used in local-test replies.
        canvas_WebGL.GetComponent<Canvas>().sortingOrder = 30005;

        var canvasScaler = canvas_WebGL.GetComponent<CanvasScaler>();
        canvasScaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
        canvasScaler.referenceResolution = new Vector2(800, 450);
        canvasScaler.screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;
    }

    void UI_Canvas_SetState(bool isActive)
    {
        canvas_WebGL.SetActive(isActive);
    }

    private void UI_Mask_Init()
    {
        // The mask's raycast target lets it block clicks to the UI underneath.
        image_Mask = panel_Mask.GetComponent<Image>();
        image_Mask.raycastTarget = true;
        // The cached flag is set opposite to the requested state, so the next call always runs
        // SetActive, whatever the panel's state in the scene. UI_Download_Init does the same with
        // the opposite values.
        isActive_Mask = false;
        UI_Mask_SetState(true, color_Mask);
    }

    void UI_Mask_SetState(bool isActive, Color color)
    {
        // Color is applied only when activating; hiding keeps the last color.
        if (isActive)
            image_Mask.color = color;

        if (isActive != isActive_Mask)
        {
            panel_Mask.SetActive(isActive);
            isActive_Mask = isActive;
        }
    }

    private void UI_Download_Init()
    {
        slider_Progress.interactable = false;
        isActive_Download = true;
        UI_Download_SetState(false);
    }

    void UI_Download_SetState(bool isActive)
    {
        if (isActive == isActive_Download)
            return;

        panel_Download.SetActive(isActive);
        isActive_Download = isActive;
    }

    void UI_Download_ShowProgress(float progress)
    {
        slider_Progress.value = progress;
    }

    private void UI_Message_Init()
    {
        panel_Message.SetActive(true);

        text_Message.raycastTarget = false;
        UI_Message_ShowMes(string.Empty);

        text_Log.raycastTarget = false;
        UI_Message_ShowLog(string.Empty);

        panel_Prompts.SetActive(true);
        panel_Pool.SetActive(true);

        prefab_Prompt = Resources.Load<GameObject>("WebGL/UI/Prompt");
    }

    void UI_Message_ShowMes(string message)
    {
        // An empty string hides the text object instead of showing a blank label.
        if (message == string.Empty)
        {
            text_Message.gameObject.SetActive(false);
            return;
        }

        text_Message.gameObject.SetActive(true);
        text_Message.text = message;
    }

    void UI_Message_ShowLog(string message)
    {
        if (message == string.Empty)
        {
            text_Log.gameObject.SetActive(false);
            return;
        }

        text_Log.gameObject.SetActive(true);
        text_Log.text = message;
    }

    /// <summary>
    /// Reuses the first pooled prompt, or instantiates the Resources prefab when the pool is empty.
    /// It then moves the prompt under panel_Prompts at the origin and starts its animation.
    /// </summary>
    void UI_Message_ShowPrompt(string message)
    {
        Transform tr;
        if (panel_Pool.transform.childCount < 1)
            tr = Instantiate(prefab_Prompt).transform;
        else
            tr = panel_Pool.transform.GetChild(0);

        tr.gameObject.SetActive(true);
        tr.SetParent(panel_Prompts.transform);
        tr.localPosition = Vector3.zero;
        tr.localScale = Vector3.zero;
        tr.localScale = Vector3.one;
        tr.GetComponent<Text>().text = message;
        StartCoroutine(Ct_Propmt(tr.gameObject));
    }

    /// <summary>
    /// Uses unscaled time, so prompts still animate when timeScale is 0. For example, with
    /// time_Prompt = 2, after 1 s the ratio is 0.5: y is the curve at 0.5 times offsetY_Prompt, and
    /// the color is the gradient at 0.5. At a ratio of 1 or more, the prompt goes back to the pool,
    /// inactive.
    /// </summary>
    private IEnumerator Ct_Propmt(GameObject go_Propmt)
    {
        Text text = go_Propmt.GetComponent<Text>();
        float time_Current = 0, time_Ratio = 0;
        Vector3 position_Offset = go_Propmt.transform.localPosition;

        while (true)
        {
            time_Current += Time.unscaledDeltaTime;
            time_Ratio = time_Current / time_Prompt;

            if (time_Ratio >= 1)
                break;

            position_Offset.y = curve_Prompt.Evaluate(time_Ratio) * offsetY_Prompt;
            go_Propmt.transform.localPosition = position_Offset;
            text.color = gdt_Prompt.Evaluate(time_Ratio);

            yield return null;
        }

        go_Propmt.transform.SetParent(panel_Pool.transform);
        go_Propmt.SetActive(false);
    }
    #endregion

    /// <summary>
    /// While isTest is false, messages pile up in list_Log with no limit. The first call after it
    /// turns true prints the backlog before its own message.
    /// </summary>
    private void Log(string message)
    {
        if (!config.isTest)
        {
            list_Log.Add(message);
            return;
        }

        if (list_Log.Count > 0)
        {
            for (int i = 0; i < list_Log.Count; i++)
            {
                Debug.Log(list_Log[i]);
            }

            list_Log.Clear();
        }

        Debug.Log(message);
    }

    /// <summary>
    /// Errors use a separate buffer, so a backlog prints logs and errors as separate batches.
    /// </summary>
    private void LogError(string message)
    {
        if (!config.isTest)
        {
            list_Error.Add(message);
            return;
        }

        if (list_Error.Count > 0)
        {
            for (int i = 0; i < list_Error.Count; i++)
            {
                Debug.LogError(list_Error[i]);
            }

            list_Error.Clear();
        }

        Debug.LogError(message);
    }

    /// <summary>
    /// Runs fun after the delay, measured in scaled time; a null callback is ignored.
    /// </summary>
    private IEnumerator WaitForSeconds(float time, Fun fun)
    {
        yield return new WaitForSeconds(time);
        if (fun != null)
            fun();
    }

    public void Test_Get()
    {
    }

    public void Test_Post()
    {
    }

    /// <summary>
    /// Posts form-encoded login fields with no token and stores the token from the parsed reply. A
    /// reply starting with "Error" shows a network message instead.
    /// </summary>
    IEnumerator GetToken()
    {
        var uri = "http://cas.example:8080/sy_cas/setting/verify";
        var data = "username=<USERNAME>&cred=<CREDENTIAL>&clientType=1";
        var ret_Get_Token = string.Empty;
        yield return StartCoroutine(httpTool.PostWebData(uri, string.Empty, data, (s) => ret_Get_Token = s));

        if (ret_Get_Token.StartsWith("Error"))
        {
            LogError("z_sy_accountlogin_cx网络错误！");
            UI_Message_ShowMes("网络错误！");
            yield break;
        }

        var ret = GarveTec.DataBase<GarveTec.RetDataToken>.CreateModelFromJSON(ret_Get_Token);
        token = ret.token;
        Log("Token获取成功");
    }
    
    /// <summary>
    /// Can be run from the component's context menu in the Inspector. It shows a sample prompt,
    /// then fetches a token and prints it.
    /// </summary>
    [ContextMenu("Test")]
    void Test()
    {
        UI_ShowPrompt("提示文本");
        StartCoroutine(Ct_Test());
    }

    private IEnumerator Ct_Test()
    {
        yield return new WaitForEndOfFrame();

        Debug.Log("测试按钮");
        yield return StartCoroutine(GetToken());

        Debug.Log(token);
    }
}
