/*
 * Turns uGUI panels into 3D-clickable controls by tagging them and adding box colliders, and lays
 * out the toolbox button strip, scrolling it when it overflows. It also saves the scene, toolbox
 * and object list to one binary file, spawns a fixed set of spheres and toggles the bottom panel's
 * lock image. When the mouse is pressed on a shown toolbox button, it starts a drag-create. Most
 * state lives in static `Lab3D` fields. The `gmeObjBtnName` values assigned while building the
 * strip are the names `OnPanelQJXButtonsMouseDown` later looks up with `GameObject.Find`, and
 * `tmpMouseX`/`tmpMouseY` must hold the current pointer position before that handler runs.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public partial class CameraMain_S : MonoBehaviour
{
    /// <summary>
    /// Converts only direct children of `Tar`, plus the children of those named "CM" or starting
    /// with "SlBt". A child that is itself a control and also matches the name test gets both
    /// itself and its children processed.
    /// </summary>
    public void ChangeUIModel(GameObject Tar)
    {
        // A child named "Btn3D" marks `Tar` as already converted. Returning here keeps repeat
        // calls from stacking a second collider on every control.
        foreach (Transform c in Tar.transform)
        {
            if (c.name == "Btn3D")
            {
                return;
            }
        }
        foreach (Transform t in Tar.transform)
        {
            // Children named "CM" or starting with "SlBt" have their own children converted too.
            if (t.name == "CM" || t.name.StartsWith("SlBt", StringComparison.Ordinal) || t.name.StartsWith("SlBt", StringComparison.Ordinal))
            {
                foreach (Transform st in t)
                {
                    if (st.GetComponent<Button>() != null)
                    {
                        AddBox(st.gameObject, "CanClick");
                    }
                    if (st.GetComponent<Slider>() != null)
                    {
                        AddBox(st.gameObject, "CanSlide");
                    }
                    if (st.GetComponent<Scrollbar>() != null)
                    {
                        AddBox(st.gameObject, "CanDrag");
                    }
                    // Turning off raycast on labels keeps text from catching clicks meant for the
                    // control underneath.
                    if (st.GetComponent<Text>() != null)
                    {
                        st.GetComponent<Text>().raycastTarget = false;
                    }
                }
            }
            if (t.GetComponent<Button>() != null)
            {
                AddBox(t.gameObject, "CanClick");
            }
            if (t.GetComponent<Slider>() != null)
            {
                AddBox(t.gameObject, "CanSlide");
            }
            if (t.GetComponent<Scrollbar>() != null)
            {
                AddBox(t.gameObject, "CanDrag");
            }
            if (t.GetComponent<Text>() != null)
            {
                t.GetComponent<Text>().raycastTarget = false;
            }
        }

        // The empty "Btn3D" object is the marker that the check at the top of this method looks
        // for.
        GameObject tmp = new GameObject();

        tmp.name = "Btn3D";
        tmp.transform.parent = Tar.transform;
    }

    /// <summary>
    /// Setting a tag that is not defined in Unity's tag list throws, so "CanClick", "CanSlide" and
    /// "CanDrag" must exist. The target also needs a `RectTransform`. For example, a 160×30 button
    /// gets a collider of 160×30×0 in its local units.
    /// </summary>
    private void AddBox(GameObject target, string type)
    {
        target.transform.tag = type;
        BoxCollider collider = target.gameObject.AddComponent<BoxCollider>();
        collider.size = new Vector3(target.GetComponent<RectTransform>().rect.width, target.GetComponent<RectTransform>().rect.height, 0);
    }

    public GameObject Instantiate3DText()
    {
        // Loads the prefab under Resources/Texts named by `Lab3D.str3DText` and places it at
        // height 0.1 with this camera's rotation.
        return Instantiate(Resources.Load("Texts/" + Lab3D.str3DText), new Vector3(0, 0.1f, 0), transform.rotation) as GameObject;
    }

    public void OnCameraInit()
    {
        Lab3D.isCameraInit = true;
        Debug.Log("OnInit");
    }

    public void OnButtonCreatQJXClick()
    {
        gmePanelQJXButtons = GameObject.Find("PanelQJX");

        RectTransform cPanel = gmePanelQJXButtons.GetComponent<RectTransform>();

        Rect rInfo = cPanel.rect;
        float panelWidth = rInfo.width;
        // Layout starts at the panel's left edge, measured from its centre. With a panel width of
        // 800 this starts at -400.
        Lab3D.labQJX.left = -panelWidth / 2;

        foreach (LabQJX.QJXButton iB in Lab3D.labQJX.buttons)
        {
            GameObject newBtn;
            // Each rebuild restores the starting count. Buttons whose count is zero get no object
            // and keep their previous `gmeObjBtnName`.
            iB.Count = iB.Count0;
            if (iB.Count == 0)
            {
                continue;
            }
            Lab3D.labQJX.left += 20;
            newBtn = (GameObject)Instantiate(Resources.Load(iB.prefabBtnName), Vector3.zero, Quaternion.identity);

            // The last path segment plus a running counter gives each button a unique name for
            // later `Find` lookups. For example, "QJX/Lamp" with counter 7 becomes "Lamp7" and the
            // counter moves to 8.
            iB.gmeObjBtnName = iB.prefabBtnName.Substring(iB.prefabBtnName.LastIndexOf("/") + 1) + Lab3D.ObjNameNO++;
            newBtn.name = iB.gmeObjBtnName;

            newBtn.transform.SetParent(gmePanelQJXButtons.transform);
            newBtn.transform.localScale = new Vector3(1, 1, 1);
            RectTransform component = newBtn.GetComponent<RectTransform>();
            // Each button is centred on its slot at a fixed height of 53. Worked case: with left
            // at -400, a 100-wide button gets left -380 and x -330, then left becomes -280.
            component.anchoredPosition = new Vector2(Lab3D.labQJX.left + component.rect.width / 2, 53);
            iB.anchoredPosition = component.anchoredPosition;

            Lab3D.labQJX.left += component.rect.width;
        }

        // Adds back the half-width and a 20 margin. With one 100-wide button in an 800 panel: -280
        // + 400 + 20 = 140.
        Lab3D.labQJX.width = Lab3D.labQJX.left + panelWidth / 2 + 20;

        if (Lab3D.labQJX.width < panelWidth)
        {
            gmeScrollbarQJX.SetActive(false);
            // A strip narrower than the panel is centred. In the example above the shift is (800 -
            // 140) / 2 = 330.
            cPanel.anchoredPosition = new Vector2((panelWidth - Lab3D.labQJX.width) / 2, 0);
        }
        else
        {
            if (gmeScrollbarQJX == null)
            {
                gmeScrollbarQJX = GameObject.Find("Scrollbar");
            }
            Scrollbar sb = gmeScrollbarQJX.GetComponent<Scrollbar>();
            sb.size = panelWidth / Lab3D.labQJX.width;
            sb.size = 0.07f;
            // The scroll position restarts at the beginning, and `scrollCurrentValueQJX` is kept
            // in step with the scrollbar.
            sb.value = 0;

            scrollCurrentValueQJX = 0;
            gmeScrollbarQJX.SetActive(true);
            cPanel.anchoredPosition = new Vector2(0, 0);
        }
    }

    public void OnButtonLoadClick() { }

    public void OnButtonSaveClick()
    {
        // `FileMode.Create` overwrites the previous temp.qjx every time. The write order is scene,
        // toolbox, object count, then each object, and any reader must follow the same order.
        FileStream fStream = new FileStream(Application.streamingAssetsPath + "/QJXData/temp.qjx", FileMode.Create);
        BinaryWriter binWriter = new BinaryWriter(fStream);

        Lab3D.labScene.Save(binWriter);
        Lab3D.labQJX.Save(binWriter);

        binWriter.Write(Lab3D.labObjs.Count);
        for (int i = 0; i < Lab3D.labObjs.Count; ++i)
        {
            Lab3D.labObjs[i].Save(binWriter);
        }

        // Flushing before closing ensures everything buffered by the writer reaches the file.
        binWriter.Flush();
        binWriter.Close();
        fStream.Close();

        Debug.Log("Save Success");
    }

    public void OnButtonCreatGOClick()
    {
        // Spawns 13 spheres: two rows of six at z -0.08 and -0.12, with x at ±0.15, ±0.2 and
        // ±0.25, plus one at the origin.
        Instantiate(Resources.Load("3DObjectPrefab/sphere"), new Vector3(-0.15f, 0.01f, -0.08f), Quaternion.identity);
        Instantiate(Resources.Load("3DObjectPrefab/sphere"), new Vector3(-0.2f, 0.01f, -0.08f), Quaternion.identity);
        Instantiate(Resources.Load("3DObjectPrefab/sphere"), new Vector3(-0.25f, 0.01f, -0.08f), Quaternion.identity);
        Instantiate(Resources.Load("3DObjectPrefab/sphere"), new Vector3(0.15f, 0.01f, -0.08f), Quaternion.identity);
        Instantiate(Resources.Load("3DObjectPrefab/sphere"), new Vector3(0.2f, 0.01f, -0.08f), Quaternion.identity);
        Instantiate(Resources.Load("3DObjectPrefab/sphere"), new Vector3(0.25f, 0.01f, -0.08f), Quaternion.identity);
        Instantiate(Resources.Load("3DObjectPrefab/sphere"), new Vector3(0, 0, 0), Quaternion.identity);
        Instantiate(Resources.Load("3DObjectPrefab/sphere"), new Vector3(-0.15f, 0.01f, -0.12f), Quaternion.identity);
        Instantiate(Resources.Load("3DObjectPrefab/sphere"), new Vector3(-0.2f, 0.01f, -0.12f), Quaternion.identity);
        Instantiate(Resources.Load("3DObjectPrefab/sphere"), new Vector3(-0.25f, 0.01f, -0.12f), Quaternion.identity);
        Instantiate(Resources.Load("3DObjectPrefab/sphere"), new Vector3(0.15f, 0.01f, -0.12f), Quaternion.identity);
        Instantiate(Resources.Load("3DObjectPrefab/sphere"), new Vector3(0.2f, 0.01f, -0.12f), Quaternion.identity);
        Instantiate(Resources.Load("3DObjectPrefab/sphere"), new Vector3(0.25f, 0.01f, -0.12f), Quaternion.identity);

        // Called once all spheres have been instantiated.
        Lab3D.UpdatePlayerAndPlayerControl();
        Debug.Log("sllc");
    }

    public void sOnButtonClearClick()
    {
        ClearAll();
        Debug.Log("Clear Success");
    }

    public void OnPanelBottomLock()
    {
        // Toggles the lock flag and swaps the panel's texture to match the new state.
        if (!isPanelBottomLocked)
        {
            GameObject go = GameObject.Find("PanelBottom");
            RawImage image1;
            image1 = go.GetComponent<RawImage>();
            image1.texture = Resources.Load("Button3D/liujia_button_lock_on") as Texture;
            isPanelBottomLocked = true;
        }
        else
        {
            GameObject go = GameObject.Find("PanelBottom");
            RawImage image2;
            image2 = go.GetComponent<RawImage>();
            image2.texture = Resources.Load("Button3D/liujia_button_lock_off") as Texture;
            isPanelBottomLocked = false;
        }
        Debug.Log("PanelBottomLock isClicked!!");
    }

    public void OnPanelBottomMouseDown()
    {
        // Records that the pointer went down on UI.
        Lab3D.isMouseCtrlButton = true;
    }

    public void OnPanelQJXButtonsMouseDown()
    {
        Lab3D.isMouseCtrlButton = true;

        // Reused for every button. After `GetWorldCorners`, index 0 is bottom-left and index 2 is
        // top-right.
        Vector3[] v = new Vector3[4];

        foreach (LabQJX.QJXButton b in Lab3D.labQJX.buttons)
        {
            // Buttons with no remaining count, or of a tab not shown, were never built, so Find
            // would return null for them.
            if (b.Count == 0 || b.subPanelQJX != Lab3D.labQJX.currentSubPanelQJX)
            {
                continue;
            }

            GameObject btn;

            btn = GameObject.Find(b.gmeObjBtnName);
            RectTransform rt = btn.GetComponent<RectTransform>();

            rt.GetWorldCorners(v);

            float left = v[0].x;
            float right = v[2].x;
            float up = v[2].y;
            float down = v[0].y;

            // The bounds are inclusive. If buttons overlapped, every one containing the pointer
            // would start creating.
            if (tmpMouseX >= left && tmpMouseX <= right && tmpMouseY >= down && tmpMouseY <= up)
            {
                Debug.Log("mouse down on " + btn.name);

                foreach (GameObject p in Lab3D.Players)
                {
                    // All players and player controllers go back to the Default layer when a
                    // drag-create begins.
                    p.layer = LayerMask.NameToLayer("Default");
                }
                foreach (GameObject p in Lab3D.PlayerControllers)
                {
                    p.layer = LayerMask.NameToLayer("Default");
                }

                b.isCreating = true;
                isGloabCreating = true;

                // Reparenting to the canvas lifts the button out of the scrolling panel. The
                // stored offset keeps the grab point under the pointer while dragging.
                btn.transform.SetParent(gmeCanvas.transform);
                relativeX = btn.transform.position.x - tmpMouseX;
                relativeY = btn.transform.position.y - tmpMouseY;
            }
        }
    }
}
