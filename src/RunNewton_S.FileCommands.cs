/*
 * Handles the lab's file commands. It builds a .lab path from a name, opens a native Win32 file
 * dialog and passes the chosen path to LoadFromFileKernel, writes the whole lab state to a binary
 * .lab file, and resets to an empty lab. Most of the state lives in static fields of Lab3D,
 * NewtonCommon and LabProgram, which these methods read, write and reset. NewAll calls ClearAll
 * first, so objects are destroyed and lists are emptied before defaults and the camera are
 * restored. The save and save-as buttons only show a message box; SaveToFileKernel does the actual
 * writing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Linq;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using Valve.VR;

public partial class RunNewton_S : MonoBehaviour { 

    /*  Loading lab scene  begin */
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LoadLabScene(string t)
    {
        string sPathBase;

        // Cleared first so that an empty name leaves no path behind from an earlier call.
        Lab3D.strParameter = string.Empty;
        if(t != string.Empty){
            // The parent folder of Application.dataPath is found by cutting at the last slash. For
            // example, a data path of C:/Lab/App_Data with t = demo gives C:/Lab/demo.lab.
            sPathBase = Application.dataPath.Substring(0, Application.dataPath.LastIndexOf("/"));
            Lab3D.strParameter = sPathBase + "/" + t + ".lab";                       
        }
    }
    /*  Loading lab scene  end */

    //Load button
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LoadFromFile()
    {
        string path = "";

        Lab3D.isLoading = true;
        Lab3D.mouseX = -3000000.0f;
        Lab3D.mouseY = -3000000.0f;

        OpenFileName ofn = new OpenFileName();


        // The dialog reads the struct size from this field, so it must match the marshalled
        // layout.
        ofn.structSize = Marshal.SizeOf(ofn);

        // Win32 filters are pairs of display text and pattern, separated by null characters.
        ofn.filter = "实验文件(*.lab)\0*.lab";

        // A 1024-character buffer that the dialog fills with the selected path; maxFile tells the
        // dialog its capacity.
        ofn.file = new string(new char[1024]);

        ofn.maxFile = ofn.file.Length;

        ofn.fileTitle = new string(new char[256]);

        ofn.maxFileTitle = ofn.fileTitle.Length;

        ofn.initialDir = Application.dataPath;//默认路径

        ofn.title = "载入实验";

        ofn.defExt = "lab";//显示文件的类型

        ofn.flags = 0x00000008 | 0x00001000 | 0x00000800 | 0x00000200 | 0x00080000;//OFN_EXPLORER|OFN_FILEMUSTEXIST|OFN_PATHMUSTEXIST| OFN_ALLOWMULTISELECT|OFN_NOCHANGEDIR

        // Returns false when the user cancels, and then nothing is loaded.
        if (WinDll.GetOpenFileName(ofn))
        {
            path = ofn.file;//弹出框

            if (path != string.Empty)
            {
                LoadFromFileKernel(path);
            }
        }

        // Set whether or not a file was loaded.
        NewtonCommon.iNeedPreComputeByApplyButton = 2;
    }


    //Save button
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SaveToFile()
    {
       
        Lab3D.ShowMessageBox("交互实验王", "是否保存当前实验？",                             0,
        null);        
    }


    //Did Save
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool SaveToFileKernel(string fileName)
    { //以二进制写入文件


        BinaryWriter bw;

        string s;

        int j;

        try
        {

            // Both invalid-name cases return before any FileStream is created, so no existing file
            // is touched.
            if (fileName == string.Empty)
            {
                Lab3D.ShowMessageBox("交互实验王", "保存失败![2833000] \n",                                             0,
                null);

                return false;
            }
            else
            {

                // The check is case-sensitive, so a name ending in .LAB is rejected.
                if (!fileName.EndsWith(".lab"))
                {
                    Lab3D.ShowMessageBox("交互实验王", "保存失败![2833000] \n",                                                    0,
                    null);

                    return false;
                    
                }
            }

            // FileMode.Create overwrites an existing file of the same name.
            FileStream iStream = new FileStream(fileName, FileMode.Create);


            bw = new BinaryWriter(iStream);

            // Everything below is written in a fixed order with no field tags, so this sequence is
            // the file layout. A reader must consume the values in the same order and with the
            // same types. BinaryWriter writes each string with a length prefix.
            bw.Write("1.0.0.3");

            s = "3.04";

            Lab3D.strNowFileVersion = s; 

            bw.Write(s);

            bw.Write(gmeCanvasMain.transform.localScale.x);

            bw.Write(gmeCanvasMain.transform.localScale.y);

            bw.Write(gmeCanvasMain.transform.localScale.z);

            bw.Write(gmeCanvasMain.GetComponent<RectTransform>().rect.width);

            bw.Write(gmeCanvasMain.GetComponent<RectTransform>().rect.height);

            NewtonCommon.Save(bw);  

            bw.Write(Lab3D.currentSceneName);

            bw.Write(Lab3D.currentSceneTitleName);

            bw.Write(Lab3D.currentSceneNotesName);

            bw.Write(Lab3D.currentSceneType); 

            bw.Write(Lab3D.fTimeScale); 

            bw.Write(Lab3D.standardAP);

            bw.Write(Lab3D.standardT);

            bw.Write(Lab3D.standardV);

            bw.Write(Lab3D.standardR);

            bw.Write(Lab3D.environmentT);

            bw.Write(Lab3D.environmentQiTi);

            bw.Write(Lab3D.strNumberRule); 

            bw.Write(Lab3D.iPlayStation);  

            bw.Write(Lab3D.iEditStation); 

            Lab3D.labScene.Save(bw);

            bw.Write(Lab3D.ObjNameNO); 

            // The count comes before the objects. Each object writes its ToString text before its
            // own data, so a reader knows how many entries follow and what each one is.
            bw.Write(Lab3D.labObjs.Count);

            for (j = 0; j < Lab3D.labObjs.Count; j++) 
            {
                bw.Write(Lab3D.labObjs[j].ToString());

                Lab3D.labObjs[j].Save(bw);
            }

            LabProgram.Save(bw);

            bw.Flush();

            bw.Close();

            iStream.Close();

            return true;
        }
        catch (Exception)
        {
            // Any I/O or serialization exception ends up here, and the method reports false just
            // as the name checks do.
            Lab3D.ShowMessageBox("交互实验王", "保存失败[28001]! ", 0,  null);
            return false;
        }
    }


    // Save As button
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SaveAsToFile()
    {
        Lab3D.ShowMessageBox("交互实验王", "是否保存当前实验？",                               0,
        null);        
    }


    //New button
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NewAll()
    {
        GameObject gmeTmp = null;
        GameObject gmeScietificExpsCanvas;


        // Runs first so that old objects are destroyed and the static lists are emptied before
        // defaults are restored.
        ClearAll();

        NewtonCommon.Init();

        NewtonCommon.iNewState = -1;

        NewtonCommon.iNewState = 0;

        NewtonCommon.labCoordinate3D.dScale = 1.0;

        gmeTmp = GameObject.Find("For Player Move"); 

        if (gmeTmp != null)
        {
            // DestroyImmediate removes the old instance at once, so it does not exist alongside
            // the new one within this frame.
            DestroyImmediate(gmeTmp);
        }

        gmeTmp = GameObject.Instantiate(Resources.Load("Prefabs/37ToolBox/Prefabs/For Player Move") as GameObject, Vector3.zero, Quaternion.identity);  

        // Instantiate appends (Clone) to the name. Renaming restores the exact name that
        // GameObject.Find looks up here.
        gmeTmp.name = "For Player Move";

        gmeQiJianXiang.SetActive(false); //气罐

        gmeScietificExpsCanvas = GameObject.Find("Scietific Exps Canvas");

        // ClearAll only detaches this canvas, so an existing one is found and reused. A new one is
        // created only when none exists.
        if (gmeScietificExpsCanvas == null)
        {
            gmeScietificExpsCanvas = GameObject.Instantiate(Resources.Load("Prefabs/37ToolBox/Prefabs/Panel_Sphere_back") as GameObject, Vector3.zero, Quaternion.identity); 

            gmeScietificExpsCanvas.transform.SetParent(gmeCanvasMain.transform);

            // Uniform scale of PanelFormScaleBase / PanelFormScale; for example, 1 / 2 gives 0.5
            // on each axis.
            gmeScietificExpsCanvas.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);  

            // Offsets the panel from its anchor by width/2.5 to the left and height/9 upward. On a
            // 1920 x 1080 canvas that is (-768, 120).
            gmeScietificExpsCanvas.GetComponent<RectTransform>().anchoredPosition = new Vector2(-gmeCanvasMain.GetComponent<RectTransform>().rect.width / 2.5f, gmeCanvasMain.GetComponent<RectTransform>().rect.height / 9.0f);  

            if (CameraMain_S.Is3D || CameraMain_S.IsVR)
            {
                // In 3D and VR modes, the panel's local depth is set to zero while x and y are
                // kept.
                gmeScietificExpsCanvas.transform.localPosition = new Vector3(gmeScietificExpsCanvas.transform.localPosition.x, gmeScietificExpsCanvas.transform.localPosition.y, 0);
            }
        }

        // The background colour comes from NewtonCommon's default, and the camera pose and field
        // of view come from the lab scene's initial values.
        Lab3D.labScene.backGroundColor1 = NewtonCommon.colBackground;

        Camera.main.backgroundColor = Lab3D.labScene.backGroundColor1;

        gmeCameraMain.transform.position = Lab3D.labScene.initCameraPosition1;             

        gmeCameraMain.transform.LookAt(Lab3D.labScene.initLookAtPosition1);

        gmeCameraMain.GetComponent<Camera>().fieldOfView = Lab3D.labScene.initFieldOfView1Value;

        Lab3D.isMouseCtrlButton = true;

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ClearAll(int type = 0)
    {
        int j;

        LabObjectNewton objNewton;
        GameObject gmeScietificExpsCanvas;

        Lab3D.strCurrentFileName = string.Empty;

        gmeScietificExpsCanvas = GameObject.Find("Scietific Exps Canvas");
        // Detached before the objects are destroyed. If no such object exists, Find returns null
        // and nothing is detached.
        if (gmeScietificExpsCanvas != null)
            gmeScietificExpsCanvas.transform.SetParent(null);

        NewtonCommon.discoveryNotes.Init();

        //clear infomation of res
        for (j = 0; j < Lab3D.labObjs.Count; j++)
        {
            // Destroy is deferred to the end of the frame, so these objects still exist until
            // then.
            if (Lab3D.labObjs[j].gmeObj != null)
            {
                Destroy(Lab3D.labObjs[j].gmeObj);
            }

            // Only LabObjectNewton entries carry vector line objects, and each of those is
            // destroyed as well.
            objNewton = Lab3D.labObjs[j] as LabObjectNewton;

            if (objNewton != null)
            {
                foreach (LabObjectNewton.VectorNewton vectorNewton in objNewton.vectorNewtons)
                {
                    foreach (GameObject gmeLine in vectorNewton.gmeVectors)
                    {
                        Destroy(gmeLine);
                    }
                }
            }
        }


        // The lists are emptied only after the loop, which needs the entries to reach their game
        // objects.
        Lab3D.labObjs.Clear();

        Lab3D.tranCtrls.Clear(); 

        Lab3D.psWorlds.Clear();

        Lab3D.Players.Clear();

        Lab3D.PlayerControllers.Clear();

        // The name counter restarts at 1. SaveToFileKernel stores this counter in the file.
        Lab3D.ObjNameNO = 1;

        Lab3D.lastSelectedGmeObjName = string.Empty;

        LabProgram.Init();

    }
}
