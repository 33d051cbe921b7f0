/*
 * Builds a flat circuit diagram from the 3D lab scene and shows it in a new panel on the main
 * canvas. ElecToDianLuTu walks Lab3D.labObjs twice: the first pass turns each device that has a
 * "Reviewing" child into an ElecObject with a grid position, a rotation index, terminal offsets
 * and a type, mark and sprite; the second pass turns each wire into a WireObject joined to those
 * ElecObjects by LabObject name. Both passes write into the last entry of Lab3D.labObjs, so that
 * entry must be the diagram object. The static helpers map world positions and yaw angles onto the
 * diagram grid.
 */
using UnityEngine;

public partial class RunElectrics_S : MonoBehaviour
{
	/// <summary>
	/// Must run after the diagram LabObject has been added at the end of Lab3D.labObjs, because the
	/// new panel is bound to that last entry. Devices are converted before wires, since wire
	/// endpoints are found by searching the ElecObjects the first pass produced.
	/// </summary>
	public void ElecToDianLuTu()
	{
		// The canvas is looked up once and cached in the field, so later calls reuse it.
		if (this.gme_CanvasMain == null)
		{
			this.gme_CanvasMain = GameObject.Find("Canvas_PanelMain");
		}
		// diagramCount stops at 1 because of the break, so it only tells whether any diagram
		// object already exists.
		int diagramCount = 0;
		for (int i = 0; i < Lab3D.labObjs.Count; i++)
		{
			if (Lab3D.labObjs[i].name.StartsWith("{DiagramNamePrefix}"))
			{
				diagramCount++;
				break;
			}
		}
		// The panel is loaded from Resources each call, so every call opens a new panel.
		GameObject panel = UnityEngine.Object.Instantiate(Resources.Load("{PanelPrefabPath}"), Vector3.zero, Quaternion.identity) as GameObject;
		// Cast with "as": the last lab object is taken to be the diagram that this conversion
		// fills.
		LabObjectDianLuTu dianLuTu = Lab3D.labObjs[Lab3D.labObjs.Count - 1] as LabObjectDianLuTu;
		panel.transform.SetParent(this.gme_CanvasMain.transform);
		// The panel scale is the ratio of the base scale to the current scale, so a current scale
		// twice the base halves the panel.
		float panelScale = Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale;
		panel.transform.localScale = new Vector3(panelScale, panelScale, panelScale);
		RectTransform panelRect = panel.GetComponent<RectTransform>();
		Rect canvasRect = this.gme_CanvasMain.GetComponent<RectTransform>().rect;
		// Shifting left by half the canvas width places the anchor at the canvas's left edge when
		// the anchors are centred; z is then reset to 0 so the panel lies in the canvas plane.
		panelRect.anchoredPosition = new Vector2(-canvasRect.width / 2f, 0f);
		Vector3 localPosition = panel.transform.localPosition;
		panel.transform.localPosition = new Vector3(localPosition.x, localPosition.y, 0f);
		// The diagram keeps the panel's anchored position so the panel can be placed again from
		// the diagram data.
		dianLuTu.anchoredPosition = panel.GetComponent<RectTransform>().anchoredPosition;
		// The offset restarts at 0 when no diagram exists, then falls by 20 per call: -20, -40,
		// -60, -80, -100, and the next step, -120, wraps back to 0.
		if (diagramCount < 1)
		{
			this.fDianLuTu_Offset = 0f;
		}
		this.fDianLuTu_Offset -= 20f;
		if (this.fDianLuTu_Offset < -100f)
		{
			this.fDianLuTu_Offset = 0f;
		}
		// Declared outside the loop, so the device branch for the switch below must set it before
		// the switch reads it.
		string terminalSide = string.Empty;
		for (int t = 0; t < Lab3D.labObjs.Count; t++)
		{
			string linkMode = string.Empty;
			LabObject labObject = Lab3D.labObjs[t];
			// Only objects with a live GameObject that has a "Reviewing" child take part; the rest
			// get no ElecObject and wires to them fail to connect later.
			if (labObject.gmeObj == null || Lab3D.GetChildGameObjectByName(labObject.gmeObj, "Reviewing") == null)
			{
				continue;
			}
			LabObjectDianLuTu.ElecObject elecObj = new LabObjectDianLuTu.ElecObject();
			bool isRealDevice = true;
			// The two-terminal test comes first, so any device with exactly two jxzInfos uses this
			// layout whatever its type. Terminal offsets are in grid units around the device
			// centre.
			if (labObject.gmeObj.GetComponent<ElectricsDevice>().jxzInfos.Length == 2)
			{
				RunElectrics_S.SetPositionAndRotate(elecObj, labObject.gmeObj.transform);
				elecObj.iJXZCount = 2;
				// These two types are forced to a straight rotation and put both terminals below
				// the centre, at (-1,-2) and (1,-2).
				if (labObject.type == "{DeviceType23A}" || labObject.type == "{DeviceType23B}")
				{
					RunElectrics_S.SnapToStraightRotate(elecObj);
					elecObj.vctJXZ[0] = new Vector2(-1f, -2f);
					elecObj.vctJXZ[1] = new Vector2(1f, -2f);
				}
				else if (labObject.type == "{DeviceType11}")
				{
					// This type swaps its terminal order: terminal 0 is on the right and terminal
					// 1 on the left.
					elecObj.vctJXZ[0] = new Vector2(2f, 0f);
					elecObj.vctJXZ[1] = new Vector2(-2f, 0f);
				}
				else
				{
					elecObj.vctJXZ[0] = new Vector2(-2f, 0f);
					elecObj.vctJXZ[1] = new Vector2(2f, 0f);
				}
			}
			else if (labObject.type == "{DeviceType04}")
			{
				// Four terminals: bottom, top, then left and right one unit below the centre.
				// SnapToStraightRotate drops any diagonal rotation to the nearest lower straight
				// one.
				RunElectrics_S.SetPositionAndRotate(elecObj, labObject.gmeObj.transform);
				RunElectrics_S.SnapToStraightRotate(elecObj);
				elecObj.iJXZCount = 4;
				elecObj.vctJXZ[0] = new Vector2(0f, -2f);
				elecObj.vctJXZ[1] = new Vector2(0f, 2f);
				elecObj.vctJXZ[2] = new Vector2(-2f, -1f);
				elecObj.vctJXZ[3] = new Vector2(2f, -1f);
			}
			else if (labObject.type == "{DeviceType05}")
			{
				RunElectrics_S.SetPositionAndRotate(elecObj, labObject.gmeObj.transform);
				RunElectrics_S.SnapToStraightRotate(elecObj);
				elecObj.iJXZCount = 3;
				elecObj.vctJXZ[0] = new Vector2(0f, 2f);
				elecObj.vctJXZ[1] = new Vector2(-2f, -1f);
				elecObj.vctJXZ[2] = new Vector2(2f, -1f);
			}
			else if (labObject.type == "{DeviceType12}" || labObject.type == "{DeviceType13}")
			{
				RunElectrics_S.SetPositionAndRotate(elecObj, labObject.gmeObj.transform);
				RunElectrics_S.SnapToStraightRotate(elecObj);
				elecObj.iJXZCount = 4;
				elecObj.vctJXZ[0] = new Vector2(2f, -1f);
				elecObj.vctJXZ[1] = new Vector2(-2f, -1f);
				elecObj.vctJXZ[2] = new Vector2(2f, 1f);
				elecObj.vctJXZ[3] = new Vector2(-2f, 1f);
			}
			else if (labObject.type == "{DeviceType14}")
			{
				RunElectrics_S.SetPositionAndRotate(elecObj, labObject.gmeObj.transform);
				RunElectrics_S.SnapToStraightRotate(elecObj);
				elecObj.iJXZCount = 6;
				elecObj.vctJXZ[0] = new Vector2(2f, -1f);
				elecObj.vctJXZ[1] = new Vector2(0f, -2f);
				elecObj.vctJXZ[2] = new Vector2(-2f, -1f);
				elecObj.vctJXZ[3] = new Vector2(2f, 1f);
				elecObj.vctJXZ[4] = new Vector2(0f, 2f);
				elecObj.vctJXZ[5] = new Vector2(-2f, 1f);
			}
			else if (labObject.type == "{DeviceType15}")
			{
				RunElectrics_S.SetPositionAndRotate(elecObj, labObject.gmeObj.transform);
				RunElectrics_S.SnapToStraightRotate(elecObj);
				elecObj.iJXZCount = 7;
				elecObj.vctJXZ[0] = new Vector2(0f, -2f);
				elecObj.vctJXZ[1] = new Vector2(-2f, -1f);
				elecObj.vctJXZ[2] = new Vector2(-2f, 0f);
				elecObj.vctJXZ[3] = new Vector2(-2f, 1f);
				elecObj.vctJXZ[4] = new Vector2(2f, 1f);
				elecObj.vctJXZ[5] = new Vector2(2f, 0f);
				elecObj.vctJXZ[6] = new Vector2(2f, -1f);
			}
			else if (labObject.type == "{DeviceType17}" || labObject.type == "{DeviceType19}" || labObject.type == "{DeviceType22}")
			{
				// No rotation snap here. Terminals 1 and 2 share the right-hand offset, and
				// terminal 1 is disabled, so connections are drawn from terminal 2.
				RunElectrics_S.SetPositionAndRotate(elecObj, labObject.gmeObj.transform);
				elecObj.iJXZCount = 3;
				elecObj.vctJXZ[0] = new Vector2(-2f, 0f);
				elecObj.vctJXZ[1] = new Vector2(2f, 0f);
				elecObj.vctJXZ_Enable[1] = false;
				elecObj.vctJXZ[2] = new Vector2(2f, 0f);
			}
			else if (labObject.type == "{DeviceType06A}" || labObject.type == "{DeviceType06B}" || labObject.type == "{DeviceType06C}")
			{
				// Finds which of terminals 0 and 3 any wire uses. A wire stores its two endpoint
				// device names in strDates[0] and strDates[1] and the matching terminal indices in
				// intDates[0] and intDates[1].
				bool isPort0Linked = false;
				bool isPort3Linked = false;
				for (int i = 0; i < Lab3D.labObjs.Count; i++)
				{
					LabObject wireLab = Lab3D.labObjs[i];
					if (wireLab.type != "{WireLineType}")
					{
						continue;
					}
					if (wireLab.strDates[0] == labObject.name)
					{
						if (wireLab.intDates[0] == 0)
						{
							isPort0Linked = true;
						}
						else if (wireLab.intDates[0] == 3)
						{
							isPort3Linked = true;
						}
					}
					if (wireLab.strDates[1] == labObject.name)
					{
						if (wireLab.intDates[1] == 0)
						{
							isPort0Linked = true;
						}
						else if (wireLab.intDates[1] == 3)
						{
							isPort3Linked = true;
						}
					}
				}
				// Both, and also neither, terminal linked keeps the both-sides mode; only one
				// linked side picks the single-side modes.
				linkMode = "{LinkModeBoth}";
				if (isPort0Linked && !isPort3Linked)
				{
					linkMode = "{LinkModePort0}";
				}
				else if (!isPort0Linked && isPort3Linked)
				{
					linkMode = "{LinkModePort3}";
					Debug.Log("{LinkModePort3Message}");
				}
				RunElectrics_S.SetPositionAndRotate(elecObj, labObject.gmeObj.transform);
				elecObj.iJXZCount = 4;
				elecObj.vctJXZ[0] = new Vector2(-2f, 0f);
				elecObj.vctJXZ[1] = new Vector2(0f, 2f);
				// Terminals 1 and 2 share the top offset, with 0 on the left and 3 on the right.
				elecObj.vctJXZ[2] = new Vector2(0f, 2f);
				elecObj.vctJXZ[3] = new Vector2(2f, 0f);
				// With only terminal 0 wired, terminal 3 is hidden.
				if (linkMode == "{LinkModePort0}")
				{
					elecObj.vctJXZ_Enable[3] = false;
				}
				else if (linkMode == "{LinkModePort3}")
				{
					// With only terminal 3 wired, isReplaceH is set and terminal 3 is hidden; the
					// wire pass then remaps index 3 to 0, so the wire lands on the visible left
					// terminal.
					elecObj.isReplaceH = true;
					elecObj.vctJXZ_Enable[3] = false;
				}
			}
			else if (labObject.type == "{DeviceType03}")
			{
				// Records which of terminals 0 to 3 have wires; indices outside that range are
				// ignored rather than indexing the array.
				bool[] isPortLinked = new bool[4];
				for (int i = 0; i < Lab3D.labObjs.Count; i++)
				{
					LabObject wireLab = Lab3D.labObjs[i];
					if (wireLab.type != "{WireLineType}")
					{
						continue;
					}
					if (wireLab.strDates[0] == labObject.name)
					{
						int port = wireLab.intDates[0];
						if (port >= 0 && port < 4)
						{
							isPortLinked[port] = true;
						}
					}
					if (wireLab.strDates[1] == labObject.name)
					{
						int port = wireLab.intDates[1];
						if (port >= 0 && port < 4)
						{
							isPortLinked[port] = true;
						}
					}
				}
				// The back variant is chosen only when terminal 2 or 3 is wired and neither 0 nor
				// 1 is; with no wires at all it falls to the front variant.
				if ((isPortLinked[2] || isPortLinked[3]) && !isPortLinked[0] && !isPortLinked[1])
				{
					terminalSide = "{TerminalSideBack}";
				}
				else
				{
					terminalSide = "{TerminalSideFront}";
				}
				RunElectrics_S.SetPositionAndRotate(elecObj, labObject.gmeObj.transform);
				elecObj.iJXZCount = 4;
				// Terminals 0 and 2 share the left offset and 1 and 3 the right, so each variant
				// shows one left/right pair and hides the other.
				elecObj.vctJXZ[0] = new Vector2(-2f, 0f);
				elecObj.vctJXZ[1] = new Vector2(2f, 0f);
				elecObj.vctJXZ[2] = new Vector2(-2f, 0f);
				elecObj.vctJXZ[3] = new Vector2(2f, 0f);
				if (terminalSide == "{TerminalSideFront}")
				{
					elecObj.vctJXZ_Enable[2] = false;
					elecObj.vctJXZ_Enable[3] = false;
				}
				else if (terminalSide == "{TerminalSideBack}")
				{
					elecObj.vctJXZ_Enable[0] = false;
					elecObj.vctJXZ_Enable[1] = false;
				}
			}
			else
			{
				// Objects matching no layout branch keep default terminals and get no LabObject
				// copy, but the switch below still runs on their type.
				isRealDevice = false;
			}
			// vctJXZ_Position starts equal to the offsets, and the LabObject is copied into a new
			// instance so the diagram holds its own data rather than the scene object.
			if (isRealDevice)
			{
				for (int i = 0; i < elecObj.iJXZCount; i++)
				{
					elecObj.vctJXZ_Position[i] = elecObj.vctJXZ[i];
				}
				elecObj.labObj = new LabObject();
				elecObj.labObj.Copy(labObject);
				elecObj.islabObjDataFromReal = true;
			}
			// Each case sets the diagram type, mark and sprite and adds the object. Marks use a
			// post-increment counter on the diagram per symbol family, so if iMark_E is 1 the mark
			// is "E1" and the counter becomes 2.
			switch (labObject.type)
			{
			case "{DeviceType00A}":
			case "{DeviceType00B}":
				elecObj.strType = "{ElecType00}";
				elecObj.strMark = "E" + dianLuTu.iMark_E++;
				elecObj.strImageName = "{Image00}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType01A}":
			case "{DeviceType01B}":
			case "{DeviceType01C}":
			case "{DeviceType01D}":
				elecObj.strType = "{ElecType01}";
				elecObj.strMark = "E" + dianLuTu.iMark_E++;
				elecObj.strImageName = "{Image01}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType02}":
				elecObj.strType = "{ElecType02}";
				elecObj.strMark = "E" + dianLuTu.iMark_E++;
				elecObj.strImageName = "{Image02}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType03}":
				// terminalSide still holds the value set by the layout branch above; any value
				// other than the front one picks the B type and image.
				elecObj.strType = (terminalSide == "{TerminalSideFront}") ? "{ElecType03A}" : "{ElecType03B}";
				elecObj.strMark = "E" + dianLuTu.iMark_E++;
				elecObj.strImageName = (terminalSide == "{TerminalSideFront}") ? "{Image03A}" : "{Image03B}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType04}":
				elecObj.strType = "{ElecType04}";
				elecObj.strMark = "E" + dianLuTu.iMark_E++;
				elecObj.strImageName = "{Image04}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType05}":
				elecObj.strType = "{ElecType05}";
				elecObj.strMark = "E" + dianLuTu.iMark_E++;
				elecObj.strImageName = "{Image05}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType06A}":
			case "{DeviceType06B}":
			case "{DeviceType06C}":
				// linkMode is empty when the device took the two-terminal branch, which leads to
				// the error log and leaves strType and strImageName unset before the sprite load.
				if (linkMode == "{LinkModeBoth}")
				{
					elecObj.strType = "{ElecType06A}";
					elecObj.strImageName = "{Image06A}";
				}
				else if (linkMode == "{LinkModePort0}" || linkMode == "{LinkModePort3}")
				{
					elecObj.strType = "{ElecType06B}";
					elecObj.strImageName = "{Image06B}";
				}
				else
				{
					Debug.LogError("{UnknownLinkModeMessage}");
				}
				elecObj.strMark = "R" + dianLuTu.iMark_R++;
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType07}":
				elecObj.strType = "{ElecType07}";
				elecObj.strMark = "R" + dianLuTu.iMark_R++;
				elecObj.strImageName = "{Image07}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType08}":
				elecObj.strType = "{ElecType08}";
				elecObj.strMark = "R" + dianLuTu.iMark_R++;
				elecObj.strImageName = "{Image08}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType09}":
				elecObj.strType = "{ElecType09}";
				elecObj.strMark = "R" + dianLuTu.iMark_R++;
				elecObj.strImageName = "{Image09}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType10}":
				elecObj.strType = "{ElecType10}";
				elecObj.strMark = "R" + dianLuTu.iMark_R++;
				elecObj.strImageName = "{Image10}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType11}":
				elecObj.strType = "{ElecType11}";
				elecObj.strMark = "S" + dianLuTu.iMark_S++;
				elecObj.strImageName = "{Image11}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType12}":
				elecObj.strType = "{ElecType12}";
				elecObj.strMark = "S" + dianLuTu.iMark_S++;
				elecObj.strImageName = "{Image12}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				// Switch types 12 to 15 turn off both 45-degree rotation and horizontal
				// replacement in the diagram.
				elecObj.isCan45 = false;
				elecObj.isCanReplaceH = false;
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType13}":
				elecObj.strType = "{ElecType13}";
				elecObj.strMark = "S" + dianLuTu.iMark_S++;
				elecObj.strImageName = "{Image13}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				elecObj.isCan45 = false;
				elecObj.isCanReplaceH = false;
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType14}":
				elecObj.strType = "{ElecType14}";
				elecObj.strMark = "S" + dianLuTu.iMark_S++;
				elecObj.strImageName = "{Image14}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				elecObj.isCan45 = false;
				elecObj.isCanReplaceH = false;
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType15}":
				elecObj.strType = "{ElecType15}";
				elecObj.strMark = "S" + dianLuTu.iMark_S++;
				elecObj.strImageName = "{Image15}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				elecObj.isCan45 = false;
				elecObj.isCanReplaceH = false;
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType16}":
				elecObj.strType = "{ElecType16}";
				elecObj.strMark = "S" + dianLuTu.iMark_S++;
				elecObj.strImageName = "{Image16}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType17}":
				elecObj.strType = "{ElecType17}";
				elecObj.strMark = "A" + dianLuTu.iMark_A++;
				elecObj.strImageName = "{ImageMeter}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType18}":
				elecObj.strType = "{ElecType18}";
				elecObj.strMark = "A" + dianLuTu.iMark_A++;
				elecObj.strImageName = "{ImageMeter}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType19}":
				elecObj.strType = "{ElecType19}";
				elecObj.strMark = "V" + dianLuTu.iMark_V++;
				elecObj.strImageName = "{ImageMeter}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType20}":
				elecObj.strType = "{ElecType20}";
				elecObj.strMark = "V" + dianLuTu.iMark_V++;
				elecObj.strImageName = "{ImageMeter}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType21}":
				elecObj.strType = "{ElecType21}";
				elecObj.strMark = "{MarkMicroAmpere}" + dianLuTu.iMark_uA++;
				elecObj.strImageName = "{ImageMeter}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType22}":
				elecObj.strType = "{ElecType22}";
				elecObj.strMark = "{MarkGL}" + dianLuTu.iMark_G++;
				elecObj.strImageName = "{ImageMeter}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType23A}":
			case "{DeviceType23B}":
				elecObj.strType = "{ElecType23}";
				// Type 23 keeps horizontal replacement but turns off 45-degree rotation.
				elecObj.strMark = "{MarkOhm}" + dianLuTu.iMark_OuMu++;
				elecObj.strImageName = "{Image23}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				elecObj.isCan45 = false;
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType24A}":
			case "{DeviceType24B}":
			case "{DeviceType24C}":
				elecObj.strType = "{ElecType24}";
				elecObj.strMark = "{MarkGL}" + dianLuTu.iMark_L++;
				elecObj.strImageName = "{Image24}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType25}":
				elecObj.strType = "{ElecType25}";
				elecObj.strMark = "C" + dianLuTu.iMark_C++;
				elecObj.strImageName = "{Image25}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType26}":
				elecObj.strType = "{ElecType26}";
				elecObj.strMark = "C" + dianLuTu.iMark_C++;
				elecObj.strImageName = "{Image26}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType27}":
				elecObj.strType = "{ElecType27}";
				elecObj.strMark = "T" + dianLuTu.iMark_T++;
				elecObj.strImageName = "{Image27}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType28}":
				elecObj.strType = "{ElecType28}";
				elecObj.strMark = "T" + dianLuTu.iMark_T++;
				elecObj.strImageName = "{Image28}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType29}":
				elecObj.strType = "{ElecType29}";
				elecObj.strMark = "M" + dianLuTu.iMark_M++;
				elecObj.strImageName = "{ImageMeter}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType30}":
				elecObj.strType = "{ElecType30}";
				// This type gets an empty mark and leaves every counter unchanged.
				elecObj.strMark = string.Empty;
				elecObj.strImageName = "{Image30}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType31}":
				elecObj.strType = "{ElecType31}";
				elecObj.strMark = "D" + dianLuTu.iMark_D++;
				elecObj.strImageName = "{Image31}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType32A}":
			case "{DeviceType32B}":
			case "{DeviceType32C}":
				elecObj.strType = "{ElecType32}";
				elecObj.strMark = "D" + dianLuTu.iMark_D++;
				elecObj.strImageName = "{Image32}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType33}":
				elecObj.strType = "{ElecType33}";
				elecObj.strMark = "R" + dianLuTu.iMark_D++;
				elecObj.strImageName = "{Image33}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			case "{DeviceType34}":
				elecObj.strType = "{ElecType34}";
				elecObj.strMark = "R" + dianLuTu.iMark_D++;
				elecObj.strImageName = "{Image34}";
				elecObj.sprImage = Resources.Load<Sprite>(elecObj.strImageName);
				dianLuTu.elecObjs.Add(elecObj);
				break;
			// Unknown types are only logged; they are not added, so wires to them fail to find an
			// endpoint below.
			default:
				Debug.Log("{UnknownTypeMessage}");
				break;
			}
		}
		// Second pass: wires are built only after every ElecObject exists, because endpoints are
		// found in dianLuTu.elecObjs.
		for (int ti = 0; ti < Lab3D.labObjs.Count; ti++)
		{
			LabObject wireLab = Lab3D.labObjs[ti];
			if (wireLab.type != "{WireLineType}")
			{
				continue;
			}
			Debug.Log("{WireFoundMessage}");
			string fromName = wireLab.strDates[0];
			string toName = wireLab.strDates[1];
			int fromIndex = wireLab.intDates[0];
			int toIndex = wireLab.intDates[1];
			LabObjectDianLuTu.WireObject wire = new LabObjectDianLuTu.WireObject();
			for (int i = 0; i < dianLuTu.elecObjs.Count; i++)
			{
				// The first ElecObject whose copied LabObject name matches wins, so duplicate
				// names all connect to the earliest one. The guid is stored next to the reference.
				if (dianLuTu.elecObjs[i].labObj.name == fromName)
				{
					wire.JXZ_From_ElecObj = dianLuTu.elecObjs[i];
					wire.str_From_guid = dianLuTu.elecObjs[i].guid;
					break;
				}
			}
			for (int i = 0; i < dianLuTu.elecObjs.Count; i++)
			{
				if (dianLuTu.elecObjs[i].labObj.name == toName)
				{
					wire.JXZ_To_ElecObj = dianLuTu.elecObjs[i];
					wire.str_To_guid = dianLuTu.elecObjs[i].guid;
					break;
				}
			}
			// A wire with either end missing shows a message box and is skipped; the remaining
			// wires are still processed.
			if (wire.JXZ_From_ElecObj == null || wire.JXZ_To_ElecObj == null)
			{
				Lab3D.ShowMessageBox("{MissingDeviceTitle}", "{MissingDeviceMessage}", 0, null);
				continue;
			}
			wire.JXZ_From_Index = fromIndex;
			wire.JXZ_To_Index = toIndex;
			// For replaced devices of this type family, terminals 0 and 3 swap: a wire saved on
			// index 3 is drawn at index 0 and the other way round, and other indices are left as
			// they are.
			if (wire.JXZ_From_ElecObj.strType.StartsWith("{ReplaceHTypePrefix}") && wire.JXZ_From_ElecObj.isReplaceH)
			{
				if (wire.JXZ_From_Index == 0)
				{
					wire.JXZ_From_Index = 3;
				}
				else if (wire.JXZ_From_Index == 3)
				{
					wire.JXZ_From_Index = 0;
				}
			}
			if (wire.JXZ_To_ElecObj.strType.StartsWith("{ReplaceHTypePrefix}") && wire.JXZ_To_ElecObj.isReplaceH)
			{
				if (wire.JXZ_To_Index == 0)
				{
					wire.JXZ_To_Index = 3;
				}
				else if (wire.JXZ_To_Index == 3)
				{
					wire.JXZ_To_Index = 0;
				}
			}
			// intDates[2] holds the count of bend points, which start at vector3Dates[2]; with a
			// count of 3 the dots come from entries 2, 3 and 4, each snapped to the grid.
			for (int i = 0; i < wireLab.intDates[2]; i++)
			{
				wire.JieControlDots.Add(RunElectrics_S.ToGridPosition(wireLab.vector3Dates[i + 2]));
			}
			// The wire keeps the first colour stored on the scene wire.
			wire.colReal = wireLab.colorDates[0];
			dianLuTu.wireObjs.Add(wire);
		}
		// The flag tells the panel's grid script to redraw from the filled diagram.
		panel.GetComponent<_PanelDianLuTuGrid_S>().isNeedReFreshDianLuTu0 = true;
		Debug.Log("{DiagramFinishedMessage}");
	}

	/// <summary>
	/// Sets both grid position and rotation index from the scene transform; an unmatched yaw keeps
	/// the object's current iRotate.
	/// </summary>
	private static void SetPositionAndRotate(LabObjectDianLuTu.ElecObject elecObj, Transform deviceTransform)
	{
		elecObj.position = RunElectrics_S.ToGridPosition(deviceTransform.position);
		elecObj.iRotate = RunElectrics_S.GetRotateIndex(deviceTransform.eulerAngles.y, elecObj.iRotate);
	}

	/// <summary>
	/// World x and z map to grid x and y at 20 cells per unit, with the height axis dropped.
	/// </summary>
	private static Vector2 ToGridPosition(Vector3 position)
	{
		float x = position.x * 20f;
		float y = position.z * 20f;
		// Rounds half away from zero: x = 0.13 gives 2.6, then 3.1, truncated to 3; x = -0.13
		// gives -2.6, then -3.1, truncated to -3.
		int gridX = (x >= 0f) ? (int)(x + 0.5f) : (int)(x - 0.5f);
		int gridY = (y >= 0f) ? (int)(y + 0.5f) : (int)(y - 0.5f);
		return new Vector2((float)gridX, (float)gridY);
	}

	/// <summary>
	/// Returns the number of 45-degree steps that matches angleY within 0.1 degrees, or iRotate
	/// unchanged when none match.
	/// </summary>
	private static int GetRotateIndex(float angleY, int iRotate)
	{
		for (int step = 1; step <= 8; step++)
		{
			float angle = step * 45f;
			// Each step accepts either -angle or 360 - angle. Unity's eulerAngles.y lies in [0,
			// 360), so the second test is the one that matches it: y = 270 matches 360 - 90 at
			// step 2, and y = 315 matches step 1.
			if (Mathf.Abs(angleY + angle) < 0.1 || Mathf.Abs(angleY - (360f - angle)) < 0.1)
			{
				// Step 8 matches 0 degrees (360 - 360), and 8 % 8 gives 0, so the result always
				// lies in 0 to 7.
				return step % 8;
			}
		}
		return iRotate;
	}

	/// <summary>
	/// Odd indices are diagonal 45-degree orientations; each moves down one step to an even,
	/// straight index: 1 becomes 0, 3 becomes 2, 5 becomes 4, 7 becomes 6.
	/// </summary>
	private static void SnapToStraightRotate(LabObjectDianLuTu.ElecObject elecObj)
	{
		if (elecObj.iRotate == 1 || elecObj.iRotate == 3 || elecObj.iRotate == 5 || elecObj.iRotate == 7)
		{
			elecObj.iRotate--;
		}
	}
}
