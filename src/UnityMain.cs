/*
 * Scene entry component: Start initializes WDMain with the Chinese language name and the project
 * name set on the component, and Save forwards to UIMain's Save.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using DALMEVIA.Main;
using DALMEVIA.UI;
public class UnityMain : MonoBehaviour
{
    public string projectName;
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
        WDMain.Ins.Init(LanguageState.Chinese.ToString(), projectName);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Load()
    {
        
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Save()
    {
        UIMain.Ins.Save();
    }
}
