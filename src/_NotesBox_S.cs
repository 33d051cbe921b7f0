/*
 * Fills a notes popup with a localized title and the shared notes text. It then reads a text
 * resource, whose path is built from the language and prefab name, to decide which of six toggles
 * are shown and checked. Start needs the static values on Lab3D and _CanvasHomeTongBu_S to be set
 * before it runs. Every frame, Update resizes the message, content, scroll view, body and panel so
 * the popup grows with the text up to a fifth of the screen height.
 */
using UnityEngine;
using UnityEngine.UI;

public class _NotesBox_S : MonoBehaviour
{
	public GameObject gmeTitle;
	public GameObject gmeMessage;
	public GameObject Content;
	public GameObject ScrView;
	public GameObject gamPanelBody;

	public Toggle t1;
	public Toggle t2;
	public Toggle t3;
	public Toggle t4;
	public Toggle t5;
	public Toggle t6;
	/// <summary>
	/// Holds the resource text, or is empty when the resource is missing; then no marker is found
	/// and all six toggles are hidden.
	/// </summary>
	string str;
	// Use this for initialization
	void Start()
	{
		gmeTitle.GetComponent<Text>().text = Lab3D.languagesDic[_CanvasHomeTongBu_S.prefabname];
		gmeMessage.GetComponent<Text>().text = _CanvasHomeTongBu_S.notes;
		gameObject.AddComponent<ExamReportPanelMove>();
		Content.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);

		string layoutPath = "[unreadable-1]" + Lab3D.languageStr + "[unreadable-2]" + _CanvasHomeTongBu_S.prefabname + "[unreadable-3]" + Lab3D.languageStr;
		// Resources.Load returns null for a missing asset, so this check guards the ToString call
		// below.
		if (Resources.Load(layoutPath) != null)
		{
			str = Resources.Load(layoutPath).ToString();
		}
		else
		{
			print("[unreadable-4]" + _CanvasHomeTongBu_S.prefabname + "[unreadable-5]");
			str = string.Empty;
		}

		int start = str.IndexOf("[unreadable-6]");
		int end = str.IndexOf("[unreadable-7]");
		if (start != -1)
		{
			// Takes the text from 13 characters past start up to end. Unless it contains "Home",
			// it must hold at least four characters, one for each of t1 to t4.
			string prefabLayoutMode = str.Substring(start + 13, end - start - 13);
			t1.gameObject.SetActive(true);
			t2.gameObject.SetActive(true);
			t3.gameObject.SetActive(true);
			t4.gameObject.SetActive(true);

			if (prefabLayoutMode.IndexOf("Home") != -1)
			{
				t1.isOn = false;
				t2.isOn = false;
				t3.isOn = false;
				t4.isOn = false;
				HuiFuColor(t1.gameObject);
				HuiFuColor(t2.gameObject);
				HuiFuColor(t3.gameObject);
				HuiFuColor(t4.gameObject);
			}
			else
			{
				// A '0' turns the matching toggle off and any other character turns it on; for
				// example, "1010" checks t1 and t3.
				SetToggleState(t1, prefabLayoutMode[0] != '0');
				SetToggleState(t2, prefabLayoutMode[1] != '0');
				SetToggleState(t3, prefabLayoutMode[2] != '0');
				SetToggleState(t4, prefabLayoutMode[3] != '0');
			}
		}
		else
		{
			t1.gameObject.SetActive(false);
			t2.gameObject.SetActive(false);
			t3.gameObject.SetActive(false);
			t4.gameObject.SetActive(false);
		}

		start = str.IndexOf("[unreadable-8]");
		end = str.IndexOf("[unreadable-9]");
		if (start != -1)
		{
			// Same pattern with an 11-character offset. In every branch below, exactly one of t5
			// and t6 ends up checked.
			string homeMode = str.Substring(start + 11, end - start - 11);
			t5.gameObject.SetActive(true);
			t6.gameObject.SetActive(true);

			if (homeMode.IndexOf("Home") != -1)
			{
				t5.isOn = true;
				t6.isOn = false;
				ChangeToggleColor(t5.gameObject);
				HuiFuColor(t6.gameObject);
			}
			else if (homeMode[0] == '0')
			{
				SetToggleState(t5, true);
				SetToggleState(t6, false);
			}
			else
			{
				SetToggleState(t5, false);
				SetToggleState(t6, true);
			}
		}
		else
		{
			t5.gameObject.SetActive(false);
			t6.gameObject.SetActive(false);
		}
	}

	// Update is called once per frame
	void Update()
	{
		// Example: a preferredHeight of 100 gives 54.5, so the content is 59.5 tall. With
		// Screen.height 1080 the limit is 216, so the panel becomes 250 by 74.5 and the view 250
		// by 59.5.
		float messageHeight = gmeMessage.GetComponent<Text>().preferredHeight * 0.5f + 4.5f;
		gmeMessage.GetComponent<RectTransform>().sizeDelta = new Vector2(460f, messageHeight);
		Content.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, messageHeight + 5f);
		// Beyond a fifth of the screen height the view stops growing and the content scrolls
		// inside it.
		if (messageHeight < Screen.height / 5f)
		{
			GetComponent<RectTransform>().sizeDelta = new Vector2(250f, messageHeight + 20f);
			ScrView.GetComponent<RectTransform>().sizeDelta = new Vector2(250f, messageHeight + 5f);
			gamPanelBody.GetComponent<RectTransform>().sizeDelta = new Vector2(gamPanelBody.GetComponent<RectTransform>().sizeDelta.x, ScrView.GetComponent<RectTransform>().sizeDelta.y);
		}
		else
		{
			ScrView.GetComponent<RectTransform>().sizeDelta = new Vector2(250f, Screen.height / 5f);
			gamPanelBody.GetComponent<RectTransform>().sizeDelta = new Vector2(gamPanelBody.GetComponent<RectTransform>().sizeDelta.x, ScrView.GetComponent<RectTransform>().sizeDelta.y);
			GetComponent<RectTransform>().sizeDelta = new Vector2(250f, Screen.height / 5f + 15f);
		}
	}


	void OnDestroy()
	{

	}

	/// <summary>
	/// Keeps the colour in step with isOn: orange when on, white when off. Setting isOn directly
	/// leaves the old colours in place.
	/// </summary>
	private void SetToggleState(Toggle toggle, bool isOn)
	{
		toggle.isOn = isOn;
		if (isOn)
		{
			ChangeToggleColor(toggle.gameObject);
		}
		else
		{
			HuiFuColor(toggle.gameObject);
		}
	}

	//改变Toggle颜色
	private void ChangeToggleColor(GameObject tg)
	{
		GameObject go;
		// Each toggle needs children whose names start with "Checkmark" and "Label".
		go = Lab3D.GetChildGameObjectStartsWith(tg, "Checkmark");
		go.GetComponent<Image>().color = new Color(241f / 255f, 143f / 255f, 55f / 255f, 1);

		go = Lab3D.GetChildGameObjectStartsWith(tg, "Label");
		go.GetComponent<Text>().color = new Color(241f / 255f, 143f / 255f, 55f / 255f, 1);
	}



	//恢复颜色
	private void HuiFuColor(GameObject tg)
	{
		GameObject go;
		go = Lab3D.GetChildGameObjectStartsWith(tg, "Checkmark");
		go.GetComponent<Image>().color = new Color(1, 1, 1, 1);

		go = Lab3D.GetChildGameObjectStartsWith(tg, "Label");
		go.GetComponent<Text>().color = new Color(1, 1, 1, 1);
	}
	private void ChangeFont()
    {
		// Uses the scene object named "3D Text" as the font source, or creates it from the
		// resource of that name at (100,100,100).
		GameObject prefab = GameObject.Find("3D Text");
		if (prefab == null)
		{
			prefab = Instantiate(Resources.Load("3D Text"), Vector3.one * 100, Quaternion.identity) as GameObject;
			prefab.name = "3D Text";
		}

		Font newFont = prefab.GetComponent<TextMesh>().font;
		Material m1 = prefab.GetComponent<MeshRenderer>().materials[0];
		Material m2 = prefab.GetComponent<MeshRenderer>().materials[1];
		// Copies the main texture of the first material into the second, so m2 uses the same
		// texture as m1.
		m2.SetTexture("_MainTex", m1.GetTexture("_MainTex"));

        // Goes through each root object of the active scene, inactive children included. Every
        // TextMesh gets the font and m2, tinted with its own colour, and every UI Text gets the
        // font.
        GameObject[] rootObjs = UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects();
        for (int i = 0; i < rootObjs.Length; i++)
        {
            //TextMesh
            TextMesh[] txtMeshs = rootObjs[i].GetComponentsInChildren<TextMesh>(true);
            for (int j = 0; j < txtMeshs.Length; j++)
            {
                txtMeshs[j].font = newFont;
                txtMeshs[j].GetComponent<MeshRenderer>().material = m2;
                txtMeshs[j].GetComponent<MeshRenderer>().material.color = txtMeshs[j].color;
            }
			//Text
			Text[] txts = rootObjs[i].GetComponentsInChildren<Text>(true);
			for (int j = 0; j < txts.Length; j++)
			{
				txts[j].font = newFont;
			}
		}
    }
}
