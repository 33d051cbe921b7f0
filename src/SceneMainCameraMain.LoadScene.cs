using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// The piece of SceneMainCameraMain that opens the experiment scene the host names (no file of the
/// scripts holds it; written from its caller winFormLoadScene and the fields and the coroutine
/// LoadSceneFromMemory that only it uses).
/// </summary>
public partial class SceneMainCameraMain
{
	/// <summary>
	/// Only an unlocked experiment loads. Its scene bundle is the file the host names with
	/// WinFormSetSceneName (waited for: it may come after the scene's name); isFullPath is set when
	/// the host says the path is relative, which is then made full under the data folder. A bundle
	/// loaded once stays loaded, so a scene loaded before is only opened again.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private IEnumerator LoadLab3DScene(string level)
	{
		if (!isUnlocked)
		{
			text.text = "所选实验未解锁";
			yield break;
		}
		while (!isSetSceneName)
		{
			yield return null;
		}
		if (loadedSceneList.Contains(level))
		{
			Application.LoadLevel(level);
			yield break;
		}
		string url = "file://" + (isFullPath ? Application.dataPath + "/" + strSceneName : strSceneName);
		WWW wWW = new WWW(url);
		yield return wWW;
		if (wWW.error != null || wWW.size <= 0)
		{
			Debug.LogError("Error : WWW new frame");
			yield break;
		}
		loadedSceneList.Add(level);
		yield return StartCoroutine(LoadSceneFromMemory(wWW.bytes, level));
	}
}
