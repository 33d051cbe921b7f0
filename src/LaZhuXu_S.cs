/*
 * Keeps a child particle system's start size in step with this object's x scale, checking after
 * each frame's updates and writing only when the scale has changed.
 */
using StringDefs;
using UnityEngine;

public class LaZhuXu_S : MonoBehaviour {
    GameObject Fire;

    float Scal;
    //------------------------------------------------------------------
    private void Awake() {
        Fire = Lab3D.GetChildGameObjectStartsWith(this.gameObject, StringDefSetA.ReadLine(33752));
        Scal = this.gameObject.transform.localScale.x;
    }
    //-----------------------------------------------------------------
    private void LateUpdate() {

        if (Scal != this.gameObject.transform.localScale.x) {
            // Start size is a tenth of the x scale, e.g. scale 2 gives 0.2.
            Fire.GetComponent<ParticleSystem>().startSize = this.gameObject.transform.localScale.x / 10f;
            Scal = this.gameObject.transform.localScale.x;
        }

    }

}
