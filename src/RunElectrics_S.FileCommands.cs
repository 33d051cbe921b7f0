/*
 * Loads and saves the lab's circuit project. LoadFromFile opens the native Windows open-file
 * dialog and passes the chosen path to LoadFromFileKernel. SaveToFileKernel checks the file name,
 * then writes a binary file in a fixed order: a header string, a version number, the main canvas's
 * scale and size, the shared electrics state, scene settings from Lab3D, the lab scene, every lab
 * object and the lab program. SaveToFile and SaveAsToFile only show a message box. gme_CanvasMain
 * is shared between loading and saving and is looked up by name when it is not already set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System; //String等
using System.IO;
using System.Text; //Encoding
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// 运行电力系统
/// </summary>
public partial class RunElectrics_S : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LoadFromFile()
    {
        // Stays empty if the dialog is cancelled, so nothing is loaded.
        string tempStr = "";

        gme_CanvasMain = GameObject.Find("Canvas_Main");
        if (gme_CanvasMain == null)
            Debug.LogError("Windows下GetOpenFileName函数出错！");

        //打开电路文件
        OpenFileName ofn = new OpenFileName();

        // The native dialog call checks the struct size, so it must match the marshalled layout.
        ofn.structSize = Marshal.SizeOf(ofn);

        ofn.filter = "电路文件(*.ele)\0*.ele\0所有文件(*.*)\0*.*\0\0";

        // A buffer of 1024 nul characters that the dialog fills with the chosen path; maxFile
        // tells it how much room there is.
        ofn.file = new string(new char[1024]);

        ofn.maxFile = ofn.file.Length;

        ofn.fileTitle = new string(new char[256]);

        ofn.maxFileTitle = ofn.fileTitle.Length;

        ofn.title = "打开工程";

        ofn.defExt = "ele";//显示文件的类型

        //注意 一下项目不一定要全选 但是0x00000008项 不要缺少
        ofn.flags = 0x00080000 | 0x00001000 | 0x00000800 | 0x00000200 | 0x00000008;
        //OFN_EXPLORER|OFN_FILEMUSTEXIST|OFN_PATHMUSTEXIST|OFN_ALLOWMULTISELECT|OFN_NOCHANGEDIR

        ofn.initialDir = UnityEngine.Application.dataPath;

        Lab3D.mouseY = Lab3D.mouseX = -3E+6f;

        // Blocks until the user picks a file or cancels.
        if (WinDll.GetOpenFileName(ofn))
            tempStr = ofn.file;

        if (tempStr != string.Empty)
            LoadFromFileKernel(tempStr);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SaveToFile()
    {
        Lab3D.ShowMessageBox("出错提示", "启示：\n未创建文件！请先创建！", 0, null);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool SaveToFileKernel(string fileName)
    {
        FileStream fs = null;
        BinaryWriter bw;
        int index;
        int fileVersion;

        // An empty name, or one that does not end in ".tle" in any letter case (for example
        // "a.TLE" passes), shows a message and returns false before any file is touched.
        if (fileName == string.Empty)
        {
            Lab3D.ShowMessageBox("出错提示", "启示：\n文件名不合法！请赋予正确文件名！", 0, null);
            return false;
        }
        else if (fileName.ToLower().EndsWith(".tle") == false)
        {
            Lab3D.ShowMessageBox("出错提示", "启示：\n文件名不合法！请赋予正确文件名！", 0, null);
            return false;
        }

        try
        {
            if (gme_CanvasMain == null)
            {
                gme_CanvasMain = GameObject.Find("Canvas_Main");
            }

            // FileMode.Create overwrites an existing file of the same name.
            fs = new FileStream(fileName, FileMode.Create);
            bw = new BinaryWriter(fs);

            // BinaryWriter writes strings with a length prefix, and the order of these writes is
            // the file layout.
            bw.Write("\r\n公共头\r\n");
            fileVersion = 3;
            bw.Write(fileVersion);
            bw.Write(gme_CanvasMain.transform.localScale.x);
            bw.Write(gme_CanvasMain.transform.localScale.y);
            bw.Write(gme_CanvasMain.transform.localScale.z);
            bw.Write(gme_CanvasMain.GetComponent<RectTransform>().rect.width);
            bw.Write(gme_CanvasMain.GetComponent<RectTransform>().rect.height);

            ElectricsCommon.Save(bw);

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
            // The count comes before the entries so that a reader knows how many objects follow.
            bw.Write(Lab3D.labObjs.Count);

            for (index = 0; index < Lab3D.labObjs.Count; index++)
            {
                // Each object's ToString() text is written just before its own saved data.
                bw.Write(Lab3D.labObjs[index].ToString());
                Lab3D.labObjs[index].Save(bw);
            }

            LabProgram.Save(bw);

            bw.Flush();

            bw.Close();
            fs.Close();
        }
        catch (System.Exception)
        {
            Lab3D.ShowMessageBox("出错提示", "启示：\n创建文件错误！请检查是否指定另存为新文件！", 0, null);
            return false;
        }

        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SaveAsToFile()
    {
        Lab3D.ShowMessageBox("出错提示", "启示：\n未创建文件！请先创建！", 0, null);
    }
}
