/*
 * Both dialog methods ignore their arguments and return an empty string without showing anything.
 */
using UnityEngine;

public class _FileDialog_S : MonoBehaviour
{
    public string OpenFileDialog(string str1, string str2, string str3)
   {
       return string.Empty;
   }

    public string SaveFileDialog(string str1, string str2, string str3, string str4)
    {

        return string.Empty;

    }
}
