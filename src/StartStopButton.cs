/*
 * Each frame, maps a speed slider onto the global time scale, and toggles a shared run flag that
 * other scripts read through the static instance, swapping both button labels between two
 * localized strings.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartStopButton : MonoBehaviour
{
    public static StartStopButton instance;
    public bool isStart;
    public Text startStopButtonText;
    public Text vrstartStopButtonText;
    public float time;
    // Use this for initialization
    void Start()
    {
        instance = this;
        time = 0;
    }
	
	// Update is called once per frame
	void Update()
    {
		// A slider value of 0 gives a time scale of 0.2 and a value of 1 gives 1.0; the time scale
		// is written only when it differs from the current one.
		if(Time.timeScale != 0.2f + 0.8f * phy_zenvano_004.instance.playSpeedSlider.value)
        {
			Time.timeScale = 0.2f + 0.8f * phy_zenvano_004.instance.playSpeedSlider.value;
        }
    }
    public  void StartStop()
    {
        if (isStart)
        {
            startStopButtonText.text = Lab3D.languagesDic["230324"];
			vrstartStopButtonText.text = Lab3D.languagesDic["230324"];
			isStart = false;
        }
        else
        {
            startStopButtonText.text = Lab3D.languagesDic["230902"];
			vrstartStopButtonText.text = Lab3D.languagesDic["230902"];
			isStart = true;
        }
    }
}
