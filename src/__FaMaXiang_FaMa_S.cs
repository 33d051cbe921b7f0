/*
 * Hands a group of weight objects over to the object in gmeFaMaXiang, then removes this holder. In
 * Start, each weight's Lab3D record gets that object's name as its parentName. The children are
 * then detached and this object is destroyed. Lab3D.UpdatePlayerAndPlayerControl runs whether or
 * not the handover happened.
 */
using UnityEngine;

public class __FaMaXiang_FaMa_S : MonoBehaviour
{

    public GameObject gmeFaMaXiang;
    public GameObject gmeFaMa5g;
    public GameObject gmeFaMa5g2;
    public GameObject gmeFaMa10g;
    public GameObject gmeFaMa10g2;
    public GameObject gmeFaMa20g;
    public GameObject gmeFaMa50g;
    public GameObject gmeFaMa100g;

    // Use this for initialization
    void Awake()
    {
    }

    void Start()
    {
        if (gmeFaMaXiang != null)
        {
            // Each weight field is looked up through Lab3D, and only the parentName field of the
            // returned record is changed.
            Lab3D.FindLabObjectByGameObject(gmeFaMa20g).parentName = gmeFaMaXiang.name;
            Lab3D.FindLabObjectByGameObject(gmeFaMa100g).parentName = gmeFaMaXiang.name;
            Lab3D.FindLabObjectByGameObject(gmeFaMa5g).parentName = gmeFaMaXiang.name;
            Lab3D.FindLabObjectByGameObject(gmeFaMa5g2).parentName = gmeFaMaXiang.name;
            Lab3D.FindLabObjectByGameObject(gmeFaMa10g).parentName = gmeFaMaXiang.name;
            Lab3D.FindLabObjectByGameObject(gmeFaMa10g2).parentName = gmeFaMaXiang.name;
            Lab3D.FindLabObjectByGameObject(gmeFaMa50g).parentName = gmeFaMaXiang.name;
            Lab3D.FindLabObjectByGameObject(gmeFaMa100g).parentName = gmeFaMaXiang.name;

            // Detaching first moves the children to the scene root, so they survive the
            // destruction of this object on the next line.
            this.transform.DetachChildren();
            DestroyImmediate(this.gameObject);
        }
        // Runs in both branches, including after this object has been destroyed.
        Lab3D.UpdatePlayerAndPlayerControl();
    }
    void Update()
    {

    }

    #region LabPrefab
    /// <summary>
    /// Both link methods have empty bodies, so calling them has no effect.
    /// </summary>
    public void UpdateLinkByPropertys()
    {
    }
    public void UpdateLinkToPropertys()
    {
    }
    #endregion
}
