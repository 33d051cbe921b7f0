/*
 * Each frame, changes to imageColor are copied to imageGJColor while the two still match.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _PanelMovingObjectSetting_S : MonoBehaviour
{
	private void Update()
	{
		if (oldColObject != imageColor.color)
		{
			// An imageGJColor that no longer matches the previous color keeps its own color.
			if (imageGJColor.color == oldColObject)
			{
				imageGJColor.color = imageColor.color;
			}
			oldColObject = imageColor.color;
		}
	}
}
