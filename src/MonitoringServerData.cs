using OBRORIO;
using OBRORIO.NetWork;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RawImage))]
public class MonitoringServerData : OBRORIO.OBRORIO_Server
{
    public Texture2D default2d;
    public float invTime;
    public List<Texture2D> lists;

    private RawImage ima;
    private List<byte[]> bytesList = new List<byte[]>();
    private List<Texture2D> t2ds = new List<Texture2D>();

    void Start()
    {
        ima = GetComponent<RawImage>();
    }
    void Awake()
    {
        OBRORIO_Register(OBRORIO_Client.instance.LabelTypeDecrypt(7968), this);
    }
    void Update()
    {
        AddListTexUpdate();
        FPSShowImage();
    }
    void SystemGC()
    {
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
    void FPSShowImage()
    {
        if (ima != null && ServerInfo.IsMonitor)
        {
            SetImage(true);
            if (lists.Count > 0)
            {
                ima.texture = lists[0];
                SetT2d(lists[0]);
                lists.RemoveAt(0);
            }
        }
        else
        {
            if (ima.texture != default2d)
            {
                ima.texture = default2d;
                lists.Clear();
                SystemGC();
            }
            SetImage(false);
        }
    }
    void SetImage(bool istype)
    {
        if (ima.enabled != istype)
        {
            ima.enabled = istype;
        }
    }
    public void AddImage(byte[] bytes)
    {
        if (ServerInfo.IsMonitor)
        {
            bytesList.Add(bytes);
        }
    }
    void AddListTexUpdate()
    {
        if (ServerInfo.IsMonitor)
        {
            if (bytesList.Count > 0)
            {
                byte[][] bytesArr = new byte[bytesList.Count][];
                bytesList.CopyTo(bytesArr, 0);
                bytesList.Clear();
                for (int i = 0; i < bytesArr.Length; i++)
                {
                    byte[] bytes = bytesArr[i];
                    lists.Add(BytesToTexture2d(bytes));
                }
            }
        }
        else
        {
            if (bytesList.Count > 0)
            {
                bytesList.Clear();
            }
        }
    }
    Texture2D GetT2d()
    {
        Texture2D texture2D = null;
        if (t2ds.Count > 0)
        {
            texture2D = t2ds[0];
            t2ds.RemoveAt(0);
        }
        else
        {
            texture2D = new Texture2D(MonitoringConfig.width, MonitoringConfig.height, TextureFormat.RGBA32, false);
        }
        return texture2D;
    }
    void SetT2d(Texture2D t2d)
    {
        t2ds.Add(t2d);
    }
    void SetT2ds(List<Texture2D> t2d)
    {
        t2ds.AddRange(t2d);
    }
    Texture2D BytesToTexture2d(byte[] bytes)
    {
        Texture2D t2d = GetT2d();
        ImageConversion.LoadImage(t2d, bytes);
        t2d.Apply();
        return t2d;
    }
}
