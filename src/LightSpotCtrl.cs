/*
 * Each frame while a scene object is being dragged, compares its local x position against fixed
 * thresholds and switches matching left and right light objects on or off in the shared
 * Instance091 scene data. Start looks up that object and a wall image by scene path. Update
 * decides whether a drag is active from the object's layer and Lab3D.mouseState, then picks one of
 * two threshold tables by the exact value of d. Moving the object further left passes more
 * thresholds, turning off more pairs from the highest index downward, and moving back right turns
 * them on again.
 */
using UnityEngine;
using UnityEngine.UI;

public class LightSpotCtrl : MonoBehaviour
{
	private Ray ray;

	private RaycastHit hit;

	/// <summary>
	/// Gates all light updates. It is set while the object is on layer 8 and cleared whenever
	/// Lab3D.mouseState is 0.
	/// </summary>
	public bool GuangPingIsMoving;

	private GameObject GuangPing;

	private bool IsFirstFrameDown;

	/// <summary>
	/// Although public, any Inspector value is replaced in Start by the scene lookup.
	/// </summary>
	public RectTransform WallImageLeftRect;

	private void Start()
	{
		// GameObject.Find returns null when the path is missing, so the .transform access then
		// throws and the object is never set.
		GuangPing = GameObject.Find("Qindao_hall/Spot-Spot-1").transform.Find("guangping").gameObject;
		WallImageLeftRect = GameObject.Find("hall-wall/WallImageLeft").transform.Find("Image").GetComponent<RectTransform>();
	}

	private void Update()
	{
		// The set check runs before the clear check. On a frame where the object is on layer 8 and
		// mouseState is 0, the flag therefore ends up false and no lights change.
		if (GuangPing.layer == 8 && !GuangPingIsMoving)
		{
			GuangPingIsMoving = true;
		}
		if (Lab3D.mouseState == 0)
		{
			GuangPingIsMoving = false;
		}
		if (!GuangPingIsMoving)
		{
			return;
		}
		// These are exact float equality tests, so d must be exactly 0.2f or 0.1f. Any other value
		// leaves every light as it is.
		if (Instance091.instance._phy_zenvano_091.d == 0.2f)
		{
			freshD_Two();
		}
		if (Instance091.instance._phy_zenvano_091.d == 0.1f)
		{
			freshD_One();
		}
	}

	/// <summary>
	/// Each block compares the same x value with its own threshold and sets pair index 8 down to 2
	/// off at or below it, and on above it. The thresholds fall as the index falls, so x = -0.6
	/// passes -0.438, -0.466, -0.503 and -0.554, which turns indices 8, 7, 6 and 5 off. It fails
	/// -0.621, so indices 4, 3 and 2 stay on. Indices 0 and 1 are never touched.
	/// </summary>
	public void freshD_One()
	{
		if (GuangPing.transform.localPosition.x <= -0.438f)
		{
			// Only the left list's active state is read, and the right entry at the same index is
			// switched alongside it. The two lists are therefore expected to stay in step.
			if (Instance091.instance._phy_zenvano_091.ListLeftLight[8].gameObject.activeSelf)
			{
				Instance091.instance._phy_zenvano_091.ListLeftLight[8].gameObject.SetActive(false);
				Instance091.instance._phy_zenvano_091.ListRightLight[8].gameObject.SetActive(false);
			}
		}
		else if (!Instance091.instance._phy_zenvano_091.ListLeftLight[8].gameObject.activeSelf)
		{
			Instance091.instance._phy_zenvano_091.ListLeftLight[8].gameObject.SetActive(true);
			Instance091.instance._phy_zenvano_091.ListRightLight[8].gameObject.SetActive(true);
		}

		if (GuangPing.transform.localPosition.x <= -0.466f)
		{
			if (Instance091.instance._phy_zenvano_091.ListLeftLight[7].gameObject.activeSelf)
			{
				Instance091.instance._phy_zenvano_091.ListLeftLight[7].gameObject.SetActive(false);
				Instance091.instance._phy_zenvano_091.ListRightLight[7].gameObject.SetActive(false);
			}
		}
		else if (!Instance091.instance._phy_zenvano_091.ListLeftLight[7].gameObject.activeSelf)
		{
			Instance091.instance._phy_zenvano_091.ListLeftLight[7].gameObject.SetActive(true);
			Instance091.instance._phy_zenvano_091.ListRightLight[7].gameObject.SetActive(true);
		}

		if (GuangPing.transform.localPosition.x <= -0.503f)
		{
			if (Instance091.instance._phy_zenvano_091.ListLeftLight[6].gameObject.activeSelf)
			{
				Instance091.instance._phy_zenvano_091.ListLeftLight[6].gameObject.SetActive(false);
				Instance091.instance._phy_zenvano_091.ListRightLight[6].gameObject.SetActive(false);
			}
		}
		else if (!Instance091.instance._phy_zenvano_091.ListLeftLight[6].gameObject.activeSelf)
		{
			Instance091.instance._phy_zenvano_091.ListLeftLight[6].gameObject.SetActive(true);
			Instance091.instance._phy_zenvano_091.ListRightLight[6].gameObject.SetActive(true);
		}

		if (GuangPing.transform.localPosition.x <= -0.554f)
		{
			if (Instance091.instance._phy_zenvano_091.ListLeftLight[5].gameObject.activeSelf)
			{
				Instance091.instance._phy_zenvano_091.ListLeftLight[5].gameObject.SetActive(false);
				Instance091.instance._phy_zenvano_091.ListRightLight[5].gameObject.SetActive(false);
			}
		}
		else if (!Instance091.instance._phy_zenvano_091.ListLeftLight[5].gameObject.activeSelf)
		{
			Instance091.instance._phy_zenvano_091.ListLeftLight[5].gameObject.SetActive(true);
			Instance091.instance._phy_zenvano_091.ListRightLight[5].gameObject.SetActive(true);
		}

		if (GuangPing.transform.localPosition.x <= -0.621)
		{
			if (Instance091.instance._phy_zenvano_091.ListLeftLight[4].gameObject.activeSelf)
			{
				Instance091.instance._phy_zenvano_091.ListLeftLight[4].gameObject.SetActive(false);
				Instance091.instance._phy_zenvano_091.ListRightLight[4].gameObject.SetActive(false);
			}
		}
		else if (!Instance091.instance._phy_zenvano_091.ListLeftLight[4].gameObject.activeSelf)
		{
			Instance091.instance._phy_zenvano_091.ListLeftLight[4].gameObject.SetActive(true);
			Instance091.instance._phy_zenvano_091.ListRightLight[4].gameObject.SetActive(true);
		}

		if (GuangPing.transform.localPosition.x <= -0.718)
		{
			if (Instance091.instance._phy_zenvano_091.ListLeftLight[3].gameObject.activeSelf)
			{
				Instance091.instance._phy_zenvano_091.ListLeftLight[3].gameObject.SetActive(false);
				Instance091.instance._phy_zenvano_091.ListRightLight[3].gameObject.SetActive(false);
			}
		}
		else if (!Instance091.instance._phy_zenvano_091.ListLeftLight[3].gameObject.activeSelf)
		{
			Instance091.instance._phy_zenvano_091.ListLeftLight[3].gameObject.SetActive(true);
			Instance091.instance._phy_zenvano_091.ListRightLight[3].gameObject.SetActive(true);
		}

		if (GuangPing.transform.localPosition.x <= -0.867)
		{
			if (Instance091.instance._phy_zenvano_091.ListLeftLight[2].gameObject.activeSelf)
			{
				Instance091.instance._phy_zenvano_091.ListLeftLight[2].gameObject.SetActive(false);
				Instance091.instance._phy_zenvano_091.ListRightLight[2].gameObject.SetActive(false);
			}
		}
		else if (!Instance091.instance._phy_zenvano_091.ListLeftLight[2].gameObject.activeSelf)
		{
			Instance091.instance._phy_zenvano_091.ListLeftLight[2].gameObject.SetActive(true);
			Instance091.instance._phy_zenvano_091.ListRightLight[2].gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// This table covers only pair indices 7, 6 and 5, with thresholds spaced further left than in
	/// freshD_One. For example, x = -0.85 passes -0.747 and -0.826, turning indices 7 and 6 off,
	/// but not -0.92, so index 5 stays on. Index 8 and those below 5 keep whatever state they last
	/// had, including any state left over from the freshD_One table.
	/// </summary>
	public void freshD_Two()
	{
		if (GuangPing.transform.localPosition.x <= -0.747)
		{
			if (Instance091.instance._phy_zenvano_091.ListLeftLight[7].gameObject.activeSelf)
			{
				Instance091.instance._phy_zenvano_091.ListLeftLight[7].gameObject.SetActive(false);
				Instance091.instance._phy_zenvano_091.ListRightLight[7].gameObject.SetActive(false);
			}
		}
		else if (!Instance091.instance._phy_zenvano_091.ListLeftLight[7].gameObject.activeSelf)
		{
			Instance091.instance._phy_zenvano_091.ListLeftLight[7].gameObject.SetActive(true);
			Instance091.instance._phy_zenvano_091.ListRightLight[7].gameObject.SetActive(true);
		}

		if (GuangPing.transform.localPosition.x <= -0.826)
		{
			if (Instance091.instance._phy_zenvano_091.ListLeftLight[6].gameObject.activeSelf)
			{
				Instance091.instance._phy_zenvano_091.ListLeftLight[6].gameObject.SetActive(false);
				Instance091.instance._phy_zenvano_091.ListRightLight[6].gameObject.SetActive(false);
			}
		}
		else if (!Instance091.instance._phy_zenvano_091.ListLeftLight[6].gameObject.activeSelf)
		{
			Instance091.instance._phy_zenvano_091.ListLeftLight[6].gameObject.SetActive(true);
			Instance091.instance._phy_zenvano_091.ListRightLight[6].gameObject.SetActive(true);
		}

		// This is the last threshold in this table. Below -0.92 every pair this method manages is
		// off.
		if (GuangPing.transform.localPosition.x <= -0.92)
		{
			if (Instance091.instance._phy_zenvano_091.ListLeftLight[5].gameObject.activeSelf)
			{
				Instance091.instance._phy_zenvano_091.ListLeftLight[5].gameObject.SetActive(false);
				Instance091.instance._phy_zenvano_091.ListRightLight[5].gameObject.SetActive(false);
			}
		}
		else if (!Instance091.instance._phy_zenvano_091.ListLeftLight[5].gameObject.activeSelf)
		{
			Instance091.instance._phy_zenvano_091.ListLeftLight[5].gameObject.SetActive(true);
			Instance091.instance._phy_zenvano_091.ListRightLight[5].gameObject.SetActive(true);
		}
	}
}
