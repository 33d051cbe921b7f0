/*
 * Captures rendered frames at a throttled rate and hands them as JPEG bytes to subscribers of
 * eves. In OnRenderImage, IsInvTime gates each capture. The source is blitted into a temporary
 * render texture of MonitoringConfig size, and GetTexture2D reads it back into one reused
 * Texture2D. The frame is passed on to destination unchanged whether or not it was captured.
 */
using UnityEngine;

public delegate void SetTexture2DByte(byte[] bytes);

public class MonitoringData : MonoBehaviour
{
    public bool isStart;

    RenderTexture rt;

    Texture2D T2d
    {
        get
        {
            if (t2d1 == null)
            {
                t2d1 = new Texture2D(MonitoringConfig.width, MonitoringConfig.height, TextureFormat.RGBA32, false);
            }
            return t2d1;
        }
    }

    public event SetTexture2DByte eves;

    void InvokeEvent(byte[] bytes)
    {
        if (eves != null)
        {
            eves(bytes);
        }
    }


    public void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        Texture2D tex = null;

        //控制发送速率
        if (isStart && IsInvTime())
        {
            if (rt == null)
            {
                rt = RenderTexture.GetTemporary(MonitoringConfig.width, MonitoringConfig.height, 0);
            }

            //把Rendertexture的对应的缓存释放，防止后续采集撕裂
            rt.DiscardContents();
            Graphics.Blit(source, rt);

            tex = GetTexture2D(rt);

            byte[] bytes1 = tex.EncodeToJPG(72);
            InvokeEvent(bytes1);
        }

        Graphics.Blit(source, destination);
    }

    bool IsInvTime()
    {
        // Passes at most once per invTime seconds; time starts at zero, so the first capture comes
        // once Time.time exceeds invTime.
        if (time + invTime < Time.time)
        {
            time = Time.time;
            return true;
        }
        return false;
    }

    Rect rect;
    Texture2D GetTexture2D(RenderTexture rt)
    {
        // ReadPixels copies from the active render texture, so rt is made active for the read and
        // cleared afterwards.
        RenderTexture.active = rt;
        rect.width = T2d.width;
        rect.height = T2d.height;
        rect.x = 0;
        rect.y = 0;
        T2d.ReadPixels(rect, 0, 0);
        T2d.Apply();
        RenderTexture.active = null;
        return T2d;
    }

    //抓取的帧数限制
    public float invTime;
    float time;
    Texture2D t2d1;
}
