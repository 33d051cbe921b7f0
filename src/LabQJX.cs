/*
 * Holds the layout and button list of a shortcut-key settings panel and moves it to and from a
 * binary stream. Save writes the panel's offset, width and first anchored position, then each
 * button's fields in a fixed order, ending with that button's own translate-control data. Load
 * reads the same sequence back and rebuilds the buttons, so any change to one method must be made
 * at the same position in the other.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// 快捷键设置的面板封装
/// </summary>

public class LabQJX
{
	public float left;
	public float width;
	public Vector2 AnchoredPosition0;
	public Vector2 AnchoredPosition;
	/// <summary>
	/// Buttons in saved order. Load appends to this list rather than replacing it, so loading into
	/// a fresh instance gives exactly the stored buttons.
	/// </summary>
	public List<QJXButton> buttons = new List<QJXButton>();

	public string currentSubPanelQJX;
	public class QJXButton
	{
		public string prefabBtnName;					//按钮的预设名
		public string gmeObjBtnName;					//当前场景的模型按钮名，用来设置模型的显示
		public string gmeObjPrefabName;				    //当前场景的模型预设名，用来设置模型的显示
		public string subPanelQJX;                      //子面板的名字
		public int type;								//按钮类别:0:二级面板按钮，1:模型按钮,2:子面板按钮
		public Vector2 anchoredPosition;				//按钮的原位置
		public GameObject gmeCenter;					//模型的中心
		public int Count0;							    //3D模型变换时赋值
		public int Count;							    //3D模型变换时赋值

		public bool isCreating;						    //正在创建标志
		public bool isAlphaing;						    //交互变暗标志
		public Lab3D.TranslateControl translateControl; //模型变换

	}

	//保存数据
	public void Save(BinaryWriter bw)
	{
		bw.Write(left);
		bw.Write(width);
		bw.Write(AnchoredPosition0.x);
		bw.Write(AnchoredPosition0.y);
		// The count goes first so Load knows how many button records follow.
		bw.Write(buttons.Count);
		for (int i = 0; i < buttons.Count; i++)
		{
			QJXButton button = buttons[i];
			// BinaryWriter.Write(string) throws on null, so these three name strings must be set
			// on every button before saving.
			bw.Write(button.prefabBtnName);
			bw.Write(button.gmeObjBtnName);
			bw.Write(button.gmeObjPrefabName);
			bw.Write(button.type);
			bw.Write(button.anchoredPosition.x);
			bw.Write(button.anchoredPosition.y);
			bw.Write(button.Count0);
			bw.Write(button.Count);
			bw.Write(button.isCreating);
			// translateControl must be set on every button, or this call fails. subPanelQJX,
			// gmeCenter and isAlphaing are not written.
			button.translateControl.Save(bw);
		}
	}

	//读取数据
	public void Load(BinaryReader br)
	{
		left = br.ReadSingle();
		width = br.ReadSingle();
		AnchoredPosition0.x = br.ReadSingle();
		AnchoredPosition0.y = br.ReadSingle();
		int btnCount = br.ReadInt32();
		//读取每个按钮 
		for (int i = 0; i < btnCount; i++)
		{
			QJXButton btn = new QJXButton();
			btn.prefabBtnName = br.ReadString();
			btn.gmeObjBtnName = br.ReadString();
			btn.gmeObjPrefabName = br.ReadString();
			btn.type = br.ReadInt32();
			btn.anchoredPosition.x = br.ReadSingle();
			btn.anchoredPosition.y = br.ReadSingle();
			btn.Count0 = br.ReadInt32();
			btn.Count = br.ReadInt32();
			btn.isCreating = br.ReadBoolean();
			btn.translateControl = new Lab3D.TranslateControl();
			btn.translateControl.Load(br);
			buttons.Add(btn);
		}
	}
}
