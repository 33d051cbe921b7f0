/*
 * Gates a button behind a permission chosen by RMS_Type. Start checks that permission once. It
 * then makes sure the object has a transparent Image that ignores raycasts and an OBRORIO_DButton,
 * and it finds the shared hint UI. Without the permission, Update keeps the target button
 * non-interactable and turns raycasts on for the transparent image. Clicks on the image then go
 * through DButton and open a confirm prompt.
 */
using System.Runtime.CompilerServices;
using OBRORIO;
using OBRORIO.UI;
using UnityEngine;
using UnityEngine.UI;
using DALMEVIA.Jurisdiction;

/// <summary>
/// RMS按键
/// </summary>
public class OBRORIO_RMSButton : MonoBehaviour
{
    private Image originImage;
    /// <summary>
    /// Gets or adds an Image, then makes it fully transparent and ignore raycasts, so it is
    /// invisible and does not block input by default.
    /// </summary>
    public Image OriginImage
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if (originImage == null)
            {
                originImage = GetComponent<Image>();

                if (originImage == null)
                {
                    originImage = gameObject.AddComponent<Image>();
                }

                originImage.color = new Color(0f, 0f, 0f, 0f);
                originImage.raycastTarget = false;
            }

            return originImage;
        }
    }

    /// <summary>
    /// RMS类型枚举
    /// </summary>
    public enum RMSType
    {
        ClientState,
        Screenshot,
        BlankScreen,
        Monitor,
    }

    /// <summary>
    /// RMS类型
    /// </summary>
    public RMSType RMS_Type;

    /// <summary>
    /// 按钮控件
    /// </summary>
    public OBRORIO_ButtonBase target;

    private OBRORIO_DButton DButton;

    private static OBRORIO_Hint UIHint;

    private bool IsRMS;

    /// <summary>
    /// 生命周期函数：初始化调用函数
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        // This repeats the getter's setup eagerly, so Update can use the field directly without
        // going through the property.
        originImage = GetComponent<Image>();

        if (originImage == null)
        {
            originImage = gameObject.AddComponent<Image>();
        }

        originImage.color = new Color(0f, 0f, 0f, 0f);
        originImage.raycastTarget = false;

        // The permission is read only here, so it is not checked again for the life of the
        // component.
        switch (RMS_Type)
        {
            case RMSType.ClientState:
                IsRMS = JurisdictionManage.instans.IsJurisdiction(JurisdictionData.XueShengZhuangTai);
                break;
            case RMSType.Monitor:
                IsRMS = JurisdictionManage.instans.IsJurisdiction(JurisdictionData.JianKong);
                break;
            case RMSType.BlankScreen:
                IsRMS = JurisdictionManage.instans.IsJurisdiction(JurisdictionData.HeiPing);
                break;
            case RMSType.Screenshot:
                IsRMS = JurisdictionManage.instans.IsJurisdiction(JurisdictionData.JieTu);

                break;
            default:
                // An RMSType value outside the four listed ones throws here.
                throw new System.ArgumentOutOfRangeException();
        }

        // UIHint is static and shared by every instance, so only the first Start to run while it
        // is null looks it up through the parent UI manager.
        if (UIHint == null)
        {
            UIHint = (OBRORIO_Hint)OBRORIO_Kit.FindParent<OBRORIO_UIManager>(this.gameObject)
                .FindScript(OBRORIO_UIScript.UI_Hint);
        }

        DButton = GetComponent<OBRORIO_DButton>();

        if (DButton == null)
        {
            DButton = gameObject.AddComponent<OBRORIO_DButton>();
        }

        DButton.Event_Click.AddListener(OnClick);
    }

    /// <summary>
    /// 生命周期函数：按帧刷新函数
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // With screenshot permission and the server's blank screen on, this returns before any
        // gating takes place.
        if (RMS_Type == RMSType.Screenshot && IsRMS)
        {
            if (OBRORIO_Server.ServerInfo.IsBlankScreen)
            {
                return;
            }
        }

        // With permission, the target button is left alone.
        if (IsRMS)
        {
            return;
        }

        // Without permission, the button is forced non-interactable every frame, which overrides
        // any other code that enables it.
        if (target)
        {
            if (target.Interactable)
            {
                target.Interactable = false;
            }

            if (!target.Interactable)
            {
                // Turning raycasts on lets the invisible image catch clicks, which the gated
                // button no longer handles.
                originImage.raycastTarget = true;
            }
        }
    }

    /// <summary>
    /// 点击RMS按钮
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnClick()
    {
        // UIHint stays null if the lookup in Start found nothing, and then a click does nothing.
        if (UIHint)
        {
            UIHint.ShowMBSConfirmUI();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnDestroy()
    {
        // Destroying any one instance clears the shared reference. Other live instances then show
        // no prompt until a later Start looks the hint up again.
        if (UIHint)
        {
            UIHint = null;
        }
    }
}
