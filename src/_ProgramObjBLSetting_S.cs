/*
 * Fills a scrolling table with the liquid-path parameters of the last selected lab object. Awake
 * removes any rows already under the table. Start then adds one pfbTable row, showing name and
 * strNote, for each LabProgram.BLs entry belonging to that object. It fades the last row's divider
 * and sizes the content at 25 per row.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System;
using UnityEngine.SceneManagement;
/// <summary>
/// 【程序】集成液路参数的图形设置界面
/// </summary>
public class _ProgramObjBLSetting_S : MonoBehaviour
{
	public UnityEngine.UI.Text textTitle;
	public LabObject labObj;
	public GameObject gmeTableContent;//参数表格
	void Awake()
	{
		// Destroy takes effect at the end of the frame, so childCount stays fixed during this loop
		// and each index stays valid.
		for (int i = 0; i < gmeTableContent.transform.childCount; i++)
		{
			Destroy(gmeTableContent.transform.GetChild(i).gameObject);
		}
	}
    void Start()
    {
		labObj= Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
		GameObject gmeTable = null;
		if (labObj!=null)
		{
			textTitle.text = labObj.showName + "液路参数";
		}
		int tableCount = 0;
		for (int i = 0; i < LabProgram.BLs.Count; i++)
		{
			if (!LabProgram.BLs[i].name.Contains("液体"))
			{
				continue;
			}
			// Only entries whose name starts with the object's display name followed by "液体"
			// belong to it; the text before the first "液体" must match exactly. With no labObj,
			// nothing matches.
			if (labObj != null && LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("液体"))==labObj.showName)
			{
				gmeTable = (GameObject)Instantiate(Resources.Load("Prefab3DLiquidBridging_Edit/pfbTable"), new Vector3(0, 0, 0), Quaternion.identity);
				gmeTable.transform.SetParent(gmeTableContent.transform);
				gmeTable.transform.localPosition = new Vector3(gmeTable.transform.localPosition.x, gmeTable.transform.localPosition.y, 0);
				gmeTable.transform.localScale = new Vector3(1, 1, 1);
				Lab3D.GetChildGameObjectByName(gmeTable, "ParamName").GetComponent<Text>().text = LabProgram.BLs[i].name;
				Lab3D.GetChildGameObjectByName(gmeTable, "ParamContent").GetComponent<Text>().text = LabProgram.BLs[i].strNote;
				tableCount++;
			}
		}
		// gmeTable holds the last row created, so only the final row's LineParam is faded. With no
		// matching entries it stays null.
		if (gmeTable!=null)
		{
			Lab3D.GetChildGameObjectByName(gmeTable, "LineParam").GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
		}
		RectTransform tControl = gmeTableContent.GetComponent<RectTransform>();//新生成的对象的RectTransform
		Rect SizeControl = gmeTableContent.GetComponent<RectTransform>().rect;//其父对象矩形框
		// The width keeps the current rect width. For example, 4 rows give a height of 100.
		tControl.sizeDelta = new Vector2(SizeControl.width, 25 * tableCount);
	}
}
