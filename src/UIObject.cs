/*
 * Ties a UI element's RectTransform and Image to a UIData record kept in UIMain under the
 * element's PathName. Awake subscribes to UIMain's load and save events. On load the element
 * copies an existing record onto its components, or registers an empty one. On save it refreshes
 * its own record object in place. The public SaveData and LoadData overloads serve batch calls
 * that pass the table directly.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DALMEVIA.UI;

[RequireComponent(typeof(Image), typeof(RectTransform))]
public class UIObject : GObject
{
    protected UIData data;
    protected virtual void Awake()
    {
        UIMain.Ins.Event_Load(Load);
        UIMain.Ins.Event_Save(Save);
    }
    private RectTransform rect;
    public RectTransform RectT
    {
        get
        {
            if (rect == null)
            {
                rect = GetComponent<RectTransform>();
            }
            return rect;
        }
    }
    private Image image;
    public Image Ima
    {
        get
        {
            if (image == null)
            {
                image = GetComponent<Image>();
            }
            return image;
        }
    }
    private void LoadData()
    {
        data.LoadRectTransform(RectT);
        data.LoadImage(Ima);
    }
    private void SaveData()
    {
        if (data == null)
        {
            data = new UIData();
        }
        // The name is written before the transform and image.
        data.SaveName(PathName);
        data.SaveRectTransform(RectT);
        data.SaveImage(Ima);

    }
    public void SaveData(Dictionary<string, UIData> data)
    {

        SaveData();
        if (data.ContainsKey(PathName))
        {
            // A second object with the same PathName replaces the first object's record and logs
            // an error.
            data[PathName] = this.data;
            UnityEngine.Debug.LogError("重复添加：" + this.PathName);
        }
        else
        {
            data.Add(PathName, this.data);
        }
    }
    public void LoadData(Dictionary<string, UIData> data)
    {
        if (data.ContainsKey(PathName))
        {
            if (data[PathName] != null)
            {
                this.data = data[PathName];
                LoadData();
            }
        }
    }
    private void Load(Dictionary<string, UIData> data)
    {
        if (data.ContainsKey(PathName) && data[PathName] != null)
        {
            this.data = data[PathName];
            LoadData();
        }
        else
        {
            // Registering a blank record lets the later Save event find an entry and fill it.
            this.data = new UIData();
            data[PathName] = this.data;
        }
    }
    private void Save(Dictionary<string, UIData> data)
    {
        // Only entries already present are refreshed; because the table holds this.data by
        // reference, SaveData updates the stored record.
        if (data.ContainsKey(PathName))
        {
            if (data[PathName] != null)
            {
                SaveData();
            }
        }
    }
}
