/*
 * Deletes a directory and everything in it if it exists, passing any exception to Debuger.Log
 * instead of throwing.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

public class OBRORIO_FileSystem:MonoBehaviour {
    public static void DeleteFile(string _path) {
        try {
            if( Directory.Exists(_path) ) {
                Directory.Delete(_path,true);
            }
        }
        catch(Exception e) {
            Debuger.Log(e);
        }
    }
}
