/*
 * Shows a one-second screenshot effect. OpenEffect activates the single instance and sets IsRun,
 * so CanScreenshot reports false until CloseEffect hides it again.
 */
using UnityEngine;
using OBRORIO;
using UnityEngine.UI;
public class OBRORIO_UIScreenshot : MonoBehaviour
{
    static OBRORIO_UIScreenshot ins;
    Image image;
    /// <summary>
    /// Uses the instance cached in Awake, otherwise searches the scene once.
    /// </summary>
    protected static OBRORIO_UIScreenshot Ins => ins ? ins : ins = GameObject.FindObjectOfType<OBRORIO_UIScreenshot>();
    public Image Image => image ? image : Init();
    public bool IsRun = false;
    private void Awake()
    {
        ins = this;
        Init();
    }
    Image Init()
    {
        // Starts hidden, so the effect appears only when opened.
        gameObject.SetActive(false);
        return null;
    }

    public static bool CanScreenshot
    {
        get
        {
            return !Ins.IsRun;
        }
    }

    public static void OpenEffect(Texture2D _texture2D)
    {
        Ins.OnOpenEffect();
    }
    public void OnOpenEffect()
    {
        gameObject.SetActive(true);
        IsRun = true;
        // Closes after one second of normal time.
        OBRORIO.OBRORIO_Kit.DelayedInvoke(this, 1f, CloseEffect, OBRORIO.TimeType.Normal);
    }

    public void OnDestroy()
    {
        ins = null;
    }
    void CloseEffect()
    {
        gameObject.SetActive(false);
        IsRun = false;
    }

}
