/*
 * Reads a saved lab scene from a binary file into the running Unity scene and reports whether that
 * worked. It first checks the file name. It then reads, in a fixed order, the canvas and global
 * settings into static Lab3D and ElectricsCommon state, then a counted list of typed object
 * records, then a LabProgram section. For each object record it instantiates a Resources prefab
 * and copies the loaded data into the newest entry of Lab3D.labObjs. Once the file is closed, it
 * rebuilds the links between objects and restores the main camera from the loaded scene data.
 * Every failure shows a message box and returns false.
 */
using System;
using System.IO;
using UnityEngine;
using Valve.VR;
public partial class RunElectrics_S : MonoBehaviour
{
    /// <summary>
    /// Returns true only when the whole file was read and the scene rebuilt. The attribute keeps
    /// the JIT from inlining this method into its callers.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool LoadFromFileKernel(string fileName)
    {
        // All three checks must pass before anything is cleared or read; otherwise control falls
        // through to the rejection message after the try block. The name is lowercased before the
        // suffix test, so a differently cased extension still matches as long as the expected
        // suffix is itself lower case.
        if (File.Exists(fileName) && fileName != string.Empty &&
            fileName.ToLower().EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10518)))
        {
            // Set at the end of the try block or in the catch, and returned once after both.
            bool result;
            try
            {
                System.IO.FileStream fileStream;
                System.IO.BinaryReader reader;
                int objNameNO;
                int fileVersion;
                float scaleX;
                float scaleY;
                float scaleZ;
                int objCount;
                int index;
                string typeName;
                LabObject labObject;
                UnityEngine.GameObject objLabObject;
                LabObjectTable labObjectTable;
                UnityEngine.GameObject objTable;
                LabObjectCurve labObjectCurve;
                UnityEngine.GameObject objCurve;
                LabObject2DSlider labSlider;
                UnityEngine.GameObject objSlider;
                LabObject2DRawImage labRawImage;
                UnityEngine.GameObject objRawImage;
                LabObject2DVisualData labVisualData;
                UnityEngine.GameObject objVisualData;
                LabObjectDianLuTu labDianLuTu;
                UnityEngine.GameObject objDianLuTu;
                UnityEngine.GameObject mainObject;
                UnityEngine.GameObject blackboard;

                // A missing canvas is only logged here and does not stop the load. Later code in
                // the try block that uses its transform would throw into the catch below.
                gme_CanvasMain = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3804));
                if (gme_CanvasMain == null)
                {
                    Debug.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(61586));
                }
                // isLoading stays true from here until near the end of the try block. If an
                // exception is thrown before then, the catch resets it.
                Lab3D.isLoading = true;
                // Runs before the file is opened, so whatever it resets stays reset even when
                // opening or parsing fails.
                ClearAll(1);
                // The format is purely positional: every Read call below consumes the next value,
                // so reads must stay in exactly the order and types the file was written with.
                fileStream = new System.IO.FileStream(fileName, FileMode.Open);
                reader = new System.IO.BinaryReader(fileStream);
                string fileHeader = reader.ReadString();
                objNameNO = 0;
                // Kept as a string in Lab3D for display elsewhere; only the integer form decides
                // below whether the file can be parsed.
                fileVersion = reader.ReadInt32();
                Lab3D.strNowFileVersion = fileVersion.ToString();
                // Only format versions up to 3 are parsed. A newer file shows a message box and
                // the load stops and reports failure, with the scene already cleared.
                if (fileVersion <= 3)
                {
                    // This is the canvas scale at save time. Object positions below are divided by
                    // it and multiplied by the current canvas scale, so 2D items keep their place
                    // on a canvas of a different size.
                    scaleX = reader.ReadSingle();
                    scaleY = reader.ReadSingle();
                    scaleZ = reader.ReadSingle();
                    Lab3D.canvasMain_Scale = new Vector3(scaleX, scaleY, scaleZ);
                    Lab3D.canvasMain_Width = reader.ReadSingle();
                    Lab3D.canvasMain_Height = reader.ReadSingle();
                    // ElectricsCommon reads its own block in the middle of the header, so it must
                    // stay between the canvas height and the scene name reads.
                    ElectricsCommon.Load(reader);
                    Lab3D.currentSceneName = reader.ReadString();
                    Lab3D.currentSceneTitleName = reader.ReadString();
                    Lab3D.currentSceneNotesName = reader.ReadString();
                    Lab3D.currentSceneType = reader.ReadString();
                    Lab3D.fTimeScale = reader.ReadSingle();
                    // Applied at once, so the saved time scale stays in effect even if a later
                    // read throws.
                    Time.timeScale = Lab3D.fTimeScale;
                    Lab3D.standardAP = reader.ReadSingle();
                    Lab3D.standardT = reader.ReadSingle();
                    Lab3D.standardV = reader.ReadSingle();
                    Lab3D.standardR = reader.ReadSingle();
                    Lab3D.environmentT = reader.ReadSingle();
                    Lab3D.environmentQiTi = reader.ReadString();
                    Lab3D.strNumberRule = reader.ReadString();
                    Lab3D.iPlayStation = reader.ReadInt32();
                    Lab3D.iEditStation = reader.ReadInt32();
                    // The scene block is only stored here; its camera settings are applied near
                    // the end, after all objects exist.
                    Lab3D.labScene.Load(reader);
                    // Kept in a local and copied to Lab3D.ObjNameNO only after the whole file is
                    // read, so a failed load does not touch that counter.
                    objNameNO = reader.ReadInt32();
                    objCount = reader.ReadInt32();
                    // Each record starts with a type name string that decides which class reads
                    // the rest of the record. A count of zero goes straight to the LabProgram
                    // section.
                    for (index = 0; index < objCount; index++)
                    {
                        typeName = reader.ReadString();
                        if (typeName == "LabObject")
                        {
                            labObject = new LabObject();
                            labObject.Load(reader);
                            // A record with an empty prefab name gets no GameObject and is kept as
                            // data only.
                            if (labObject.prefabName != string.Empty)
                            {
                                // Worked example of the rescale: saved x of 200, saved canvas
                                // scale x of 0.5 and current canvas scale x of 0.25 give 200 / 0.5
                                // * 0.25 = 100. Names that match none of these prefixes keep their
                                // saved position unchanged.
                                if (labObject.name.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(63042)) ||
                                    labObject.name.StartsWith("LabObjectTable") ||
                                    labObject.name.StartsWith("LabObjectCurve"))
                                {
                                    labObject.position0 = new Vector3(labObject.position0.x / Lab3D.canvasMain_Scale.x *
                                        gme_CanvasMain.transform.localScale.x, (labObject.position0.y / Lab3D.canvasMain_Scale.y *
                                        gme_CanvasMain.transform.localScale.y), labObject.position0.z / Lab3D.canvasMain_Scale.z *
                                        gme_CanvasMain.transform.localScale.z);
                                }
                                // The 'as' cast yields null if the loaded asset is not a
                                // GameObject. Without a parent argument, the new object starts at
                                // the scene root.
                                objLabObject = Instantiate(Resources.Load(labObject.prefabName), labObject.position0, Quaternion.identity) as UnityEngine.GameObject;
                                // Only names with this prefix are moved under the canvas; other
                                // LabObjects stay at the root.
                                if (labObject.name.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10306)))
                                {
                                    objLabObject.transform.SetParent(gme_CanvasMain.transform);
                                }
                                // The object starts with identity rotation, so rotating by the
                                // saved Euler angles ends at those angles.
                                objLabObject.transform.Rotate(labObject.eulerAngles0);
                                objLabObject.transform.localScale = labObject.scale0;
                                // The loaded data is copied into the last entry of Lab3D.labObjs
                                // rather than added. This relies on that entry belonging to the
                                // object just instantiated, so nothing else may append to the list
                                // between Instantiate and this line.
                                Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labObject);
                                // Unity appends "(Clone)" to instantiated names, so the saved name
                                // is restored here.
                                objLabObject.name = labObject.name;
                            }
                            else
                            {
                                // Data-only objects are appended directly, which is the only place
                                // this method adds to the list itself.
                                Lab3D.labObjs.Add(labObject);
                            }
                        }
                        else
                        if (typeName == "LabObjectTable")
                        {
                            labObjectTable = new LabObjectTable();
                            labObjectTable.Load(reader);
                            // Unlike the LabObject branch, a table with an empty prefab name is
                            // dropped and nothing is added to Lab3D.labObjs.
                            if (labObjectTable.prefabName != string.Empty)
                            {
                                objTable = Instantiate(Resources.Load(labObjectTable.prefabName), labObjectTable.position0, Quaternion.identity) as UnityEngine.GameObject;
                                // The scale is set after parenting, so it is relative to the
                                // canvas. For example, PanelFormScaleBase 1 and PanelFormScale 2
                                // give a uniform local scale of 0.5.
                                objTable.transform.SetParent(gme_CanvasMain.transform);
                                objTable.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                                    Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                                    Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
                                Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labObjectTable);
                                objTable.name = labObjectTable.name;
                                // World position and rotation are assigned again after parenting,
                                // straight from the saved values; tables get no canvas rescaling
                                // of their position.
                                objTable.transform.position = labObjectTable.position0;
                                objTable.transform.eulerAngles = labObjectTable.eulerAngles0;
                                // The prefab must carry a RectTransform, or GetComponent returns
                                // null and this line throws into the catch.
                                objTable.GetComponent<RectTransform>().sizeDelta = new Vector2(labObjectTable.fWidth, labObjectTable.fHeight);
                            }
                        }
                        else
                        if (typeName == "LabObjectCurve")
                        {
                            // Curves follow the same steps as tables, including being dropped when
                            // the prefab name is empty.
                            labObjectCurve = new LabObjectCurve();
                            labObjectCurve.Load(reader);
                            if (labObjectCurve.prefabName != string.Empty)
                            {
                                // Writes each curve's prefab name to the Unity log.
                                Debug.Log(labObjectCurve.prefabName);
                                objCurve = Instantiate(Resources.Load(labObjectCurve.prefabName), labObjectCurve.position0, Quaternion.identity) as UnityEngine.GameObject;
                                objCurve.transform.SetParent(gme_CanvasMain.transform);
                                objCurve.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                                    Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                                    Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
                                Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labObjectCurve);
                                objCurve.name = labObjectCurve.name;
                                objCurve.transform.position = labObjectCurve.position0;
                                objCurve.transform.eulerAngles = labObjectCurve.eulerAngles0;
                                objCurve.GetComponent<RectTransform>().sizeDelta = new Vector2(labObjectCurve.fWidth, labObjectCurve.fHeight);
                            }
                        }
                        else
                        if (typeName == "LabObject2DSlider")
                        {
                            // This and the next three branches share one pattern: rescale the
                            // position, instantiate, parent to the canvas, rotate, scale, copy
                            // into the last list entry and restore the name. None of them checks
                            // for an empty prefab name.
                            labSlider = new LabObject2DSlider();
                            labSlider.Load(reader);
                            labSlider.position0 = new Vector3(labSlider.position0.x / Lab3D.canvasMain_Scale.x *
                                gme_CanvasMain.transform.localScale.x, labSlider.position0.y / Lab3D.canvasMain_Scale.y *
                                gme_CanvasMain.transform.localScale.y, labSlider.position0.z / Lab3D.canvasMain_Scale.z *
                                gme_CanvasMain.transform.localScale.z);
                            objSlider = Instantiate(Resources.Load(labSlider.prefabName), labSlider.position0, Quaternion.identity) as UnityEngine.GameObject;
                            objSlider.transform.SetParent(gme_CanvasMain.transform);
                            objSlider.transform.Rotate(labSlider.eulerAngles0);
                            objSlider.transform.localScale = labSlider.scale0;
                            Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labSlider);
                            objSlider.name = labSlider.name;
                        }
                        else
                        if (typeName == "LabObject2DRawImage")
                        {
                            labRawImage = new LabObject2DRawImage();
                            labRawImage.Load(reader);
                            labRawImage.position0 = new Vector3(labRawImage.position0.x / Lab3D.canvasMain_Scale.x *
                                gme_CanvasMain.transform.localScale.x, labRawImage.position0.y / Lab3D.canvasMain_Scale.y *
                                gme_CanvasMain.transform.localScale.y, labRawImage.position0.z / Lab3D.canvasMain_Scale.z *
                                gme_CanvasMain.transform.localScale.z);
                            objRawImage = Instantiate(Resources.Load(labRawImage.prefabName), labRawImage.position0, Quaternion.identity) as UnityEngine.GameObject;
                            objRawImage.transform.SetParent(gme_CanvasMain.transform);
                            objRawImage.transform.Rotate(labRawImage.eulerAngles0);
                            objRawImage.transform.localScale = labRawImage.scale0;
                            Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labRawImage);
                            objRawImage.name = labRawImage.name;
                        }
                        else
                        if (typeName == "LabObject2DVisualData")
                        {
                            labVisualData = new LabObject2DVisualData();
                            labVisualData.Load(reader);
                            labVisualData.position0 = new Vector3(labVisualData.position0.x / Lab3D.canvasMain_Scale.x *
                                gme_CanvasMain.transform.localScale.x, labVisualData.position0.y / Lab3D.canvasMain_Scale.y *
                                gme_CanvasMain.transform.localScale.y, labVisualData.position0.z / Lab3D.canvasMain_Scale.z *
                                gme_CanvasMain.transform.localScale.z);
                            objVisualData = Instantiate(Resources.Load(labVisualData.prefabName), labVisualData.position0, Quaternion.identity) as UnityEngine.GameObject;
                            objVisualData.transform.SetParent(gme_CanvasMain.transform);
                            objVisualData.transform.Rotate(labVisualData.eulerAngles0);
                            objVisualData.transform.localScale = labVisualData.scale0;
                            Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labVisualData);
                            objVisualData.name = labVisualData.name;
                        }
                        else
                        if (typeName == "LabObjectDianLuTu")
                        {
                            labDianLuTu = new LabObjectDianLuTu();
                            labDianLuTu.Load(reader);
                            labDianLuTu.position0 = new Vector3(labDianLuTu.position0.x / Lab3D.canvasMain_Scale.x *
                                gme_CanvasMain.transform.localScale.x, labDianLuTu.position0.y / Lab3D.canvasMain_Scale.y *
                                gme_CanvasMain.transform.localScale.y, labDianLuTu.position0.z / Lab3D.canvasMain_Scale.z *
                                gme_CanvasMain.transform.localScale.z);
                            objDianLuTu = Instantiate(Resources.Load(labDianLuTu.prefabName), labDianLuTu.position0, Quaternion.identity) as UnityEngine.GameObject;
                            objDianLuTu.transform.SetParent(gme_CanvasMain.transform);
                            objDianLuTu.transform.Rotate(labDianLuTu.eulerAngles0);
                            objDianLuTu.transform.localScale = labDianLuTu.scale0;
                            Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labDianLuTu);
                            objDianLuTu.name = labDianLuTu.name;
                        }
                        else
                        {
                            // Nothing more is read for an unrecognised record, so the next
                            // iteration reads its type name from wherever the reader now stands.
                            Debug.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(63062));
                        }
                    }
                    // The program section follows the last object record and is the final part
                    // read from the file.
                    LabProgram.Load(reader);
                }
                else
                {
                    // A file newer than version 3 is rejected with this message.
                    Lab3D.ShowMessageBox(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(5478), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(62990), 0, null);
                    reader.Close();
                    fileStream.Close();
                    Lab3D.isLoading = false;
                    return false;
                }
                // All reading is done here. The steps that follow work only on the objects already
                // created.
                reader.Close();
                fileStream.Close();

                Lab3D.ObjNameNO = objNameNO;
                mainObject = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(1876));
                if (mainObject == null)
                {
                    Debug.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(63100));
                }
                // The blackboard is optional; it is refreshed only when present.
                blackboard = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9510));
                if (blackboard != null)
                {
                    blackboard.GetComponent<_PlaneBlackboard_Discovery_S>().Refresh();
                }
                Lab3D.UpdatePlayerAndPlayerControl();
                ElectricsCommon.UpdateJieXianZhus();
                // Existing links are removed first, so the loop below builds them from the loaded
                // data alone.
                Lab3D.RemoveAllLinkeds();
                // Linking happens only after the whole list is built, so each call sees every
                // loaded object, including ones stored later in the file.
                for (int i = 0; i < Lab3D.labObjs.Count; i++)
                {
                    Lab3D.AddLinkTos(Lab3D.labObjs[i]);
                    Lab3D.FixLinkTosPosition(Lab3D.labObjs[i]);
                }
                GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32218)).GetComponent<Canvas_S>().RefreshButtonTime();
                // Loading is marked finished before the camera is restored. The file name is
                // recorded only on this success path.
                Lab3D.isLoading = false;
                Lab3D.strCurrentFileName = fileName;

                // The main camera takes its colour, projection, position, view target, field of
                // view and orthographic size from the scene block read earlier. Both size values
                // are set whichever projection is active.
                Camera.main.backgroundColor = Lab3D.labScene.backGroundColor1;
                Camera.main.orthographic = Lab3D.labScene.orthographic1;
                Camera.main.transform.position = Lab3D.labScene.cameraPosition1;
                Camera.main.transform.LookAt(Lab3D.labScene.lookAtPositionNow1);
                Camera.main.fieldOfView = Lab3D.labScene.fFieldOfView1;
                Camera.main.orthographicSize = Lab3D.labScene.fSize;
                // The scene type string is chosen from the projection just applied: one value for
                // orthographic, another for perspective.
                if (Camera.main.orthographic)
                {
                    Lab3D.labScene.sType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(61704);
                }
                else
                {
                    Lab3D.labScene.sType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44546);
                }
                result = true;
            }
            catch (System.Exception)
            {
                // Any exception from opening, reading or rebuilding ends here, with a generic
                // failure message. Objects created before the throw stay in the scene.
                Lab3D.ShowMessageBox(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(5478), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(63140), 0, null);
                Lab3D.isLoading = false;
                result = false;
            }
            return result;
        }

        // Reached when the file is missing, the name is empty or the extension does not match.
        // Nothing has been cleared or loaded at this point.
        Lab3D.ShowMessageBox(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(5478), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(62954), 0, null);
        // A listener is added to the child button only if the message canvas is found; either way
        // the method returns false.
        UnityEngine.GameObject messageCanvas = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(50356));
        if (messageCanvas != null)
        {
            UnityEngine.UI.Button.ButtonClickedEvent onClick = messageCanvas.transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19938)).GetComponent<UnityEngine.UI.Button>().onClick;
            if (mh == null)
            {
                mh = new UnityEngine.Events.UnityAction(mi);
            }
            onClick.AddListener(mh);
        }
        return false;
    }
}
