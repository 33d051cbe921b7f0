/*
 * Reads a saved ".lab" scene through one BinaryReader and rebuilds it, in the same field order the
 * file was written in. The order is: canvas and scene settings, the NewtonCommon and labScene
 * blocks, a counted list of typed objects, and finally the LabProgram block. Each object record is
 * read by its own Load, then turned into a GameObject from a Resources prefab and placed under the
 * main canvas or Canvas as its type requires. Shared state lives in static Lab3D and NewtonCommon
 * fields. Links, the pause state and the camera are set only after the file is closed.
 * ToCanvasMainPosition rescales saved positions from the saved canvas scale to the current one, so
 * canvasMain_Scale must be read before any object.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public partial class RunNewton_S : MonoBehaviour
{
    /// <summary>
    /// Returns true only when the whole file was read and the scene rebuilt. A refused name returns
    /// false without touching the scene. A file newer than 3.06, or any exception while loading,
    /// also returns false, but by then ClearAll has already run and the scene may be empty or
    /// partly rebuilt.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool LoadFromFileKernel(string fileName)
    {
        // A missing or empty name, or one that does not end with ".lab", is refused before
        // anything is cleared. The current scene stays intact.
        if (!File.Exists(fileName) || fileName == string.Empty || !fileName.EndsWith(".lab"))
        {
            // The refusal shows this message box first. Then, when a "GMECAButton" object exists,
            // it attaches hc to the click of its child "命令按钮3"; each refusal attaches it again.
            Lab3D.ShowMessageBox("提示", "请勿重复进入或点击，否则可能出现错误。", 0, null);

            GameObject goGMECAButton = GameObject.Find("GMECAButton");
            if (goGMECAButton == null)
            {
                return false;
            }

            goGMECAButton.transform.Find("命令按钮3").GetComponent<Button>().onClick.AddListener(hc);

            return false;
        }

        // This is set in both the try and the catch, so the single return at the end reports the
        // outcome.
        bool bResult;
        try
        {
            int iObjNO = 0;
            int nObjNumber = 0;

            // A missing Canvas is only logged here. The table and curve branches parent to it
            // later, so a file that holds such objects then throws, and the catch returns false.
            GameObject goCanvas = GameObject.Find("Canvas");
            if (goCanvas == null)
            {
                Debug.LogError("Canvas not found.");
            }

            // The current scene is cleared before the file is opened or its version checked.
            ClearAll(0);

            FileStream fs = new FileStream(fileName, FileMode.Open);
            BinaryReader br = new BinaryReader(fs);

            // The first string is read and discarded; only the version that follows it is used.
            br.ReadString();
            String strVersion = br.ReadString();
            Lab3D.strNowFileVersion = strVersion;

            // Only version 3.06 and older load. Any newer version shows the message, closes the
            // file and returns false with the scene already cleared.
            if (float.Parse(strVersion, System.Globalization.CultureInfo.InvariantCulture) > 3.06f)
            {
                Lab3D.ShowMessageBox("提示", "载入失败--No Selection 2.", 0, null);
                br.Close();
                fs.Close();
                Lab3D.isLoading = false;
                return false;
            }
            else
            {
                // Together with the check above, only a version of exactly 3.06 counts as new
                // format. That format also stores local position and rotation, which overwrite the
                // world values set at instantiation. float.Parse uses the invariant culture, so
                // "3.06" is read with a '.' decimal separator.
                bool bNewFormat = float.Parse(strVersion, System.Globalization.CultureInfo.InvariantCulture) >= 3.06f;

                // The saved canvas scale must be read before the object loop, because
                // ToCanvasMainPosition divides by it.
                float x = br.ReadSingle(), y = br.ReadSingle(), z = br.ReadSingle();
                Lab3D.canvasMain_Scale = new Vector3(x, y, z);

                Lab3D.canvasMain_Width = br.ReadSingle();
                Lab3D.canvasMain_Height = br.ReadSingle();

                // Every Load call reads its own block at the stream's current position. Reordering
                // any of these reads shifts every later field and breaks the load.
                NewtonCommon.Load(br);

                Lab3D.currentSceneName = br.ReadString();
                Lab3D.currentSceneTitleName = br.ReadString();
                Lab3D.currentSceneNotesName = br.ReadString();
                Lab3D.currentSceneType = br.ReadString();

                Lab3D.fTimeScale = br.ReadSingle();

                Lab3D.standardAP = br.ReadSingle();
                Lab3D.standardT = br.ReadSingle();
                Lab3D.standardV = br.ReadSingle();
                Lab3D.standardR = br.ReadSingle();

                Lab3D.environmentT = br.ReadSingle();
                Lab3D.environmentQiTi = br.ReadString();

                Lab3D.strNumberRule = br.ReadString();

                Lab3D.iPlayStation = br.ReadInt32();
                Lab3D.iEditStation = br.ReadInt32();

                Lab3D.labScene.Load(br);

                // iObjNO is the saved naming counter, applied after the file is closed. nObjNumber
                // is the number of object records that follow.
                iObjNO = br.ReadInt32();
                nObjNumber = br.ReadInt32();

                // Each record starts with a type string, which picks the class whose Load reads
                // the rest of that record.
                for (int iObj = 0; iObj < nObjNumber; iObj++)
                {
                    string obj_type = br.ReadString();

                    if (obj_type == "LabObject")
                    {
                        LabObject labObj = new LabObject();
                        labObj.Load(br);

                        // A LabObject with an empty prefab name gets no GameObject; its data is
                        // added straight to labObjs.
                        if (labObj.prefabName != string.Empty)
                        {
                            // Only names starting with these three prefixes are treated as charts.
                            // They alone get their positions rescaled to the canvas and, in the
                            // 3.06 format, their local transform restored.
                            bool bChartObj = labObj.name.StartsWith("LabObjectChart")
                                || labObj.name.StartsWith("LabObjectTable")
                                || labObj.name.StartsWith("LabObjectCurve");

                            if (bChartObj)
                            {
                                labObj.position0 = ToCanvasMainPosition(labObj.position0);
                            }

                            // Rotate from the identity rotation applies eulerAngles0 as the full
                            // rotation. SetParent keeps the world position, so a UI object stays
                            // where it was instantiated.
                            GameObject goObj = Instantiate(Resources.Load(labObj.prefabName), labObj.position0, Quaternion.identity) as GameObject;
                            if (labObj.name.StartsWith("LabObjectUI"))
                            {
                                goObj.transform.SetParent(gmeCanvasMain.transform);
                            }
                            goObj.transform.Rotate(labObj.eulerAngles0);
                            goObj.transform.localScale = labObj.scale0;

                            if (bNewFormat && bChartObj)
                            {
                                goObj.transform.localPosition = labObj.localPosition0;
                                goObj.transform.localEulerAngles = labObj.localEulerAngles0;
                            }

                            // The loaded data is copied into the last entry of labObjs instead of
                            // being added. So instantiating the prefab must itself have appended
                            // an entry; with an empty list, index -1 throws and the catch returns
                            // false.
                            Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labObj);
                            goObj.name = labObj.name;
                        }
                        else
                        {
                            Lab3D.labObjs.Add(labObj);
                        }
                    }
                    else if (obj_type == "LabObjectNewton")
                    {
                        LabObjectNewton labNewton = new LabObjectNewton();
                        labNewton.Load(br);

                        if (labNewton.prefabName != string.Empty)
                        {
                            // Newton objects are never reparented or rescaled to the canvas, and
                            // have no local-transform override.
                            GameObject goNewton = Instantiate(Resources.Load(labNewton.prefabName), labNewton.position0, Quaternion.identity) as GameObject;
                            goNewton.transform.Rotate(labNewton.eulerAngles0);
                            goNewton.transform.localScale = labNewton.scale0;
                            Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labNewton);
                            goNewton.name = labNewton.name;
                        }
                        else
                        {
                            Lab3D.labObjs.Add(labNewton);
                        }
                    }
                    else if (obj_type == "LabObjectOld")
                    {
                        // recorded type without data to load
                    }
                    else if (obj_type == "LabObjectTable")
                    {
                        LabObjectTable labTable = new LabObjectTable();
                        labTable.Load(br);

                        if (labTable.prefabName != string.Empty)
                        {
                            // Tables and curves go under Canvas, not the main canvas, and their
                            // saved position0 is not rescaled.
                            GameObject goTable = Instantiate(Resources.Load(labTable.prefabName), labTable.position0, Quaternion.identity) as GameObject;
                            goTable.transform.SetParent(goCanvas.transform);
                            // The scale is uniform on all three axes: for example,
                            // PanelFormScaleBase 1 and PanelFormScale 2 give 0.5.
                            goTable.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
                            Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labTable);
                            goTable.name = labTable.name;
                            // World position and rotation are set after parenting and scaling, so
                            // they are not changed by the parent. In the 3.06 format, the local
                            // values below then replace them.
                            goTable.transform.position = labTable.position0;
                            goTable.transform.eulerAngles = labTable.eulerAngles0;
                            // The panel size comes from the saved width and height, so the prefab
                            // must carry a RectTransform.
                            goTable.GetComponent<RectTransform>().sizeDelta = new Vector2(labTable.fWidth, labTable.fHeight);

                            if (bNewFormat)
                            {
                                goTable.transform.localPosition = labTable.localPosition0;
                                goTable.transform.localEulerAngles = labTable.localEulerAngles0;
                            }
                        }
                    }
                    else if (obj_type == "LabObjectCurve")
                    {
                        LabObjectCurve labCurve = new LabObjectCurve();
                        labCurve.Load(br);

                        if (labCurve.prefabName != string.Empty)
                        {
                            Debug.Log(labCurve.prefabName);

                            GameObject goCurve = Instantiate(Resources.Load(labCurve.prefabName), labCurve.position0, Quaternion.identity) as GameObject;
                            goCurve.transform.SetParent(goCanvas.transform);
                            goCurve.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
                            Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labCurve);
                            goCurve.name = labCurve.name;
                            goCurve.transform.position = labCurve.position0;
                            goCurve.transform.eulerAngles = labCurve.eulerAngles0;
                            goCurve.GetComponent<RectTransform>().sizeDelta = new Vector2(labCurve.fWidth, labCurve.fHeight);

                            if (bNewFormat)
                            {
                                goCurve.transform.localPosition = labCurve.localPosition0;
                                goCurve.transform.localEulerAngles = labCurve.localEulerAngles0;
                            }
                        }
                    }
                    else if (obj_type == "LabObject2DSlider")
                    {
                        // The 2D control types below never check for an empty prefab name; every
                        // record is instantiated and then parented to the main canvas.
                        LabObject2DSlider labSlider = new LabObject2DSlider();
                        labSlider.Load(br);
                        // For example, a saved x of 200, with a saved canvas scale of 2 and a
                        // current main-canvas scale of 1, becomes 100.
                        labSlider.position0 = ToCanvasMainPosition(labSlider.position0);

                        GameObject goSlider = Instantiate(Resources.Load(labSlider.prefabName), labSlider.position0, Quaternion.identity) as GameObject;
                        goSlider.transform.SetParent(gmeCanvasMain.transform);
                        goSlider.transform.Rotate(labSlider.eulerAngles0);
                        goSlider.transform.localScale = labSlider.scale0;
                        Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labSlider);
                        goSlider.name = labSlider.name;

                        if (bNewFormat)
                        {
                            goSlider.transform.localPosition = labSlider.localPosition0;
                            goSlider.transform.localEulerAngles = labSlider.localEulerAngles0;
                        }
                    }
                    else if (obj_type == "LabObject2DButton")
                    {
                        LabObject2DButton labButton = new LabObject2DButton();
                        labButton.Load(br);
                        labButton.position0 = ToCanvasMainPosition(labButton.position0);

                        GameObject goButton = Instantiate(Resources.Load(labButton.prefabName), labButton.position0, Quaternion.identity) as GameObject;
                        goButton.transform.SetParent(gmeCanvasMain.transform);
                        goButton.transform.Rotate(labButton.eulerAngles0);
                        goButton.transform.localScale = labButton.scale0;
                        Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labButton);
                        goButton.name = labButton.name;

                        if (bNewFormat)
                        {
                            goButton.transform.localPosition = labButton.localPosition0;
                            goButton.transform.localEulerAngles = labButton.localEulerAngles0;
                        }
                    }
                    else if (obj_type == "LabObject2DRawImage")
                    {
                        LabObject2DRawImage labImage = new LabObject2DRawImage();
                        labImage.Load(br);
                        labImage.position0 = ToCanvasMainPosition(labImage.position0);

                        GameObject goImage = Instantiate(Resources.Load(labImage.prefabName), labImage.position0, Quaternion.identity) as GameObject;
                        goImage.transform.SetParent(gmeCanvasMain.transform);
                        goImage.transform.Rotate(labImage.eulerAngles0);
                        goImage.transform.localScale = labImage.scale0;
                        Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labImage);
                        goImage.name = labImage.name;

                        if (bNewFormat)
                        {
                            goImage.transform.localPosition = labImage.localPosition0;
                            goImage.transform.localEulerAngles = labImage.localEulerAngles0;
                        }
                    }
                    else if (obj_type == "LabObject2DRawImageKuang")
                    {
                        LabObject2DRawImageKuang labKuang = new LabObject2DRawImageKuang();
                        labKuang.Load(br);
                        labKuang.position0 = ToCanvasMainPosition(labKuang.position0);

                        GameObject goKuang = Instantiate(Resources.Load(labKuang.prefabName), labKuang.position0, Quaternion.identity) as GameObject;
                        goKuang.transform.SetParent(gmeCanvasMain.transform);
                        goKuang.transform.Rotate(labKuang.eulerAngles0);
                        goKuang.transform.localScale = labKuang.scale0;
                        Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labKuang);
                        goKuang.name = labKuang.name;

                        if (bNewFormat)
                        {
                            goKuang.transform.localPosition = labKuang.localPosition0;
                            goKuang.transform.localEulerAngles = labKuang.localEulerAngles0;
                        }
                    }
                    else if (obj_type == "LabObject2DVisualData")
                    {
                        LabObject2DVisualData labVisual = new LabObject2DVisualData();
                        labVisual.Load(br);
                        labVisual.position0 = ToCanvasMainPosition(labVisual.position0);

                        GameObject goVisual = Instantiate(Resources.Load(labVisual.prefabName), labVisual.position0, Quaternion.identity) as GameObject;
                        goVisual.transform.SetParent(gmeCanvasMain.transform);
                        goVisual.transform.Rotate(labVisual.eulerAngles0);
                        goVisual.transform.localScale = labVisual.scale0;
                        Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labVisual);
                        goVisual.name = labVisual.name;

                        if (bNewFormat)
                        {
                            goVisual.transform.localPosition = labVisual.localPosition0;
                            goVisual.transform.localEulerAngles = labVisual.localEulerAngles0;
                        }
                    }
                    else
                    {
                        // No bytes are read for an unknown type; the loop goes on to the next
                        // iteration.
                        Debug.LogError("Unknown object type.");
                    }
                }

                // The program block comes after all object records, so it is read only once the
                // loop has consumed every record.
                LabProgram.Load(br);
            }

            br.Close();
            fs.Close();

            // iObjNO holds the object counter read from the file.
            Lab3D.ObjNameNO = iObjNO;

            // A missing Player is only logged; loading goes on.
            GameObject goPlayer = GameObject.Find("Player");
            if (goPlayer == null)
            {
                Debug.LogError("Player not found.");
            }

            Lab3D.UpdatePlayerAndPlayerControl();

            // Links are rebuilt only after the loop, so every loaded object is already in labObjs
            // when AddLinkTos and FixLinkTosPosition run for each one.
            Lab3D.RemoveAllLinkeds();
            for (int iLink = 0; iLink < Lab3D.labObjs.Count; iLink++)
            {
                Lab3D.AddLinkTos(Lab3D.labObjs[iLink]);
                Lab3D.FixLinkTosPosition(Lab3D.labObjs[iLink]);
            }

            // The simulation clock is reset and Unity time is paused, so a loaded scene starts
            // stopped at time zero.
            NewtonCommon.dNewtonTimeNow = 0;

            Lab3D.isLoading = false;
            Lab3D.strCurrentFileName = fileName;
            Time.timeScale = 0f;
            NewtonCommon.iNeedPreCompute = 2;

            // The background colour loaded by NewtonCommon replaces the one in labScene, and the
            // camera and coordinate display then follow it.
            Lab3D.labScene.backGroundColor1 = NewtonCommon.colBackground;
            Camera.main.backgroundColor = Lab3D.labScene.backGroundColor1;
            NewtonCommon.gmeCoordinate.GetComponent<_Coordinate_S>().Refresh();

            // The camera is restored from the labScene values read earlier in the file.
            Camera.main.orthographic = Lab3D.labScene.orthographic1;
            Camera.main.transform.position = Lab3D.labScene.cameraPosition1;
            Camera.main.transform.LookAt(Lab3D.labScene.lookAtPositionNow1);
            Camera.main.fieldOfView = Lab3D.labScene.fFieldOfView1;
            Camera.main.orthographicSize = Lab3D.labScene.fSize;

            // In orthographic mode, the saved look-at target is replaced by a point one unit along
            // +z. For example, a camera at (0, 5, -10) now looks at (0, 5, -9), so it faces
            // straight down +z.
            if (Camera.main.orthographic)
            {
                Lab3D.labScene.lookAtPositionNow1 = Camera.main.transform.position + new Vector3(0f, 0f, 1f);
                Camera.main.transform.LookAt(Lab3D.labScene.lookAtPositionNow1);
            }

            bResult = true;
        }
        catch (Exception)
        {
            Lab3D.ShowMessageBox("提示", "Incorrect file OR file-chain failing.", 0, null);
            Lab3D.isLoading = false;

            bResult = false;
        }
        return bResult;
    }

    /// <summary>
    /// Each axis is divided by the canvas scale read from the file and multiplied by the current
    /// main-canvas scale, so a position keeps its place relative to the canvas. A saved scale
    /// component of 0 gives infinity or NaN rather than an exception.
    /// </summary>
    private Vector3 ToCanvasMainPosition(Vector3 pos)
    {
        return new Vector3(
            pos.x / Lab3D.canvasMain_Scale.x * gmeCanvasMain.transform.localScale.x,
            pos.y / Lab3D.canvasMain_Scale.y * gmeCanvasMain.transform.localScale.y,
            pos.z / Lab3D.canvasMain_Scale.z * gmeCanvasMain.transform.localScale.z);
    }
}
