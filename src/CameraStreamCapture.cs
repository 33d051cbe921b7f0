/*
 * Sends the image in a render texture as JPEG frames over UDP when the network proxy asks for it.
 * The proxy can also shift this object's position and rotation. Start registers both callbacks.
 * CaptureVideo turns capture on or off. Update calls Capture each interval, and CommandDropLitter
 * sends the frame and sets the next interval.
 */
using UnityEngine;
using VRClient;
using VideoUdp;

public class CameraStreamCapture : MonoBehaviour
{

    public RenderTexture captureRT;
    float timer;
  
    float interval;
    bool isCapturing;
    int jpgQuality;
    private void Start()
    {
        VRClientNetProxy.Instance.RegisterVideoStreamCaptureListener(CaptureVideo);
        VRClientNetProxy.Instance.RegisterVideoStreamRotAndPosListener(ChangeCameraRotAndPos);
    }

    void CaptureVideo(bool isOn, int quality)
    {
        Debug.Log("开启视频" + isOn+ "质量"+quality);
        jpgQuality = quality;
        if (isOn)
        {
            isCapturing = true;
        }
        else
        {
            isCapturing = false;
            jpgQuality = 1;
        }
    }

    void Update()
    {
        if (VRClientProxy.Instance != null)
        {
            // While this connection flag is set, capture is switched off on every frame and stays
            // off until CaptureVideo(true) arrives again.
            if (VRClientProxy.Instance.tcpOwnerIsConnecting)
            {
                isCapturing = false;
            }
        }
        if (isCapturing)
        {
            timer += Time.deltaTime;

            // interval starts at 0, so the first frame after capture is turned on is sent at once.
            if ((timer > interval) )
            {
                timer = 0;
                StartCaptureVideo();
            }
        }
    }
    void ChangeCameraRotAndPos(Vector3 rotOffset, Vector3 posOffset)
    {
        transform.position += posOffset;
        transform.localEulerAngles += rotOffset;
    }

    void StartCaptureVideo()
    {

            Capture(captureRT);

    }


    Texture2D tex;

    void Capture(RenderTexture src)
    {
        if (tex == null)
        {
            // Only a fixed 512x256 region, from the bottom-left of the active texture, is read
            // whatever the texture's size.
            tex = new Texture2D(512, 256, TextureFormat.RGB24, false); // alpha is useless here
        }

        RenderTexture.active = src;
        tex.ReadPixels(new Rect(0, 0, tex.width, tex.height), 0, 0, false);

        tex.Apply();

        byte[] bytes;

        bytes = tex.EncodeToJPG(jpgQuality);

        CommandDropLitter(bytes);
    }

    public void CommandDropLitter(byte[] data)
    {

       bool isOk= VideoUdp.VideoUtility.SendVideoFrame(data);
        // A sent frame keeps a pace of about 23 frames per second (1 / 0.04347826), while a failed
        // send backs off to one frame every 2 seconds.
        if (isOk)
            interval = 0.04347826f;
        else
            interval = 2f;
    }
    void OnDestroy()
    {

    }
}
