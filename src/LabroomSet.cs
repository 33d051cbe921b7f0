/*
 * Configures a lab scene's objects and shared materials. Start switches on the sun light and
 * outside objects, gives the window object its first glass material, and replaces shaders and
 * colours on the desk, wall, board and floor materials. It then subscribes to
 * CameraMain_S.OnQualityChanged, so quality level 2 moves matZhuoMian to the wall and floor
 * shader. The first LateUpdate hides Logo_JALTAZO and may show gmeLab_OutSide, depending on this
 * object's name.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class LabroomSet : MonoBehaviour
{
	public GameObject Logo_Front;

	public GameObject Logo_Text_Front;

	public GameObject Logo_Back;

	public GameObject Logo_Text_Back;

	public GameObject Logo_JALTAZO;

	public GameObject gmeLab_OutSide;

	public GameObject gmeReflectionProbe;

	public Light light_Sun;

	public Material matZhuoMian;

	public Material matZhuoKuang;

	public Material matChouTiMian;

	public Material matChouTiMian_Side;

	public Material matChouTiKuang;

	public Material matChouTiKuang_Side;

	public Material matQiang;

	public Material matFloor;

	public Material matBoLi_ChuangZi1;

	public Material matBoLi_ChuangZi2;

	public Material matHeiBan;

	public GameObject gmeChuangZi;

	public GameObject gmeOutSide;

	public GameObject gmeHeiBan;

	public GameObject gmeZhiDuBiao;

	public GameObject gmeKeChengBiao;

	/// <summary>
	/// Cleared on the first LateUpdate so its setup runs only once.
	/// </summary>
	private bool isFirstLateUpdate = true;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Awake()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		light_Sun.gameObject.SetActive(true);
		gmeOutSide.SetActive(true);
		gmeChuangZi.GetComponent<MeshRenderer>().material = matBoLi_ChuangZi1;
		// The same decrypted shader name is used for the desk, drawer and board materials.
		matZhuoMian.shader = Shader.Find(Strings.Decrypt("ý®èæôªÜºÈ¾¶²²Ó˜—‘Œ‡~}ŸÍò≠à"));
		// Channels are divided by 255 to fit Unity's 0–1 range, e.g. 80f / 255f ≈ 0.314.
		matZhuoMian.SetColor(Strings.Decrypt("‚•§ítÑ‡äå’¥ú™Ÿ¼ÏéðöøþŠ"), new Color(0f, 80f / 255f, 78f / 255f));
		matZhuoKuang.shader = Shader.Find(Strings.Decrypt("ý®èæôªÜºÈ¾¶²²Ó˜—‘Œ‡~}ŸÍò≠à"));
		matChouTiMian.shader = Shader.Find(Strings.Decrypt("ý®èæôªÜºÈ¾¶²²Ó˜—‘Œ‡~}ŸÍò≠à"));
		matChouTiMian_Side.shader = Shader.Find(Strings.Decrypt("ý®èæôªÜºÈ¾¶²²Ó˜—‘Œ‡~}ŸÍò≠à"));
		matChouTiKuang.shader = Shader.Find(Strings.Decrypt("ý®èæôªÜºÈ¾¶²²Ó˜—‘Œ‡~}ŸÍò≠à"));
		matChouTiKuang_Side.shader = Shader.Find(Strings.Decrypt("ý®èæôªÜºÈ¾¶²²Ó˜—‘Œ‡~}ŸÍò≠à"));
		matQiang.shader = Shader.Find(Strings.Decrypt("ý®èæôªÜºÈ¾ßôÅéèû–”œ»ïäàŒ"));
		matQiang.SetColor(Strings.Decrypt("‚•§ítÑ‡äå’¥ú™Ÿ¼ÏéðöøþŠ"), new Color(1f, 1f, 249f / 255f));
		matHeiBan.shader = Shader.Find(Strings.Decrypt("ý®èæôªÜºÈ¾¶²²Ó˜—‘Œ‡~}ŸÍò≠à"));
		matHeiBan.SetColor(Strings.Decrypt("‚•§ítÑ‡äå’¥ú™Ÿ¼ÏéðöøþŠ"), new Color(0f, 0f, 0f));
		matFloor.shader = Shader.Find(Strings.Decrypt("ý®èæôªÜºÈ¾ßôÅéèû–”œ»ïäàŒ"));
		CameraMain_S.OnQualityChanged += HandleQualityChanged;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LateUpdate()
	{
		if (isFirstLateUpdate)
		{
			isFirstLateUpdate = false;
			Logo_JALTAZO.SetActive(false);
			// IndexOf returns -1 when the name lacks the decrypted substring, and only then is
			// gmeLab_OutSide activated.
			if (gameObject.name.IndexOf(Strings.Decrypt("¤ȆÄ¬·Ê²Ô‡„‚—ŒŽ©°½¦ªÑ")) == -1)
			{
				gmeLab_OutSide.SetActive(true);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void HandleQualityChanged(int i)
	{
		// Other levels change nothing, so matZhuoMian keeps whatever shader it already has.
		if (i == 2)
		{
			matZhuoMian.shader = Shader.Find(Strings.Decrypt("ý®èæôªÜºÈ¾ßôÅéèû–”œ»ïäàŒ"));
			matZhuoMian.SetColor(Strings.Decrypt("‚•§ítÑ‡äå’¥ú™Ÿ¼ÏéðöøþŠ"), new Color(0f, 80f / 255f, 78f / 255f));
		}
	}
}
