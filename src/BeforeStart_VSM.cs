/*
 * Decides what happens to a requested scene name. It names the home scene, sets global physics
 * values by scene group, and loads the requested scene only if it appears in yanShiName, falling
 * back to the home scene otherwise.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Newtonsoft.Json;
using VPlayerData;


public partial class BeforeStart
{
    /// <summary>
    /// Used by Ct_LoadScene and as the fallback in Partial_LoadLabScene.
    /// </summary>
    string Partial_GetHomeScene()
    {
        return "Scene_Main";
    }

    //加密
    public void AndroidGetMessage(string strEnCodeMessage)
    {
    }


    //过程
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Partial_LoadLabScene(string mes)
    {
        var scene = SceneManager.GetActiveScene();
        bool isFound = false;
        int index = 0;

        // Already active: return early, leaving Lab3D and physics settings untouched.
        if (scene.name == mes)
            return;

        Lab3D.Init();

        // Physics settings are global and outlast scene loads; the named groups change only some
        // values and keep the rest from before, while every other scene gets the full default set.
        switch (mes)
        {
            case "phy_zenvano_098":
            case "phy_zenvano_100":
            case "phy_zenvano_101":
                // A zero bounce threshold lets every contact bounce, and a zero sleep threshold
                // keeps bodies from sleeping.
                Physics.bounceThreshold = 0f;
                Physics.sleepThreshold = 0f;
                Physics.defaultContactOffset = 1e-11f;
                Physics.defaultSolverIterations = 7;
                break;

            case "phy_zenvano_078":
            case "phy_zenvano_079":
                Physics.sleepThreshold = 0f;
                break;

            case "phy_zenvano_017":
            case "phy_zenvano_107":
                Physics.defaultContactOffset = 0.0001f;
                break;

            default:
                Physics.bounceThreshold = 0.0001f;
                Physics.sleepThreshold = 0.005f;
                Physics.defaultContactOffset = 0.01f;
                Physics.defaultSolverIterations = 3;
                break;
        }

        // These names are appended on each call, before the search below.
        yanShiName.Add("phy_zenvano_002");
        yanShiName.Add("phy_zenvano_004");
        yanShiName.Add("phy_zenvano_006");
        yanShiName.Add("phy_zenvano_011");
        yanShiName.Add("phy_zenvano_014");
        yanShiName.Add("phy_zenvano_017");
        yanShiName.Add("phy_zenvano_027");
        yanShiName.Add("phy_zenvano_030");
        yanShiName.Add("phy_zenvano_039");
        yanShiName.Add("phy_zenvano_042");
        yanShiName.Add("phy_zenvano_045");
        yanShiName.Add("phy_zenvano_047");
        yanShiName.Add("phy_zenvano_056");
        yanShiName.Add("phy_zenvano_061");
        yanShiName.Add("phy_zenvano_080");
        yanShiName.Add("phy_zenvano_084");
        yanShiName.Add("phy_zenvano_088");
        yanShiName.Add("phy_zenvano_092");
        yanShiName.Add("phy_zenvano_094");
        yanShiName.Add("phy_zenvano_100");

        // Every entry is checked and the loop does not stop at a match; isFound records whether
        // any matched.
        while (index < yanShiName.Count)
        {
            if (mes == yanShiName[index])
            {
                SceneManager.LoadScene(mes);
                isFound = true;
            }
            index++;
        }

        // No match: load the home scene instead.
        if (!isFound)
        {
            SceneManager.LoadScene(Partial_GetHomeScene());
        }
    }
}
