/*
 * Registers a 3D text lab object in the shared Lab3D.labObjs list on Awake, gives it a unique
 * display name, and fills in its default text, colour, font and two-entry menu. Start resolves an
 * optional linked object by show name and runs a first Refresh. Every LateUpdate calls Refresh,
 * which reads all display settings from labObj. Refresh picks one of three TextMesh children by
 * font name, styles and scales it, fits the background cube to the text, substitutes program
 * variables into the text and applies a facing mode. Position either follows the stored
 * textPosition or keeps an offset from the linked object.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class _Lab3DTextObject_S : MonoBehaviour
{
  /// <summary>
  /// Created in Awake, so Start, LateUpdate and Refresh all depend on Awake having run first.
  /// </summary>
  public LabObject labObj;

  /// <summary>
  /// Background cube behind the text; Refresh scales it to the text bounds and colours it with
  /// textBGColor.
  /// </summary>
  public GameObject gmeCube;

  public MeshRenderer MeshRendererCube;

  private GameObject gmeCameraMain;

  private CameraMain_S cameraMain_S;

  /// <summary>
  /// Of these three meshes, Refresh keeps only the one matching textFont active and moves the other
  /// two far away.
  /// </summary>
  public TextMesh text3D_Arial;

  public TextMesh text3D_simhei;

  public TextMesh text3D_simkai;

  /// <summary>
  /// These start at zero, so the first LateUpdate normally sees a screen change and sets
  /// textPosition through ReSetPosition.
  /// </summary>
  private float fScreenWidth;

  private float fScreenHeight;

  private string oldTextString;

  private string oldFontName;

  private string oldFontStyle;

  private float oldTextSize;

  private float oldTextLineSpace;

  private string strExchange;

  /// <summary>
  /// Assigned in Refresh only when textFont changes to "Arial", "DengXian" or "KaiTi"; it and
  /// meshRenderer keep their previous values otherwise.
  /// </summary>
  private TextMesh textMeshNow;

  private MeshRenderer meshRenderer;

  /// <summary>
  /// Starts null, so the first Refresh call always runs the font switch.
  /// </summary>
  private string oldTextFont;

  private void Awake()
  {
    // If "LePlayer" is not found, the miss is logged and cameraMain_S stays null.
    this.gmeCameraMain = GameObject.Find("LePlayer");
    if (this.gmeCameraMain == null)
      Debug.Log("GameObject-CameraMiddle not find");
    else
      this.cameraMain_S = this.gmeCameraMain.GetComponent<CameraMain_S>();
    labObj = new LabObject();
    this.labObj.gmeObj = this.gameObject;
    // Post-increment: the name uses the counter before it advances, so when ObjNameNO is 5 the
    // object becomes "Text3D_5" and the counter becomes 6.
    this.gameObject.name = "Text3D_" + Lab3D.ObjNameNO++;
    labObj.name = this.gameObject.name;
    int suffix = 0;
    // With suffix 0 this repeats the number just used for the name, e.g. "Text3D_5".
    labObj.showName = "Text3D_" + (Lab3D.ObjNameNO - 1 + suffix);
    int index = 0;
    // After each clash the number goes up and the scan restarts at index 0, so the new name is
    // checked against every entry again. If "Text3D_5" and "Text3D_6" are both taken, the result
    // is "Text3D_7".
    while (index < Lab3D.labObjs.Count)
    {
      if (Lab3D.labObjs[index] != labObj && labObj.showName == Lab3D.labObjs[index].showName)
      {
        suffix++;
        labObj.showName = "Text3D_" + (Lab3D.ObjNameNO - 1 + suffix);
        index = 0;
      }
      else
        index++;
    }
    labObj.parentName = string.Empty;
    labObj.prefabName = "Text3D_Sphere";
    labObj.type = "Text3D_Sphere";
    labObj.position0 = this.transform.position;
    labObj.eulerAngles0 = this.transform.eulerAngles;
    labObj.scale0 = this.transform.localScale;
    labObj.isCastShadows = true;
    labObj.isRigidbody = false;
    labObj.isSeparateXZ = false;
    labObj.limitPXType = 0;
    labObj.limitPYType = 0;
    labObj.limitPZType = 0;
    labObj.limitEXType = 0;
    labObj.limitEYType = 0;
    labObj.limitEZType = 0;
    labObj.limitVXType = 0;
    labObj.limitVYType = 0;
    labObj.limitVZType = 0;
    this.labObj.textString = "Text3D_Text";
    labObj.textColor = new Color(1f, 1f, 1f, 0.7686275f);
    labObj.textSize = 1f;
    labObj.isTextActive = true;
    labObj.isTextShadow = true;
    this.labObj.isText3D = false;
    labObj.textEulerAngles = Vector3.zero;
    labObj.textShadowColor = new Color(0.0f, 0.0f, 0.0f, 0.0f);
    labObj.textFont = "DengXian";
    labObj.textFontStyle = "Normal";
    labObj.textBGColor = new Color(1f, 1f, 1f, 0.125f);
    this.labObj.iTextLookAtType = 0;
    labObj.strTextLinkOtherObjectShowName = "None";
    labObj.isMenuEnable = true;
    labObj.labMenu = new LabMenu();
    labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0.0f);
    labObj.labMenu.iCount = 2;
    labObj.labMenu.strMenu = new string[2];
    labObj.labMenu.iMenuState = new int[2];
    labObj.labMenu.isShowing = false;
    labObj.labMenu.strMenu[0] = "Delete  Delete  Delete  Delete  Delete  Delete  Delete  Delete  Delete  delete  Delete  Delete  Delete  Delete";
    labObj.labMenu.iMenuState[0] = 2;
    labObj.labMenu.strMenu[1] = "Setting Setting Setting Setting Setting Setting Setting Setting Setting Setting Setting Setting Setting Setting";
    labObj.labMenu.iMenuState[1] = 2;
    this.labObj.settingDialogName = "Text3DObject_Setting";
    // The object is added only after its show name has been made unique.
    Lab3D.labObjs.Add(labObj);
  }

  private void Start()
  {
    // Runs in Start rather than Awake so that other objects created in the same load have already
    // registered their show names.
    if (labObj.strTextLinkOtherObjectShowName != "None")
      this.labObj.labObjTextLink = Lab3D.FindLabObjectByShowName(this.labObj.strTextLinkOtherObjectShowName);
    // Resets the scale and sets isChanged before the first Refresh, which then sets the scale to
    // textSize.
    this.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
    labObj.isChanged = true;
    this.Refresh();
  }

  private void ReSetPosition()
  {
    // With no link, textPosition holds the absolute position. With a link, it holds the offset
    // link minus self, which LateUpdate subtracts from the link's position to get back to this
    // object's position. A link whose object is gone is cleared.
    if (this.labObj.labObjTextLink == null)
      this.labObj.textPosition = this.labObj.gmeObj.transform.position;
    else if (this.labObj.labObjTextLink.gmeObj != null)
      this.labObj.textPosition = this.labObj.labObjTextLink.gmeObj.transform.position - this.labObj.gmeObj.transform.position;
    else
      this.labObj.labObjTextLink = null;
  }

  public void LateUpdate()
  {
    if (this.fScreenWidth != Screen.width || this.fScreenHeight != Screen.height)
    {
      this.labObj.isChanged = true;
      this.fScreenWidth = Screen.width;
      this.fScreenHeight = Screen.height;
      this.ReSetPosition();
    }
    this.Refresh();
    // On EditLayer, a locked text is held at its stored position, while an unlocked one keeps
    // textPosition in step with wherever it has been moved. On other layers, only a linked text
    // moves, and it keeps its offset from the link.
    if (this.gameObject.layer == LayerMask.NameToLayer("EditLayer"))
    {
      if (this.labObj.isTextPositionLock)
      {
        if (this.labObj.labObjTextLink == null)
          this.transform.position = this.labObj.textPosition;
        else if (this.labObj.labObjTextLink.gmeObj != null)
          this.transform.position = this.labObj.labObjTextLink.gmeObj.transform.position - this.labObj.textPosition;
        else
          this.labObj.labObjTextLink = null;
      }
      else
        this.ReSetPosition();
    }
    else if (this.labObj.labObjTextLink != null)
    {
      if (this.labObj.labObjTextLink.gmeObj != null)
        this.transform.position = this.labObj.labObjTextLink.gmeObj.transform.position - this.labObj.textPosition;
      else
        this.labObj.labObjTextLink = null;
    }
  }

  public void Refresh()
  {
    // Meshes are swapped only when the font name changes; an unrecognised name leaves the previous
    // mesh in use.
    if (this.oldTextFont != this.labObj.textFont)
    {
      this.oldTextFont = this.labObj.textFont;
      if (this.labObj.textFont == "Arial")
      {
        this.textMeshNow = this.text3D_Arial;
        this.text3D_Arial.gameObject.SetActive(true);
        this.text3D_Arial.gameObject.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        this.text3D_simhei.gameObject.SetActive(false);
        this.text3D_simhei.gameObject.transform.localPosition = new Vector3(10000f, 10000f, 10000f);
        this.text3D_simkai.gameObject.SetActive(false);
        this.text3D_simkai.gameObject.transform.localPosition = new Vector3(10000f, 10000f, 10000f);
        this.meshRenderer = this.text3D_Arial.gameObject.GetComponent<MeshRenderer>();
      }
      else if (this.labObj.textFont == "DengXian")
      {
        this.textMeshNow = this.text3D_simhei;
        this.text3D_Arial.gameObject.SetActive(false);
        this.text3D_Arial.gameObject.transform.localPosition = new Vector3(10000f, 10000f, 10000f);
        this.text3D_simhei.gameObject.SetActive(true);
        this.text3D_simhei.gameObject.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        this.text3D_simkai.gameObject.SetActive(false);
        this.text3D_simkai.gameObject.transform.localPosition = new Vector3(10000f, 10000f, 10000f);
        this.meshRenderer = this.text3D_simhei.gameObject.GetComponent<MeshRenderer>();
      }
      else if (this.labObj.textFont == "KaiTi")
      {
        this.textMeshNow = this.text3D_simkai;
        this.text3D_Arial.gameObject.SetActive(false);
        this.text3D_Arial.gameObject.transform.localPosition = new Vector3(10000f, 10000f, 10000f);
        this.text3D_simhei.gameObject.SetActive(false);
        this.text3D_simhei.gameObject.transform.localPosition = new Vector3(10000f, 10000f, 10000f);
        this.text3D_simkai.gameObject.SetActive(true);
        this.text3D_simkai.gameObject.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        this.meshRenderer = this.text3D_simkai.gameObject.GetComponent<MeshRenderer>();
      }
    }
    this.textMeshNow.color = this.labObj.textColor;
    this.textMeshNow.lineSpacing = this.labObj.textLineSpace;
    this.MeshRendererCube.material.color = this.labObj.textBGColor;
    // An alpha of exactly 1 gives an opaque cube, any other non-zero alpha gives a transparent
    // one, and an alpha of 0 hides the cube.
    if (this.labObj.textBGColor.a == 1f)
    {
      this.MeshRendererCube.enabled = true;
      Lab3D.SetMaterialRenderingMode(this.MeshRendererCube.material, Lab3D.RenderingMode.Opaque);
    }
    else if (this.labObj.textBGColor.a != 0f)
    {
      this.MeshRendererCube.enabled = true;
      Lab3D.SetMaterialRenderingMode(this.MeshRendererCube.material, Lab3D.RenderingMode.Transparent);
    }
    else
      this.MeshRendererCube.enabled = false;
    this.gameObject.transform.localScale = new Vector3(this.labObj.textSize, this.labObj.textSize, this.labObj.textSize);
    // A style string outside these four leaves the mesh's current style unchanged.
    if (this.labObj.textFontStyle == "Normal")
      this.textMeshNow.fontStyle = FontStyle.Normal;
    else if (this.labObj.textFontStyle == "Bold")
      this.textMeshNow.fontStyle = FontStyle.Bold;
    else if (this.labObj.textFontStyle == "Italic")
      this.textMeshNow.fontStyle = FontStyle.Italic;
    else if (this.labObj.textFontStyle == "BoldAndItalic")
      this.textMeshNow.fontStyle = FontStyle.BoldAndItalic;
    // Rotation is zeroed for a moment so the world-space bounds match the unrotated text. Dividing
    // by the scale turns them back into local units, then padding is added. With textSize 2 and
    // extents.x 1.5, the cube width is 1.5*2/2+0.1 = 1.6. The bounds come from the mesh as it
    // stands before the text assignment further down.
    Vector3 savedEulerAngles = this.gameObject.transform.eulerAngles;
    this.gameObject.transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
    Bounds bounds = this.meshRenderer.bounds;
    this.gmeCube.transform.localScale = new Vector3(bounds.extents.x * 2f / this.gameObject.transform.localScale.x + 0.1f, bounds.extents.y * 2f / this.gameObject.transform.localScale.y + 0.06f, 0.01f);
    this.gameObject.transform.eulerAngles = savedEulerAngles;
    string shownText = this.labObj.textString;
    // Each "<name>" in the text is replaced by that variable's value, formatted with
    // strNumberRule; a value that is not numeric is shown as it is.
    for (int index = 0; index < LabProgram.BLs.Count; index++)
    {
      if (shownText.Contains("<" + LabProgram.BLs[index].name + ">"))
      {
        float value;
        // A variable whose strValue does not parse as a float is inserted as is, so "v=<a>" with
        // strValue "abc" shows "v=abc".
        string valueText = float.TryParse(LabProgram.BLs[index].strValue, out value) ? value.ToString(Lab3D.strNumberRule) : LabProgram.BLs[index].strValue;
        shownText = shownText.Replace("<" + LabProgram.BLs[index].name + ">", valueText);
      }
    }
    this.textMeshNow.text = shownText;
    // Type 1 faces the default direction, 2 lies flat after a 90 degree turn about x, 3 copies the
    // main camera's rotation, and any other value keeps the current rotation. This runs after the
    // bounds are measured, so the chosen rotation does not affect the cube size.
    switch (this.labObj.iTextLookAtType)
    {
      case 1:
        this.gameObject.transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
        break;
      case 2:
        this.gameObject.transform.eulerAngles = new Vector3(90f, 0.0f, 0.0f);
        break;
      case 3:
        this.gameObject.transform.eulerAngles = Camera.main.transform.eulerAngles;
        break;
    }
  }

  public void SetPropertyPanel()
  {
  }
}
