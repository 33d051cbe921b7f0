// Stand-in for WinDll/OpenFileName, the wrapper of the Windows file dialog (comdlg32's
// GetOpenFileName/GetSaveFileName), a host these machines lack. No dialog opens: the chosen file
// is the one the setting WINDLL_FILE (an environment variable) names; without it the dialog counts
// as cancelled.
using System;
using System.IO;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
public class OpenFileName
{
    public int structSize;
    public string filter;
    public string file;
    public int maxFile;
    public string fileTitle;
    public int maxFileTitle;
    public string initialDir;
    public string title;
    public int flags;
    public string defExt;
}

public static class WinDll
{
    public const string Setting = "WINDLL_FILE";

    public static bool GetOpenFileName([In, Out] OpenFileName ofn) => Choose(ofn);

    public static bool GetSaveFileName([In, Out] OpenFileName ofn) => Choose(ofn);

    static bool Choose(OpenFileName ofn)
    {
        string chosen = Environment.GetEnvironmentVariable(Setting);
        if (string.IsNullOrEmpty(chosen))
            return false;
        ofn.file = chosen;
        ofn.fileTitle = Path.GetFileName(chosen);
        return true;
    }
}
