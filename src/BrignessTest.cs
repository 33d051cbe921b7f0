/*
 * Subclasses Brightness, adding only empty Start and Update methods.
 */
using Baidu.VR;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BrignessTest : Brightness
{
    private void Start()
    {
        
    }

    private void Update()
    {
       
    }
}
