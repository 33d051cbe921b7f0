/*
 * Holds one VR content item's file name, content type and folder path.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace VRClient
{
    public class VrContentInfo
    {
        public string fileName;//文件名
        public VrContentType contentType;
        public string dicPath;//文件夹路径
    }
}
