/*
 * Fades one camera's view toward black and back by tinting a sprite in front of it, and runs
 * queued callbacks when a fade ends. OpenEye and CloseEye set the start alpha and the sign of off.
 * OnRenderImage then steps colorA by off each rendered frame between 0 and 0.9, flips off at
 * either bound, sets GetEyeType to close or open and drains the callback list. While a fade runs
 * GetEyeType reads run and new fades or UpdateTime changes are ignored.
 */
using System;
using System.Collections.Generic;
using DeviceAdaption;
using UnityEngine;

public class DA_GLEye : MonoBehaviour
{
    public static DA_GLEye ins;

    private readonly float closeColorA = 0.9f;
    private readonly List<Action> eye = new List<Action>();
    private readonly float openColorA = 0.0f;
    private bool blackUpdate;
    private float colorA;
    private Material curMat;
    [HideInInspector] public bool IsStartOpenEye;
    /// <summary>
    /// Signed fade rate in alpha per second: positive darkens, negative clears; its size is 1/time.
    /// </summary>
    private float off;
    private Shader sd;
    private Texture tex;
    private float time;
    private Color ScreenColor;
    private Material scrrenMat;
    private SpriteRenderer sr;
    private Color imageColor;
    private Color aImageColor;
    private static Sprite s1;
    private static Sprite s2;

    /// <summary>
    /// 开关闭眼过渡时间
    /// </summary>
    public float UpdateTime
    {
        get { return time; }
        set
        {
            if (GetEyeType == EyeType.run) return;
            time = value;
            // Keeps the current direction and changes only the speed: UpdateTime = 2 gives off =
            // ±0.5, so a full 0 to 0.9 fade takes 1.8 s; an off of zero turns negative.
            off = off > 0 ? 1f / time : 1f / time * -1;
        }
    }

    
    /// <summary>
    /// 当前闭眼状态
    /// </summary>
    public EyeType GetEyeType { get; private set; }

    private Shader shader
    {
        get
        {
            if (sd == null) sd = Shader.Find("Hidden/EyeShader");
            return sd;
        }
    }

    private Material material
    {
        get
        {
            if (curMat == null)
            {
                curMat = new Material(shader);
                curMat.hideFlags = HideFlags.HideAndDontSave; // hide from inspector and don't save
            }

            return curMat;
        }
    }

    private Material ScrrenMat
    {
        get
        {
            if (scrrenMat == null) scrrenMat = Resources.Load<Material>("Shadow/Screen");
            return scrrenMat;
        }

        set => scrrenMat = value;
    }

    private void Start()
    {
        // Each eye overwrites ins, so the static refers to whichever eye started last.
        ins = this;

        // With no UpdateTime set before Start, off becomes 1 per second toward black, so a full
        // fade takes 0.9 s.
        if (time == 0f)
        {
            time = 1f;
            off = 1f / time;
        }

        tex = Resources.Load<Texture>("drakeVRESC/null");

        // Every eye starts clear; with IsStartOpenEye set it starts black and fades open.
        GetEyeType = EyeType.open;

        if (IsStartOpenEye)
        {
            OpenEye();
        }
    }

    private void EventUpdateEye()
    {
        // The list is copied and cleared before any callback runs, so a callback that queues
        // another one keeps it for the next fade end instead of running it now.
        var e = eye.ToArray();
        eye.Clear();
        for (var i = 0; i < e.Length; i++)
            if (e[i] != null)
                e[i]();
    }

    public void OpenEye()
    {
        if (blackUpdate) return;
        GetEyeType = EyeType.run;
        colorA = closeColorA;
        off = -Mathf.Abs(off);
        blackUpdate = true;
    }

    public void CloseEye()
    {
        if (blackUpdate) return;
        GetEyeType = EyeType.run;
        colorA = openColorA;
        off = Mathf.Abs(off);
        blackUpdate = true;
    }

    /// <summary>
    /// Unlike OpenEye and CloseEye it keeps colorA and off, so after a finished fade, whose end
    /// flipped off, it runs that fade backwards; OnRenderImage sets the run state.
    /// </summary>
    public void AlterEye()
    {
        if (!blackUpdate)
        {
            blackUpdate = true;
        }
    }


    public void AddEvent(Action ee)
    {
        eye.Add(ee);
    }

    public void RemoveEvent(Action ee)
    {
        if (eye.Contains(ee)) eye.Remove(ee);
    }

    public void RemoveAll()
    {
        eye.Clear();
    }

    private SpriteRenderer GetSr()
    {
        if (sr == null)
        {
            var i = Resources.Load<GameObject>("drakeVRESC/Prefabs/ShowTexture");
            i = Instantiate(i, transform);
            i.transform.position = transform.parent.position;
            i.transform.rotation = transform.parent.rotation;
            sr = i.GetComponentInChildren<SpriteRenderer>();
        }

        return sr;
    }

    private Sprite GetS1()
    {
        if (s1 == null)
            s1 = Resources.Load<Sprite>("drakeVRESC/null");
        return s1;
    }

    private Sprite GetS2()
    {
        if (s2 == null)
            s2 = Resources.Load<Sprite>("drakeVRESC/block");
        return s2;
    }

    // Called by camera to apply image effect
    private void OnRenderImage(RenderTexture source, RenderTexture dest)
    {
        if (blackUpdate)
        {
            GetEyeType = EyeType.run;

            // Uses unscaled time, so fades keep going while Time.timeScale is zero.
            colorA += off * Time.unscaledDeltaTime;
            if (colorA > 0.9f || colorA < 0.0f)
            {
                blackUpdate = false;
                off = -off;
                // Example: off 0.5, colorA 0.85 and a 0.2 s frame give 0.95, which clamps to 0.9,
                // ends as close and leaves off at -0.5 for the next fade.
                colorA = colorA > 0.9f ? 0.9f : 0f;
                if (colorA != 0f)
                {
                    GetEyeType = EyeType.close;
                    EventUpdateEye();
                }
                else
                {
                    ImageGameObjectUpdate(source, dest, colorA);
                    GetEyeType = EyeType.open;
                    EventUpdateEye();
                }
            }
        }

        ImageGameObjectUpdate(source, dest, colorA);
    }

    private void ImageGameObjectUpdate(RenderTexture source, RenderTexture dest, float off)
    {
        // The frame is copied unchanged; the darkening comes from the sprite colour set below.
        Graphics.Blit(source, dest);//临时解决无图片黑屏问题

        if (GetSr() != null)
        {
            // With a picture wanted the sprite is switched to the null resource, otherwise to the
            // block resource, and only when it holds the other one.
            if (DA_GL.showPicWithBlankScreen)
            {
                if (GetSr().sprite == GetS2())
                {
                    GetSr().sprite = GetS1();
                }
            }
            else
            {
                if (GetSr().sprite == GetS1())
                {
                    GetSr().sprite = GetS2();
                }
            }

            // At full darkness with a picture wanted aImageColor is used whole; otherwise only the
            // alpha follows the fade value.
            if (off >= 0.9f && DA_GL.showPicWithBlankScreen)
            {
                imageColor = aImageColor;
            }
            else
            {
                imageColor.a = off;
            }
        }

        var ccc = GetSr().color;

        // The renderer is written only when the alpha changed.
        if (ccc.a == imageColor.a) return;

        GetSr().color = imageColor;
    }

    //脚本被关闭 退出 或者失效后 销毁材质
    public void OnDisable()
    {
        if (curMat)
            DestroyImmediate(curMat);
    }
}
