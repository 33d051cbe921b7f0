/*
 * Saves and loads a lab scene as a binary file whose name must end in .xml, and empties the
 * current scene before a load. SaveToFileKernel writes a fixed sequence: a "KD" tag, a version
 * float, a canvas and OpticCommon block, five scene strings, the labScene, the name counter, each
 * object prefixed by a type string, then LabProgram. LoadFromFileKernel reads the same sequence
 * back and must stay in step with it field for field. LoadFromFile and LoadLabScene only choose a
 * path and hand it to LoadFromFileKernel. That method clears the scene with ClearAll(1) first and
 * restores view settings and links last, with Lab3D.isLoading raised while it works.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;

public partial class RunOptics_S : MonoBehaviour
{
    /// <summary>
    /// Empties the scene: destroys each lab object's GameObject, clears the Lab3D object, control,
    /// world and player lists, resets the name counter to 1 and forgets the selection and current
    /// file name. iType 0 also clears the palette buttons in labQJX. Any other value keeps them, as
    /// LoadFromFileKernel does by passing 1.
    /// </summary>
    public static void ClearAll(int iType = 0)
    {
        GameObject gmeQJX;
        int i;

        strCurrentFileName = string.Empty;
        if (iType == 0)
        {
            Lab3D.labQJX.buttons.Clear();
        }

        // GameObject.Find returns null when no active gmeQJX exists, and the next line would then
        // throw. Detaching it from its parent first keeps it from being destroyed along with any
        // lab object it hangs under.
        gmeQJX = GameObject.Find("gmeQJX");
        gmeQJX.transform.SetParent(null);

        // Entries whose gmeObj is already null are skipped. The whole list is cleared right after,
        // so no entry survives with a destroyed object.
        for (i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i].gmeObj != null)
            {
                DestroyImmediate(Lab3D.labObjs[i].gmeObj);
            }
        }

        Lab3D.labObjs.Clear();
        Lab3D.tranCtrls.Clear();
        Lab3D.psWorlds.Clear();
        Lab3D.Players.Clear();
        Lab3D.PlayerControllers.Clear();
        Lab3D.ObjNameNO = 1;
        Lab3D.lastSelectedGmeObjName = string.Empty;
    }

    /// <summary>
    /// Both save entry points only show a message that the current file is a template and cannot be
    /// written. Neither of them calls SaveToFileKernel.
    /// </summary>
    public void SaveToFile()
    {
        Lab3D.ShowMessageBox("", "当前文件是模板文件，不能写入文件。", 0, null);
    }

    public void SaveAsToFile()
    {
        Lab3D.ShowMessageBox("", "当前文件是模板文件，不能写入文件。", 0, null);
    }

    /// <summary>
    /// Writes the scene to fileName and returns true, or shows a message and returns false. The
    /// name must end in .xml in any letter case, although the content is binary from BinaryWriter.
    /// Any exception while writing is caught and reported as a save error.
    /// </summary>
    public bool SaveToFileKernel(string fileName)
    {
        if (fileName == string.Empty || !fileName.ToLower().EndsWith(".xml"))
        {
            Lab3D.ShowMessageBox("", "请指定文件名!", 0, null);
            return false;
        }

        try
        {
            gmeCanvasMain = GameObject.Find("_CanvasMain");
            // FileMode.Create overwrites an existing file of the same name.
            FileStream fs = new FileStream(fileName, FileMode.Create);
            BinaryWriter bw = new BinaryWriter(fs);
            // BinaryWriter prefixes strings with their length, so ReadString on the loading side
            // consumes exactly this tag. The loader discards it without checking it.
            bw.Write("KD");
            float fVersion = 3.08f;
            // The version is kept as text in Lab3D.strNowFileVersion and parsed back on the next
            // line. With 3.08 the test is true, so every file saved here carries the canvas block
            // and the OpticCommon data.
            Lab3D.strNowFileVersion = fVersion.ToString();
            bw.Write(fVersion);
            if (float.Parse(Lab3D.strNowFileVersion) > 1f)
            {
                // Field order must match LoadFromFileKernel: scale x, y and z, then the rect width
                // and height, then OpticCommon.
                bw.Write(gmeCanvasMain.transform.localScale.x);
                bw.Write(gmeCanvasMain.transform.localScale.y);
                bw.Write(gmeCanvasMain.transform.localScale.z);
                bw.Write(gmeCanvasMain.GetComponent<RectTransform>().rect.width);
                bw.Write(gmeCanvasMain.GetComponent<RectTransform>().rect.height);
                OpticCommon.Save(bw);
            }

            bw.Write(Lab3D.currentSceneName);
            bw.Write(Lab3D.currentSceneTitleName);
            bw.Write(Lab3D.currentSceneNotesName);
            bw.Write(Lab3D.currentSceneType);
            bw.Write(Lab3D.strNumberRule);
            Lab3D.labScene.Save(bw);
            // The counter is written before the object count. The loader reads it at this point
            // but applies it only after all objects are rebuilt.
            bw.Write(Lab3D.ObjNameNO);
            bw.Write(Lab3D.labObjs.Count);
            int nNo;
            for (nNo = 0; nNo < Lab3D.labObjs.Count; ++nNo)
            {
                // The type string tells the loader which class to construct. It recognises only
                // LabObjectOptics, LabObjectTable and LabObjectCurve and reads no data for any
                // other string, so each object written here has to produce one of those three.
                bw.Write(Lab3D.labObjs[nNo].ToString());
                Lab3D.labObjs[nNo].Save(bw);
            }

            // LabProgram is the last block in the file; the writer is flushed and closed before
            // the stream.
            LabProgram.Save(bw);
            bw.Flush();
            bw.Close();
            fs.Close();
            return true;
        }
        catch (Exception)
        {
            Lab3D.ShowMessageBox("", "保存到文件时出错", 0, null);
            return false;
        }
    }

    /// <summary>
    /// Opens the Windows open-file dialog through WinDll.GetOpenFileName and loads the chosen file.
    /// If the dialog returns no file, strFile stays empty and nothing is loaded.
    /// </summary>
    public void LoadFromFile()
    {
        string strFile;
        OpenFileName OFN;

        gmeCanvasMain = GameObject.Find("_CanvasMain");
        CamMain = GameObject.Find("CamMain");
        // A missing canvas is only logged, and execution continues.
        if (gmeCanvasMain == null)
        {
            Debug.LogError("error in LoadFromFile: can not find _CanvasMain.");
        }

        // isLoading is raised before the dialog opens and this method never lowers it.
        // LoadFromFileKernel sets it back to false only after a load attempt that gets past its
        // file check.
        Lab3D.isLoading = true;
        Lab3D.mouseX = -3000000;
        Lab3D.mouseY = -3000000;
        strFile = string.Empty;

        OFN = new OpenFileName();
        // The structure reports its own size, as the Win32 dialog requires. file and fileTitle are
        // preallocated buffers of 1024 and 256 characters, and their lengths go into maxFile and
        // maxFileTitle.
        OFN.structSize = Marshal.SizeOf(OFN);
        // The filter holds pairs of display text and pattern separated by NUL characters and ends
        // with a double NUL, offering .xml files and all files.
        OFN.filter = "获取文件(*.xml)\0*.xml\0所有文件(*.*)\0*.*\0\0";
        OFN.file = new string(new char[1024]);
        OFN.maxFile = OFN.file.Length;
        OFN.fileTitle = new string(new char[256]);
        OFN.maxFileTitle = OFN.fileTitle.Length;
        OFN.initialDir = Application.dataPath;
        OFN.title = "请选择将要打开的场景文件";
        OFN.defExt = "xml";
        OFN.flags = 0x81A08;
        // A false return leaves strFile empty, so the load below is skipped.
        if (WinDll.GetOpenFileName(OFN))
        {
            strFile = OFN.file;
        }

        if (strFile != string.Empty)
        {
            LoadFromFileKernel(strFile);
        }
    }

    /// <summary>
    /// Builds the path from the project root, which is dataPath cut before "Assets", plus t and
    /// ".xml". For example, dataPath "C:/P/Assets" and t "A" give "C:/P/#StreamingAssets#A.xml".
    /// </summary>
    public void LoadLabScene(string t)
    {
        string path;
        // If dataPath contains no "Assets", LastIndexOf returns -1 and Substring throws
        // ArgumentOutOfRangeException before any load starts.
        path = Application.dataPath.Substring(0, Application.dataPath.LastIndexOf("Assets"));
        string temp = path + "#StreamingAssets#" + t + ".xml";
        LoadFromFileKernel(temp);
    }

    /// <summary>
    /// Rebuilds the scene from fileName and returns true on success. Reads follow the order
    /// SaveToFileKernel writes in. The scene is cleared with ClearAll(1), so the palette buttons
    /// survive. Afterwards the name counter, players, view settings and links are restored.
    /// </summary>
    public bool LoadFromFileKernel(string fileName)
    {
        // File.Exists is false for an empty name too, so the first test already covers that case.
        // On failure a listener that quits the application is added to btnLoad under
        // btnPanelQJXSet, and each failed call adds one more.
        if (File.Exists(fileName) == false || fileName == string.Empty || !fileName.ToLower().EndsWith(".xml"))
        {
            Lab3D.ShowMessageBox("", "文件不存在!", 0, null);
            GameObject setPanel = GameObject.Find("btnPanelQJXSet");
            if (setPanel != null)
            {
                setPanel.transform.Find("btnLoad").GetComponent<Button>().onClick.AddListener(delegate
                {
                    Application.Quit();
                });
            }

            return false;
        }

        try
        {
            Lab3D.isLoading = true;
            // Always true here, because an empty name was rejected above.
            if (fileName != string.Empty)
            {
                GameObject gmeNewObj;
                LabObjectOptics labObjectOptics;
                LabObjectCurve labObjectCurve;
                LabObjectTable labObjectTable;

                // Clearing happens before the file is opened. A file that then fails to open or
                // parse leaves the scene cleared or only partly rebuilt.
                ClearAll(1);
                FileStream fs = new FileStream(fileName, FileMode.Open);
                BinaryReader br = new BinaryReader(fs);
                string strObjType;
                float fVersion;
                // The "KD" tag is read and discarded without a check.
                br.ReadString();
                fVersion = br.ReadSingle();
                Lab3D.strNowFileVersion = fVersion.ToString();
                // Files with version 1 or below carry no canvas block and no OpticCommon data.
                // Those reads are skipped here, and RecoverSet is skipped later.
                if (fVersion > 1f)
                {
                    float scaleX = br.ReadSingle();
                    float scaleY = br.ReadSingle();
                    float scaleZ = br.ReadSingle();
                    // The saved canvas values go into Lab3D fields only; this method does not
                    // apply them to the canvas.
                    Lab3D.canvasMain_Scale = new Vector3(scaleX, scaleY, scaleZ);
                    Lab3D.canvasMain_Width = br.ReadSingle();
                    Lab3D.canvasMain_Height = br.ReadSingle();
                    OpticCommon.Load(br);
                }

                Lab3D.currentSceneName = br.ReadString();
                Lab3D.currentSceneTitleName = br.ReadString();
                Lab3D.currentSceneNotesName = br.ReadString();
                Lab3D.currentSceneType = br.ReadString();
                Lab3D.strNumberRule = br.ReadString();
                Lab3D.labScene.Load(br);
                // Kept in a local and assigned to Lab3D.ObjNameNO only after every object is
                // created, so the saved value is what remains at the end.
                int objNameNO = br.ReadInt32();
                int objCount;
                objCount = br.ReadInt32();

                int i;
                for (i = 0; i < objCount; i++)
                {
                    strObjType = br.ReadString();
                    // Each branch reads the object's own data with its Load before it decides
                    // whether to instantiate. A string matching none of the three branches reads
                    // nothing, so the next read would start inside that object's data.
                    if (strObjType == "LabObjectOptics")
                    {
                        labObjectOptics = new LabObjectOptics();
                        labObjectOptics.Load(br);
                        // With a prefab name, the object is instantiated at position0, rotated by
                        // eulerAngles0 and scaled by scale0. The loaded data is then copied into
                        // the last entry of labObjs, which this code takes to be the entry for the
                        // new object. Without a prefab name, the loaded object itself is appended.
                        if (labObjectOptics.prefabName != string.Empty)
                        {
                            gmeNewObj = UnityEngine.Object.Instantiate(Resources.Load(labObjectOptics.prefabName),
                                labObjectOptics.position0, Quaternion.identity) as GameObject;
                            gmeNewObj.transform.Rotate(labObjectOptics.eulerAngles0);
                            gmeNewObj.transform.localScale = labObjectOptics.scale0;
                            Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labObjectOptics);
                            gmeNewObj.name = labObjectOptics.name;
                        }
                        else
                        {
                            Lab3D.labObjs.Add(labObjectOptics);
                        }
                    }
                    else if (strObjType == "LabObjectTable")
                    {
                        labObjectTable = new LabObjectTable();
                        labObjectTable.Load(br);
                        // Unlike the optics branch, a table or curve with no prefab name is read
                        // but not added to labObjs.
                        if (labObjectTable.prefabName != string.Empty)
                        {
                            gmeNewObj = UnityEngine.Object.Instantiate(Resources.Load(labObjectTable.prefabName),
                                labObjectTable.position0, Quaternion.identity) as GameObject;
                            // Tables and curves are UI elements parented to the main canvas. The
                            // uniform scale is PanelFormScaleBase / PanelFormScale; for example, 1
                            // and 2 give 0.5 on each axis.
                            gmeNewObj.transform.SetParent(gmeCanvasMain.transform);
                            gmeNewObj.transform.localScale = new Vector3(
                                Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                                Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                                Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
                            Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labObjectTable);
                            gmeNewObj.name = labObjectTable.name;
                            Debug.Log("load LabObjectTable");
                            // Position and angles are set after parenting, in world space, so the
                            // canvas does not offset them. The size comes from fWidth and fHeight.
                            gmeNewObj.transform.position = labObjectTable.position0;
                            gmeNewObj.transform.eulerAngles = labObjectTable.eulerAngles0;
                            gmeNewObj.GetComponent<RectTransform>().sizeDelta =
                                new Vector2(labObjectTable.fWidth, labObjectTable.fHeight);
                        }
                    }
                    else if (strObjType == "LabObjectCurve")
                    {
                        labObjectCurve = new LabObjectCurve();
                        labObjectCurve.Load(br);
                        if (labObjectCurve.prefabName != string.Empty)
                        {
                            Debug.Log(labObjectCurve.prefabName);
                            gmeNewObj = UnityEngine.Object.Instantiate(Resources.Load(labObjectCurve.prefabName),
                                labObjectCurve.position0, Quaternion.identity) as GameObject;
                            gmeNewObj.transform.SetParent(gmeCanvasMain.transform);
                            gmeNewObj.transform.localScale = new Vector3(
                                Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                                Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                                Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
                            Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labObjectCurve);
                            gmeNewObj.name = labObjectCurve.name;
                            gmeNewObj.transform.position = labObjectCurve.position0;
                            gmeNewObj.transform.eulerAngles = labObjectCurve.eulerAngles0;
                            gmeNewObj.GetComponent<RectTransform>().sizeDelta =
                                new Vector2(labObjectCurve.fWidth, labObjectCurve.fHeight);
                        }
                    }
                }

                // LabProgram is read last, matching the writer, and the reader and stream are
                // closed before the scene is patched up.
                LabProgram.Load(br);
                br.Close();
                fs.Close();
                Lab3D.ObjNameNO = objNameNO;
                Lab3D.UpdatePlayerAndPlayerControl();
                // RecoverSet applies the light, 2D mode, control mode and camera values that
                // OpticCommon.Load read, so it runs only for files that had that block.
                if (float.Parse(Lab3D.strNowFileVersion) > 1f)
                {
                    RecoverSet();
                }

                // Old links are removed first. Then, after every object exists, each object's
                // links are added and their positions fixed, in labObjs order.
                Lab3D.RemoveAllLinkeds();
                int j;
                for (j = 0; j < Lab3D.labObjs.Count; j++)
                {
                    Lab3D.AddLinkTos(Lab3D.labObjs[j]);
                    Lab3D.FixLinkTosPosition(Lab3D.labObjs[j]);
                }
            }

            // On an exception, the catch clears isLoading and strCurrentFileName keeps the empty
            // value ClearAll set.
            Lab3D.isLoading = false;
            strCurrentFileName = fileName;
            return true;
        }
        catch (Exception)
        {
            Lab3D.ShowMessageBox("", "加载文件时出错.", 0, null);
            Lab3D.isLoading = false;
            return false;
        }
    }
}
