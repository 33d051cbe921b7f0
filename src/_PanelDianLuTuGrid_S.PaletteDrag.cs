/*
 * Handles the circuit-diagram panel's left palette and its drag gestures. Showing the palette
 * shrinks the drawing body beside it. Clicks on the body or this object close the pop-up menus and
 * flag a diagram refresh. A drag that begins with OnBtnBeginDrag and continues through OnBtnDrag
 * either scrolls the palette or starts placing the chosen element, depending on the direction of
 * each mouse movement.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class _PanelDianLuTuGrid_S : MonoBehaviour
{
	//-------------------------
	//	左侧栏隐藏/显示
	public void OnButtonBtnsShowClick()
	{
		labObjDianLuTu.isShowBtns = true;
		// The palette is activated before its width is measured, so activeSelf is true and
		// fFirstWidth always ends up as 96 here.
		gmeScrollView_Left.SetActive(true);
		float fFirstWidth = 0;
        if(gmeScrollView_Left.activeSelf)
			fFirstWidth = 96;
        base.gameObject.transform.localScale = new Vector3( labObjDianLuTu.fScale, labObjDianLuTu.fScale, labObjDianLuTu.fScale);
		// The body fills the client area minus the palette strip and is shifted right by the same
		// amount. For example, a client 1024 wide gives a body 928 wide at x = 96.
		gmePanelBody.GetComponent<RectTransform>().sizeDelta = new Vector2(gmePanelClient.GetComponent<RectTransform>().rect.width- fFirstWidth, gmePanelClient.GetComponent<RectTransform>().rect.height);
		gmePanelBody.GetComponent<RectTransform>().anchoredPosition = new Vector2(fFirstWidth, 0);
		gmeButtonBtnsHide.SetActive(true);
		gmeButtonBtnsShow.SetActive(false);
	}

    //	把全部导线的isSlected设为false
    public void SetWiresUnSelected()
	{
		// Only the selection flag is cleared. The wires are not redrawn here, so callers raise
		// isNeedReFreshDianLuTu1 themselves, as OnPanelBodyDown does.
		for (int i = 0; i < labObjDianLuTu.wireObjs.Count; i++)
		{
			labObjDianLuTu.wireObjs[i].isSelected = false;
		}
	}

	//-------------------------
	//	绘制区左键时，删除右键菜单
    public void OnPanelBodyDown()
    {
		SetWiresUnSelected();
		gmePanelMenu.SetActive(false);
		gmePanelMenuWire.SetActive(false);
		// Deselection and menu closing only take visible effect when the diagram is refreshed,
		// which this flag requests.
		isNeedReFreshDianLuTu1 = true;
	}

	public void OnMouseDown()
	{
		Lab3D.lastSelectedGmeObjName = (base.gameObject).name;
		Lab3D.isMouseCtrlButton = true;
		base.gameObject.layer = LayerMask.NameToLayer("Outline");
		// Dropping the stored image reference clears any previously selected diagram image when
		// this object is clicked.
		gmeImageObjSelected = null;
		isNeedReFreshDianLuTu1 = true;
	}

	public void OnMouseUp()
	{
		// A release in mouse state 2 or 3 opens the pop-up menu. Any other state does nothing on
		// release.
		if(Lab3D.mouseState == 2)
		{
			PopMenu();
			return;
		}
		if(Lab3D.mouseState == 3)
        {
			PopMenu();
			return;
        }
	}

    public void OnBtnBeginDrag()
    {
		// This seeds the previous position so that the first OnBtnDrag delta measures from the
		// drag start and not from an old sample.
		fMouseX_Old = Lab3D.mouseX;
        fMouseY_Old = Lab3D.mouseY;
        gmePanelMenu.SetActive(false);
        gmePanelMenuWire.SetActive(false);
	}

	public void OnBtnDrag()
	{
        if (strCreating == "clickOnWires")
            return;

		// Each call measures movement since the previous call and then stores the current
		// position, so the deltas are per frame and not from the drag start.
		float fDeltaX = Lab3D.mouseX - fMouseX_Old;
		float fDeltaY = Lab3D.mouseY - fMouseY_Old;
		fMouseX_Old = Lab3D.mouseX;
		fMouseY_Old = Lab3D.mouseY;
        // Mostly vertical motion scrolls the palette, but only until creation has started. After
        // isCreating is set, vertical motion is ignored. Equal horizontal and vertical deltas
        // match neither branch.
        if (Mathf.Abs(fDeltaY) > Mathf.Abs(fDeltaX) && !isCreating)     //  上下移动时
        {
            //  移动图片
            gmeContent.GetComponent<RectTransform>().anchoredPosition += new Vector2(0, fDeltaY);
        }
        else if (Mathf.Abs(fDeltaY) < Mathf.Abs(fDeltaX) && fDeltaX > 0)  //  左右移动时
        {
            isCreating = true;
            gmeImageBtn.SetActive(true);
            // This maps the element name to a sprite resource name. Several names share one
            // sprite. A name with no case leaves strImageCreating at its previous value.
            switch (strCreating)
            {
                case "BasePeg11":
                    strImageCreating = "BasePeg11";
                    break;

                case "PowerSupply":
                    strImageCreating = "PowerSupply";
                    break;

                case "ACPower":
                    strImageCreating = "ACPower";
                    break;

                case "ACPower2":
                    strImageCreating = "ACPower2";
                    break;

                case "Power1P":
                    strImageCreating = "Power1P";
                    break;

                case "Power3P":
                    strImageCreating = "Power3P";
                    break;

                case "Switch1":
                    strImageCreating = "Switch1";
                    break;

                case "Switch1_01":
                    strImageCreating = "Switch1_01";
                    break;

                case "Switch1_1":
                    strImageCreating = "Switch1_1";
                    break;

                case "Light":
                    strImageCreating = "Light";
                    break;

                case "Switch2":
                    strImageCreating = "Switch2";
                    break;

                case "Switch2_01":
                    strImageCreating = "Switch2_01";
                    break;

                case "Switch2_1":
                    strImageCreating = "Switch2_1";
                    break;

                case "Fuse":
                    strImageCreating = "Fuse";
                    break;

                case "Transformer":
                    strImageCreating = "Transformer";
                    break;

                case "InductorCoil":
                    strImageCreating = "InductorCoil";
                    break;

                case "InductorCoil2":
                    strImageCreating = "InductorCoil2";
                    break;

                case "InductorCoil3":
                    strImageCreating = "InductorCoil3";
                    break;

                case "Resistor":
                    strImageCreating = "Resistor";
                    break;

                case "Resistor2":
                case "Resistor2_1":
                case "Resistor2_2":
                case "Resistor2_3":
                    strImageCreating = "Resistor2";
                    break;

                case "Resistor3":
                    strImageCreating = "Resistor3";
                    break;

                case "Diode1":
                    strImageCreating = "Diode1";
                    break;

                case "Diode2":
                    strImageCreating = "Diode2";
                    break;

                case "Wires":
                    strImageCreating = "Wires";
                    break;

                case "Wire2":
                    strImageCreating = "Wire2";
                    break;

                case "Probe":
                    strImageCreating = "Probe";
                    break;

                case "Probe2":
                    strImageCreating = "Resistor2";
                    break;

                case "Text":
                    strImageCreating = "Text";
                    break;

                case "Text2":
                    strImageCreating = "Text2";
                    break;

                case "Arrow":
                    strImageCreating = "Arrow";
                    break;

                case "Arrow2":
                    strImageCreating = "Arrow2";
                    break;

                case "Arrow3":
                    strImageCreating = "Arrow3";
                    break;
            }
            if (strCreating != string.Empty)
            {
                // The sprite is loaded by name from a Resources folder and shown on the first
                // child of the floating drag image. SetImageObjSprite is then called with the
                // element name, not the sprite name.
                sprCreating = Resources.Load<Sprite>(strImageCreating);
                //  替换该图片
                (gmeImageBtn.transform.GetChild(0)).gameObject.GetComponent<Image>().sprite = sprCreating;
                SetImageObjSprite(gmeImageBtn, strCreating);
            }
        }
    }
}
