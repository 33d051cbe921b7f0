/*
 * Builds the lab list for one category: init loads six comma-separated text resources, picks one
 * by the static currentNode, and fills three parallel arrays with its entries and a fixed node
 * string. labCount records how many slots are filled, and the two lookup methods search only those
 * slots, so init must run before either lookup and again after currentNode changes. All six counts
 * are refreshed on every init, whichever list is selected.
 */
using System;
using UnityEngine;
using System.Runtime.CompilerServices;
public static class Garteria_Zenvano_Labs
{
    /// <summary>
    /// Entries of the selected list in file order; the array is sized by the total list's count, so
    /// when a shorter category is chosen the slots from labCount on stay null.
    /// </summary>
    public static string[] strLabName;
    public static string[] strLabName_C;
    /// <summary>
    /// Node string for each filled slot; one init call writes the same value to every slot it
    /// fills.
    /// </summary>
    public static string[] strLabNode;
    /// <summary>
    /// Number of filled slots, bounding both lookup loops; init leaves it unchanged if currentNode
    /// matches no branch.
    /// </summary>
    public static int labCount;
    private static string target;
    private static string source;
    /// <summary>
    /// Entry counts of the total list and the five category lists, taken from the split results
    /// including any empty entries.
    /// </summary>
    public static int conutAllX;
    public static int conutLiX;
    public static int conutGuangX;
    public static int conutShengX;
    public static int conutDianX;
    public static int conutNengX;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void init()
    {
        string filePath1 = "GarteriaLab/LabList_Total";

        string filePath2 = "GarteriaLab/LabList_Li";

        string filePath3 = "GarteriaLab/LabList_Guang";

        string filePath4 = "GarteriaLab/LabList_Sheng";

        string filePath5 = "GarteriaLab/LabList_Dian";

        string filePath6 = "GarteriaLab/LabList_Neng";

        // Resources.Load returns null for a missing asset, so all six resources must exist for the
        // .text reads below, even though only one list is used.
        TextAsset txt1 = (TextAsset)Resources.Load(filePath1);
        TextAsset txt2 = (TextAsset)Resources.Load(filePath2);
        TextAsset txt3 = (TextAsset)Resources.Load(filePath3);
        TextAsset txt4 = (TextAsset)Resources.Load(filePath4);
        TextAsset txt5 = (TextAsset)Resources.Load(filePath5);
        TextAsset txt6 = (TextAsset)Resources.Load(filePath6);

        string[] txtName1;
        string[] txtName2;
        string[] txtName3;
        string[] txtName4;
        string[] txtName5;
        string[] txtName6;

        // StringSplitOptions.None keeps empty entries: text "a,b," yields three entries, the last
        // empty, so a trailing comma adds a blank lab to the list and its count.
        txtName1 = txt1.text.Split(new string[] { "," }, StringSplitOptions.None);
        txtName2 = txt2.text.Split(new string[] { "," }, StringSplitOptions.None);
        txtName3 = txt3.text.Split(new string[] { "," }, StringSplitOptions.None);
        txtName4 = txt4.text.Split(new string[] { "," }, StringSplitOptions.None);
        txtName5 = txt5.text.Split(new string[] { "," }, StringSplitOptions.None);
        txtName6 = txt6.text.Split(new string[] { "," }, StringSplitOptions.None);
        conutAllX = txtName1.Length;

        // New arrays on every call, sized by the total list, discard whatever a previous init
        // stored.
        strLabName = new string[conutAllX];
        strLabName_C = new string[conutAllX];
        strLabNode = new string[conutAllX];
        conutLiX = txtName2.Length;
        conutGuangX = txtName3.Length;
        conutShengX = txtName4.Length;
        conutDianX = txtName5.Length;
        conutNengX = txtName6.Length;

        // currentNode selects the source list and the node string written to each slot; the total
        // list gets BG_A_00_Node, while Li through Neng get BG_A_01_Node through BG_A_05_Node in
        // that order.
        if (currentNode == "BG_A_01_Node")
        {
            for (int i = 0; i < conutAllX; i++)
            {
                strLabName[i] = txtName1[i];
                if (txtName1[i].IndexOf(",") >= 0)
                {
                    String[] temp = txtName1[i].Split(',');

                    strLabName_C[i] = temp[0] + temp[1];
                }
                else
                {
                    strLabName_C[i] = txtName1[i];
                }
                strLabNode[i] = "BG_A_00_Node";
            }
            labCount = conutAllX;
        }
        else if (currentNode == "Li")
        {
            for (int i = 0; i < conutLiX; i++)
            {
                strLabName[i] = txtName2[i];
                if (txtName2[i].IndexOf(",") >= 0)
                {
                    String[] temp = txtName2[i].Split(',');

                    strLabName_C[i] = temp[0] + temp[1];
                }
                else
                {
                    strLabName_C[i] = txtName2[i];
                }
                strLabNode[i] = "BG_A_01_Node";
            }
            labCount = conutLiX;
        }
        //光学
        else if (currentNode == "Guang")
        {
            for (int i = 0; i < conutGuangX; i++)
            {
                strLabName[i] = txtName3[i];
                if (txtName3[i].IndexOf(",") >= 0)
                {
                    String[] temp = txtName3[i].Split(',');

                    strLabName_C[i] = temp[0] + temp[1];
                }
                else
                {
                    strLabName_C[i] = txtName3[i];
                }
                strLabNode[i] = "BG_A_02_Node";
            }
            labCount = conutGuangX;
        }
        //声学
        else if (currentNode == "Sheng")
        {
            for (int i = 0; i < conutShengX; i++)
            {
                strLabName[i] = txtName4[i];
                if (txtName4[i].IndexOf(",") >= 0)
                {
                    String[] temp = txtName4[i].Split(',');

                    strLabName_C[i] = temp[0] + temp[1];
                }
                else
                {
                    strLabName_C[i] = txtName4[i];
                }
                strLabNode[i] = "BG_A_03_Node";
            }
            labCount = conutShengX;
        }
        //电磁学
        else if (currentNode == "Dian")
        {
            for (int i = 0; i < conutDianX; i++)
            {
                strLabName[i] = txtName5[i];
                if (txtName5[i].IndexOf(",") >= 0)
                {
                    String[] temp = txtName5[i].Split(',');

                    strLabName_C[i] = temp[0] + temp[1];
                }
                else
                {
                    strLabName_C[i] = txtName5[i];
                }
                strLabNode[i] = "BG_A_04_Node";
            }
            labCount = conutDianX;
        }
        //核能
        else if (currentNode == "Neng")
        {
            for (int i = 0; i < conutNengX; i++)
            {
                strLabName[i] = txtName6[i];
                if (txtName6[i].IndexOf(",") >= 0)
                {
                    String[] temp = txtName6[i].Split(',');

                    strLabName_C[i] = temp[0] + temp[1];
                }
                else
                {
                    strLabName_C[i] = txtName6[i];
                }
                strLabNode[i] = "BG_A_05_Node";
            }
            labCount = conutNengX;
        }
    }
    /// <summary>
    /// Read by init to choose a list; the default selects the total list, and a value matching none
    /// of the six branches leaves the new arrays with only null entries.
    /// </summary>
    public static string currentNode = "BG_A_01_Node";
    public static float ScrollbarVerticalValue = 1;
    [MethodImpl(MethodImplOptions.NoInlining)]
    static Garteria_Zenvano_Labs()
    {
        target = "##";
        source = "Garteria_A";
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string SceneNameToLabName(string strSceneName)
    {
        UnityEngine.Debug.Log("SceneNameToLabName");
        for (int i = 0; i < labCount; i++)
        {
            if (strLabName[i] == strSceneName)
            {
                // Drops the first three characters: an entry "abcMirror" returns "Mirror". An
                // entry of exactly three characters gives an empty string, and a shorter one makes
                // Substring throw.
                return strLabName[i].Substring(3, strLabName[i].Length - 3);
            }
        }
        // Also the result before init has run, since labCount then starts at zero and the loop is
        // skipped.
        return string.Empty;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int SceneNameToIndex(string strSceneName)
    {
        string truestr;
        for (int i = 0; i < labCount; i++)
        {
            if (strLabName[i].IndexOf(",") >= 0)
            {
                String[] temp = strLabName[i].Split(',');

                truestr = temp[0] + temp[1];

                if (truestr == strSceneName)
                {
                    return i;
                }
                continue;
            }
            // The first entry equal to strSceneName wins, and its index is valid for all three
            // parallel arrays.
            if (strLabName[i] == strSceneName)
            {
                return i;
            }
        }
        // -1 means no match among the first labCount entries.
        return -1;
    }
}
