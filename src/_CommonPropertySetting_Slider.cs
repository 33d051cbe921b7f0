using UnityEngine;

public class _CommonPropertySetting_Slider : MonoBehaviour {
	public	GameObject	gmeParentCPS;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Slider callback; only flags the parent setting panel for refresh, and does nothing when no
	/// parent is assigned.
	/// </summary>
	public void OnSliderChanged()
	{
		if (gmeParentCPS != null) {
			gmeParentCPS.GetComponent<_CommonPropertySetting_S>().isNeedUpdate = true;
		}
	}
}
