/*
 * Writes the given name plus a comma to nameInfo.xls in the parent folder of Application.dataPath,
 * replacing the file on each call. Awake must run first to set the path.
 */
using UnityEngine;
using System;
using System.IO;

public class Write_Name : MonoBehaviour
{

    private string url;

    private int End;
    void Awake()
    {
        url = Application.dataPath;
        End = url.LastIndexOf("/");
    }

    public void writeName(string na)
    {
        StreamWriter writer;
        writer = new FileInfo(url.Substring(0, End) + "/nameInfo.xls").CreateText();
        writer.WriteLine(na + ",");

        writer.Close();
        writer.Dispose();
    }

}
