/*
 * Key names and the prefab path used in server messages; ClientState writes the same strings as
 * literals, so renaming a constant here doesn't change what it sends or reads.
 */
using UnityEngine;


public class MyConstString
{
    public const string ResPos = "OBRORIO_Resources/ZLL/Button";

    public const string Init = "Init";
    public const string IsSceneModes = "IsSceneModes";
    public const string SceneList = "SceneList";
    public const string Mode = "Mode";
    public const string SceneName = "SceneName";
    public const string CurrentMode = "CurrentMode";
    public const string CurrentScene = "CurrentScene";
    public const string SceneIsNull = "SceneIsNull";
    public const string TargetMessage = "TargetMessage";

}
