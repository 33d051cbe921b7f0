/*
 * Unity scene controller that is driven through string-taking public methods: some store settings,
 * winFormSaid sets an unlock flag from an encoded date, and LoadLab3DAssetbundle uses that flag to
 * fetch, decode and load a packed asset bundle. Shared state is isUnlocked, the status label in
 * text, and the scene-name fields. Start must run before any method that writes text, since it
 * resolves or creates that label.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
public partial class SceneMainCameraMain : MonoBehaviour
{
	/// <summary>
	/// Found by name in Start, or created there with a Text component if the scene has none.
	/// </summary>
	private GameObject gmeText;

	private Text text;

	private string[,] str_phy_chu;

	private bool isUnlocked;

	/// <summary>
	/// Filled by winFormSaid from the part of the decoded string after its date prefix.
	/// </summary>
	private int extTickCount;

	/// <summary>
	/// Date prefix taken from the decoded string in winFormSaid, as many characters as a yyyyMMdd
	/// date.
	/// </summary>
	private string extDate;

	private string strShowType;

	// Use this for initialization
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Awake()
	{
		isUnlocked = false;
		// Runs before Start, so the Phy_Zenvano_Labs.init call is made before the label is looked
		// up.
		Phy_Zenvano_Labs.init();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		isUnlocked = false;
		gmeText = GameObject.Find("gmeText");
		if (gmeText == null)
		{
			Debug.Log("主场景 ： 未发现gmeText，直接生成gmeText,手动挂载gmeText能防止出现此错误");
			gmeText = new GameObject("gmeText");
			// A created object has no Canvas parent, so the status text may not be visible.
			gmeText.AddComponent<Text>();
		}
		text = gmeText.GetComponent<Text>();
		text.text = "reload";
		Application.ExternalCall("parentWindowHide", string.Empty);
		QualitySettings.SetQualityLevel(3);
		QualitySettings.antiAliasing = 4;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void TmpButton()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void WinFormSetShowType(string parameter)
	{
		strShowType = parameter;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void WinFormSetPathType(string parameter)
	{
		// Any value other than exactly "relative" sets isFullPath false.
		if (parameter == "relative")
		{
			isFullPath = true;
		}
		else
		{
			isFullPath = false;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void WinFormSetSceneName(string parameter)
	{
		strSceneName = parameter;
		// winFormSaid clears this flag again when it unlocks.
		isSetSceneName = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadLab3DSceneByButton()
	{
		isUnlocked = true;
		text.text = "模型已加载";
		strSceneName = "AssetBundle/Model/test_shp3.bytes";
		Lab3D.currentSceneName = "Lab3DScene6D";
		Lab3D.currentSceneTitleName = "实验名称D";
		Lab3D.currentSceneType = "";
		// Level index 1 in the build settings; the Lab3D statics set above are written before this
		// call.
		Application.LoadLevel(1);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private IEnumerator LoadSceneFromMemory(byte[] sData, string level)
	{
		AssetBundleCreateRequest request = AssetBundle.LoadFromMemoryAsync(sData);
		yield return request;
		// An empty level only loads the bundle into memory without changing level.
		if (level != string.Empty)
		{
			Application.LoadLevel(level);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadLab3DAssetbundle(string path, string astName)
	{
		if (!isUnlocked)
		{
			text.text = "模型已加载";
			return;
		}
		string url = "file://" + Application.dataPath + "/" + path;
		StartCoroutine(LoadLab3DAssetbundleFromUrl(url, path, astName));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private IEnumerator LoadLab3DAssetbundleFromUrl(string url, string path, string astName)
	{
		WWW wWW = new WWW(url);
		yield return wWW;
		if (wWW.error != null || wWW.size <= 0)
		{
			Debug.LogError("Error : WWW new frame");
			yield break;
		}
		string dSecondName;
		if (path.LastIndexOf("/") != -1)
		{
			dSecondName = path.Substring(path.LastIndexOf("/") + 1, path.Length - path.LastIndexOf("/") - 1);
		}
		else
		{
			dSecondName = path;
		}
		TextAsset dFirstTextSetting = wWW.assetBundle.LoadAsset(dSecondName.Substring(0, dSecondName.Length - 5) + "_setting", typeof(TextAsset)) as TextAsset;
		byte[] bytes = dFirstTextSetting.bytes;
		int headLength = LabData.fileHead.Length;
		// The setting bytes are laid out as header, a 36-byte block, then payload; e.g. a 4-byte
		// header and 100 bytes give block bytes 4..39 and payload 40..99.
		byte[] array2 = new byte[36];
		int num = headLength;
		int num2 = 0;
		for (; num < headLength + 36; num++)
		{
			array2[num2] = bytes[num];
			num2++;
		}
		LabData.PasswordUNLock(array2, array2.Length);
		// num already points past the 36-byte block, so the next loop copies only the payload.
		byte[] array = new byte[bytes.Length - LabData.fileHead.Length - 36];
		for (num2 = 0; num2 < array.Length; num2++)
		{
			array[num2] = bytes[num];
			num++;
		}
		// The payload is changed in place using the block that PasswordUNLock processed, then
		// loaded as a bundle.
		LabData.BytesUNLockAssets(array, array.Length, array2, array2.Length);
		StartCoroutine(LoadAssetBundleFromMemory(array, astName));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private IEnumerator LoadAssetBundleFromMemory(byte[] sData, string astName)
	{
		AssetBundleCreateRequest request = AssetBundle.LoadFromMemoryAsync(sData);
		yield return request;
		if (request == null)
		{
			Debug.LogError("bbbbbbbbbbbbbbbbbbbbbb");
		}
		else if (astName == "phyChu")
		{
			Lab3D.astPhy_Chu_Notes = request.assetBundle;
		}
		else
		{
			Debug.LogError("aaaaaaaaaaaaaaaaaa");
		}
		Debug.Log("new version");
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void winFormSaid(string parameter)
	{
		// The first three characters are the key; index 3 is skipped and '#'-separated decimal
		// byte values are read from index 4.
		string key = parameter.Substring(0, 3);
		int num = 0;
		for (int num2 = 0; num2 < parameter.Length; num2++)
		{
			if (parameter.Substring(num2, 1) == "#")
			{
				num++;
			}
		}
		// Sized by the count of '#' in the whole parameter; the last value is stored when the loop
		// reaches the final character.
		byte[] array = new byte[num];
		int num3 = 0;
		string text2 = string.Empty;
		for (int num2 = 4; num2 < parameter.Length; num2++)
		{
			if (parameter.Substring(num2, 1) == "#")
			{
				array[num3] = (byte)int.Parse(text2);
				text2 = string.Empty;
				num3++;
			}
			else
			{
				text2 += parameter.Substring(num2, 1);
			}
			if (num2 == parameter.Length - 1)
			{
				array[num3] = (byte)int.Parse(text2);
				num3++;
			}
		}
		byte[] bytes = System.Text.Encoding.Default.GetBytes(key);
		int num4 = 0;
		for (int num2 = 0; num2 < array.Length; num2++)
		{
			if (num4 >= bytes.Length)
			{
				num4 = 0;
			}
			array[num2] ^= bytes[num4];
		}
		string decoded = System.Text.Encoding.Default.GetString(array);
		System.DateTime now = System.DateTime.Now;
		string text4 = now.ToString("yyyyMMdd");
		extDate = decoded.Substring(0, text4.Length);
		extTickCount = int.Parse(decoded.Substring(text4.Length, decoded.Length - text4.Length));
		// Unlocks only when the decoded prefix equals today's local date in yyyyMMdd form.
		if (decoded.Substring(0, text4.Length) == text4)
		{
			isUnlocked = true;
		}
		if (isUnlocked)
		{
			text.text = "实验已解锁";
			isSetSceneName = false;
		}
		else
		{
			text.text = "所选实验未解锁";
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void winFormLoadScene(string sceneName)
	{
		string value = "真人在线客服Teltano";
		// The first character must be a digit; it picks which positions skip the second XOR pass.
		string substring = sceneName.Substring(0, 1);
		int num = int.Parse(substring);
		string tail = sceneName.Substring(sceneName.Length - 3, 3);
		byte[] tailBytes = System.Text.Encoding.Default.GetBytes(tail);
		byte[] bytes = System.Text.Encoding.Default.GetBytes(value);
		int num2 = 0;
		for (int num3 = 0; num3 < sceneName.Length; num3++)
		{
			if (sceneName.Substring(num3, 1) == "#")
			{
				num2++;
			}
		}
		num2--;
		byte[] array = new byte[num2];
		int num5 = 0;
		string part = string.Empty;
		// Reads values from index 2 up to just before the last four characters, whose final three
		// form tailBytes.
		for (int num8 = 2; num8 < sceneName.Length - 4; num8++)
		{
			if (sceneName.Substring(num8, 1) != "#")
			{
				part += sceneName.Substring(num8, 1);
			}
			else
			{
				array[num5] = (byte)int.Parse(part);
				part = string.Empty;
				num5++;
			}
			if (num8 == sceneName.Length - 5)
			{
				array[num5] = (byte)int.Parse(part);
				num5++;
			}
		}
		int num6 = 0;
		for (int num3 = 0; num3 < array.Length; num3++)
		{
			if (num6 >= tailBytes.Length)
			{
				num6 = 0;
			}
			array[num3] ^= tailBytes[num6];
		}
		num6 = 0;
		for (int num3 = 0; num3 < array.Length; num3++)
		{
			if (num6 >= bytes.Length)
			{
				num6 = 0;
			}
			// With digit 2, positions 2, 7, 12 and so on keep only the first XOR.
			if (num3 % 5 != num)
			{
				array[num3] ^= bytes[num6];
			}
		}
		string text2 = System.Text.Encoding.Default.GetString(array);
		// The decoded text becomes the scene argument to LoadLab3DScene.
		StartCoroutine(LoadLab3DScene(text2));
	}

	bool isFullPath;

	bool isSetSceneName;

	private string strSceneName;

	/// <summary>
	/// Static, so it outlives scene loads.
	/// </summary>
	private static List<string> loadedSceneList = new List<string>();
}
