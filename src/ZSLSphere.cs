/*
 * Traces a ray through a chain of objects on one layer and sets ZSL to the N value of the first
 * object the ray is still inside. Each accepted hit toggles its root object in CollidObj, adding
 * it on entry and removing it on a second hit. Tracing stops at a miss or at a collider whose name
 * is not accepted, and ZSL falls back to 1 when the list ends empty.
 */
using System.Collections.Generic;
using UnityEngine;

using StringDefs;

public class ZSLSphere : MonoBehaviour {
    //==================================
    public List<GameObject> CollidObj;
    public float ZSL;
    int nReflections = 0;
    int CollidObjCountInt = 0;

    Vector3 RayStarPos;
    Vector3 RayDirection;
    Ray ray;
    RaycastHit hit;
    LayerMask mask;
    //----------------------------------------
    void Awake() {
        // Shifting 1 by the layer index gives a one-bit mask, e.g. layer 8 gives 256.
        mask = 1 << LayerMask.NameToLayer(StringDefSetA.ReadLine(26338));
    }
    //-------------------------------------------------------------------
    public void HuanJinJianCe(Vector3 StarPos, Vector3 Direction) {
        int i;
        GameObject CollidObjRoot = null;
        int j;

        RayStarPos = StarPos;
        RayDirection = Direction;

        CollidObj.Clear();

        nReflections = 1;
        CollidObjCountInt = 0;

        // nReflections grows by one after each accepted hit, so the loop only ends through a
        // break.
        for (i = 0; i < nReflections; i++) {

            ray = new Ray(RayStarPos, RayDirection);

            if (!Physics.Raycast(ray, out hit, 1000f, mask)) {
                break;
            }

            if (hit.collider.name != StringDefSetA.ReadLine(20430) &&
                hit.collider.name != StringDefSetA.ReadLine(20446) &&
                hit.collider.name != StringDefSetA.ReadLine(20462) &&
                hit.collider.name != StringDefSetA.ReadLine(20478) &&
                hit.collider.name != StringDefSetA.ReadLine(20494) &&
                hit.collider.name != StringDefSetA.ReadLine(20510) &&
                hit.collider.name != StringDefSetA.ReadLine(23560) &&
                hit.collider.name != StringDefSetA.ReadLine(23580) &&
                hit.collider.name.Substring(0, 3) != StringDefSetA.ReadLine(20284)) {
                break;
            }

            CollidObjRoot = Lab3D.GetRootGameObjectFormChild(hit.collider.gameObject, 1);

            if (CollidObj.Count == 0) {
                CollidObj.Add(CollidObjRoot);
                ZSL = CollidObjRoot.GetComponent<ZheSheLv_S>().N;
            }
            else {
                CollidObjCountInt = 0;
                for (j = 0; j < CollidObj.Count; j++) {
                    if (CollidObjRoot.name != CollidObj[j].name) {
                        CollidObjCountInt++;
                    }
                }

                // A count equal to the list size means no entry shares the root's name, so the ray
                // is entering; e.g. list [A] and a hit on B gives 1 of 1 and adds B, while a
                // second hit on B gives 1 of 2 and removes it.
                if (CollidObjCountInt == CollidObj.Count) {
                    CollidObjCountInt = 0;
                    CollidObj.Add(CollidObjRoot);
                }
                else {
                    CollidObj.Remove(CollidObjRoot);
                }

                if (CollidObj.Count != 0) {
                    ZSL = CollidObj[0].GetComponent<ZheSheLv_S>().N;
                }
                else {
                    ZSL = 1;
                }
            }

            // The extra 0.001 moves the start past the surface just hit, so the next cast does not
            // return the same point; a hit 5 units away restarts at 5.001.
            RayStarPos = ray.GetPoint(Vector3.Distance(RayStarPos, hit.point) + 0.001f);
            nReflections++;
        }

        if (CollidObj.Count == 0) {
            ZSL = 1;
        }

    }

}
