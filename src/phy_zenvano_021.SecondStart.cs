/*
 * Start runs as a coroutine, waits 0.2 seconds, then places ReleaseCarObj at a fixed local
 * position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
public partial class phy_zenvano_021 : MonoBehaviour
{
    IEnumerator Start()
    {
        yield return new WaitForSeconds(0.2f);
        ReleaseCarObj.transform.localPosition = new Vector3(-0.0187f, -0.0216f, 1.2137f);
    }
}
