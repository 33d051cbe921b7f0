/// <summary>
/// Registers its GameObject with Lab3D as a rigidbody lab object, then holds it inside fixed bounds
/// and to any links on every frame. Awake builds the LabObject record with a unique numbered name,
/// position and angle limits and a single link property, and adds it to Lab3D.labObjs. Start
/// applies the stored transform and rigidbody flags. Update and LateUpdate call Lab3D.FixPosition,
/// remove horizontal velocity, switch gravity off while mouseState is 1 and the object sits on a
/// given layer, snap the object to whatever it is linked to, and copy its position into link
/// property 0.
/// </summary>
public class _NormalObj : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Scene object found in Awake by this component's own name; it is renamed there, and every
    /// later step uses this reference.
    /// </summary>
    private UnityEngine.GameObject gmeObjMain;

    /// <summary>
    /// The same record is added to Lab3D.labObjs, so any change made here is also seen by Lab3D.
    /// </summary>
    private LabObject labObj;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public _NormalObj()
    {
        mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.akTd24UzdXQUS();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Awake()
    {
        // The lookup must come before the rename below, because it searches by the current name.
        this.gmeObjMain = UnityEngine.GameObject.Find(base.name);
        this.gmeObjMain.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(64830) + Lab3D.ObjNameNO;
        // The counter moves on so the next object gets a different suffix: if ObjNameNO is 3, this
        // object gets suffix 3 and the next one 4.
        ++Lab3D.ObjNameNO;
        labObj = new LabObject();
        labObj.gmeObj = this.gmeObjMain;
        labObj.name = this.gmeObjMain.name;
        labObj.parentName = string.Empty;
        labObj.prefabName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(64854);
        labObj.type = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(49534);
        labObj.position0 = base.transform.position;
        labObj.eulerAngles0 = base.transform.eulerAngles;
        labObj.scale0 = base.transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = true;
        labObj.isUseGravity = true;
        labObj.isKinematic = false;
        labObj.limitPXType = 2;
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;
        // The bounds span x from -0.74 to 0.74, y from 0.01 to 3 and z from -0.39 to 0.39.
        labObj.limitMinPosition = new UnityEngine.Vector3(-0.74f, 0.01f, -0.39000002f);
        labObj.limitMaxPosition = new UnityEngine.Vector3(0.74f, 3f, 0.39000002f);
        labObj.limitEXType = 1;
        labObj.limitEYType = 1;
        labObj.limitEZType = 1;
        labObj.limitMinEulerAngles = new UnityEngine.Vector3(0f, 0f, 0f);
        // Only one link property is added, and Start, Update and LateUpdate all rely on it being
        // at index 0.
        Lab3D.LinkToProperty linkToProperty = new Lab3D.LinkToProperty();
        linkToProperty.linkType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(64868);
        linkToProperty.linkNameSW = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(49534);
        linkToProperty.position = new UnityEngine.Vector3(0f, 0f, 0f);
        linkToProperty.yRevType = 1;
        linkToProperty.ryRevType = 1;
        // This lower y value equals the lowest y bound set above.
        linkToProperty.rangeMin.y = 0.01f;
        linkToProperty.ry = 0.026f;
        labObj.linkToPropertys.Add(linkToProperty);
        Lab3D.labObjs.Add(labObj);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Start()
    {
        labObj.gmeObj.transform.position = labObj.position0;
        // Resetting to identity first makes Rotate apply eulerAngles0 as an absolute orientation
        // instead of adding it to the existing rotation.
        labObj.gmeObj.transform.rotation = UnityEngine.Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;
        if (labObj.isRigidbody)
        {
            // Only runs when isRigidbody is set, and it assumes a Rigidbody component is attached.
            labObj.gmeObj.GetComponent<UnityEngine.Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<UnityEngine.Rigidbody>().isKinematic = labObj.isKinematic;
        }
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
        // The link position is copied after clamping, so linked objects read the adjusted
        // position.
        labObj.linkToPropertys[0].position = labObj.gmeObj.transform.position;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Update()
    {
        Lab3D.FixPosition(labObj);
        // If mouseState is 1 and the object is on the named layer, all velocity is zeroed;
        // otherwise only vertical velocity is kept, e.g. (2, -1, 3) becomes (0, -1, 0).
        if(Lab3D.mouseState == 1 && gmeObjMain.layer == UnityEngine.LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(306)))
        {
            labObj.gmeObj.GetComponent<UnityEngine.Rigidbody>().velocity = new UnityEngine.Vector3(0f, 0f, 0f);
        }
        else
        {
            UnityEngine.Rigidbody rigidbody = this.labObj.gmeObj.GetComponent<UnityEngine.Rigidbody>();
            float x = 0f;
            UnityEngine.Vector3 velocity = this.labObj.gmeObj.GetComponent<UnityEngine.Rigidbody>().velocity;
            rigidbody.velocity = new UnityEngine.Vector3(x, velocity.y, 0f);
        }
        // Gravity is off under the same condition and otherwise restored from isUseGravity, so the
        // configured setting comes back once the condition ends.
        if(gmeObjMain.layer == UnityEngine.LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(306)) && Lab3D.mouseState == 1)
        {
            if(labObj.gmeObj.GetComponent<UnityEngine.Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<UnityEngine.Rigidbody>().useGravity = false;
            }
        }
        else if(labObj.gmeObj.GetComponent<UnityEngine.Rigidbody>() != null)
        {
            labObj.gmeObj.GetComponent<UnityEngine.Rigidbody>().useGravity = labObj.isUseGravity;
        }
        // Refreshing this position before UpdateLinkTos lets the link update use this frame's
        // position.
        labObj.linkToPropertys[0].position = labObj.gmeObj.transform.position;
        Lab3D.UpdateLinkTos(labObj);
        if(labObj.linkedTos.Count > 0)
        {
            // Each link puts the body to sleep and overwrites the position, so with several links
            // the last one in the list decides where the object ends up.
            foreach(Lab3D.LinkedTo linkedTo in labObj.linkedTos)
            {
                labObj.gmeObj.GetComponent<UnityEngine.Rigidbody>().Sleep();
                labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void LateUpdate()
    {
        // This repeats the clamp and link snap after the frame's Update calls, then stores the
        // final position in link property 0.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
        if(labObj.linkedTos.Count > 0)
        {
            foreach(Lab3D.LinkedTo linkedTo in labObj.linkedTos)
            {
                labObj.gmeObj.GetComponent<UnityEngine.Rigidbody>().Sleep();
                labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
            }
        }
        labObj.linkToPropertys[0].position = labObj.gmeObj.transform.position;
    }
}
