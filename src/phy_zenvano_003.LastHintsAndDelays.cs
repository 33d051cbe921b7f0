/*
 * Shows two hint messages fetched from the language dictionary, and offers coroutines that, half a
 * second after being started with StartCoroutine, reset the car's height or hide the image.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class phy_zenvano_003 : MonoBehaviour
{
	public static void TiShiZhengQueShiJian()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(229924)], 3f);
	}

	public static void TiShiXuanQu15CMHouDeDian()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(229940)], 4f);
	}

	private IEnumerator ResetCarHeightAfterDelay()
	{
		yield return new WaitForSeconds(0.5f);
		// Only Y changes; X and Z keep their current local values.
		carMove.transform.localPosition = new Vector3(carMove.transform.localPosition.x, 0.034f, carMove.transform.localPosition.z);
	}

	private IEnumerator HideImageAfterDelay()
	{
		yield return new WaitForSeconds(0.5f);
		image.SetActive(false);
	}
}
