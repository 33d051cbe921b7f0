/*
 * Fades the view to dark before a scene switch and back to bright once it has loaded, changing a
 * brightness controller's value by a fixed rate each frame. Either fade creates the controller if
 * absent; fading in hides and drops it.
 */
using static Baidu.VR.Brightness;
using System.Collections;
using UnityEngine;

public class SceneSwitchListener : ISceneSwitch
{
    public float StartDelay;
    public float SwitchTime;

    Baidu.VR.Brightness.Controller brightnessCtrl;

    public override IEnumerator OnBeforeSceneSwitch()
    {
        yield return StartToDark();
    }

    public override void OnSceneLoading(float progress)
    {
    }

    public override IEnumerator OnSceneLoaded()
    {
        yield return StartToBright();
    }

    public override void OnAfterSceneSwitch()
    {
    }

    public virtual IEnumerator StartToDark()
    {
        if (StartDelay > 0)
        {
            yield return new WaitForSeconds(StartDelay);
        }

        if (null == brightnessCtrl)
        {
            brightnessCtrl = new Baidu.VR.Brightness.Controller();
        }

        while (brightnessCtrl.Brightness > 0f)
        {
            // One unit per SwitchTime seconds: SwitchTime 0.5 at 60 fps subtracts about 0.033 per
            // frame.
            brightnessCtrl.Brightness -= Time.deltaTime / SwitchTime;
            yield return null;
        }
    }

    public virtual IEnumerator StartToBright()
    {
        if (null == brightnessCtrl)
        {
            brightnessCtrl = new Baidu.VR.Brightness.Controller();
        }

        brightnessCtrl.Brightness = 0f;

        while (brightnessCtrl.Brightness < 1f)
        {
            // Yielding first renders one frame at zero before brightening.
            yield return null;
            brightnessCtrl.Brightness += Time.deltaTime / SwitchTime;
        }

        brightnessCtrl.Hide();
        // A later StartToDark then creates a fresh controller.
        brightnessCtrl = null;
    }
}
