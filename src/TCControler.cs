/*
 * Registers a Lab3D.TranslateControl record, copied from the inspector fields, when the object
 * wakes, and then holds the object's local position in place each frame. Objects tagged Player or
 * on the Chara layer are not held; their stored position follows them instead. Refresh copies the
 * fields again into the record already registered for this object, and RemoveTC takes out the
 * first record whose object has this object's name.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class TCControler : MonoBehaviour
{
    public int tcType; //轴类型
    public bool isLocal;
    public bool isCheckMinMax;
    public Vector3 tcPosition, tcRotate, lineBegin, lineEnd, min, max; // handed to its Lab3D.TranslateControl
    public Vector3 localPosition; // the position it keeps
    void Awake()
    {
        Lab3D.TranslateControl sign = new Lab3D.TranslateControl();
        sign.gameObject = this.gameObject;
        sign.type = this.tcType;
        sign.position = this.tcPosition;
        sign.rotate = this.tcRotate;
        sign.lineBegin = this.lineBegin;
        sign.lineEnd = this.lineEnd;
        sign.min = this.min;
        sign.max = this.max;
        sign.isLocal = this.isLocal;
        sign.isCheckMinMax = this.isCheckMinMax;
        Lab3D.tranCtrls.Add(sign);
    }
    void Start()
    {
        // Stores the starting local position that Update restores for objects that are not held
        // free.
        this.localPosition = this.gameObject.transform.localPosition;
    }
    void Update()
    {
        // For any other object, a move made elsewhere is undone here unless the localPosition
        // field itself is changed.
        if (this.gameObject.tag == "Player" || this.gameObject.layer == LayerMask.NameToLayer("Chara"))
        {
            this.localPosition = this.gameObject.transform.localPosition;
        }
        else
        {
            this.gameObject.transform.localPosition = localPosition;
        }
    }
    /// <summary>
    /// 刷新先关的本地信息
    /// </summary>
    public void Refresh()
    {
        Lab3D.TranslateControl sign = Lab3D.FindTCByGameObject(gameObject);
        // Nothing is registered when no record matches, so this returns without effect.
        if (sign == null) return;
        sign.type = this.tcType;
        sign.position = this.tcPosition;
        sign.rotate = this.tcRotate;
        sign.lineBegin = this.lineBegin;
        sign.lineEnd = this.lineEnd;
        sign.min = this.min;
        sign.max = this.max;
        sign.isLocal = isLocal;
        sign.isCheckMinMax = isCheckMinMax;
    }
    public void RemoveTC()
    {
        for (int i = 0; i < Lab3D.tranCtrls.Count; i++)
        {
            // Skips entries whose object is null or has been destroyed.
            if (Lab3D.tranCtrls[i].gameObject)
            {
                // Matches by name rather than by reference, so another object with the same name
                // can lose its record instead. The break also stops the loop after Remove shifts
                // later entries down.
                if (Lab3D.tranCtrls[i].gameObject.name == this.gameObject.name)
                {
                    Lab3D.tranCtrls.Remove(Lab3D.tranCtrls[i]);
                    break;
                }
            }
        }
    }
}
