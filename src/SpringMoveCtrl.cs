/*
 * Animates two spring control points (children 1 and 3) along their local x axis. While the car is
 * balanced and moving, both points copy the world x of a follower object parented under
 * Instance021's Cylineder004. Once the first point's local x is above 62 or exactly 0 and the car
 * is active, a decaying swing takes over and ends by enabling child 5. RefershSpring resets both
 * points to -62 and rebuilds the road mesh shortly after.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpringMoveCtrl : MonoBehaviour
{
    public bool LineMove;
    public Transform CP001;
    public Transform CP003;
    public Transform CP001Follow;
    public float MoveDis;
    public bool IsSpringInTheCar;

    // Use this for initialization
    private void Start()
    {
        CP001 = transform.GetChild(1);
        CP003 = transform.GetChild(3);
        if (CP001Follow == null)
        {
            CP001Follow = Instantiate(CP001);
            CP001Follow.transform.parent = Instance021.instance.Cylineder004.transform;
            // The copy loses its CurvySplineSegment component, so it acts as a plain transform
            // marker.
            Destroy(CP001Follow.GetComponent<CurvySplineSegment>());
            CP001Follow.transform.position = CP001.transform.position;
        }
        else
        {
            CP001Follow.transform.position = new Vector3(CP001Follow.transform.position.x, CP001.transform.position.y,
                CP001Follow.transform.position.z);
        }
    }

    private void FixedUpdate()
    {
        UnityEngine.Time.fixedDeltaTime = 0.02f;
        if (LineMove)
        {
            // MoveTowards moves at most 10 units per physics step and also pulls local y and z to
            // 0.
            CP001.transform.localPosition =
                Vector3.MoveTowards(CP001.transform.localPosition, new Vector3(-MoveDis, 0, 0), 10f);
            CP003.transform.localPosition = Vector3.MoveTowards(CP003.transform.localPosition,
                new Vector3(-MoveDis, 0, 0), 10);
            Vector3 pos002 = CP001.transform.localPosition;
            // MoveTowards lands exactly on its target, so this exact comparison passes once a
            // swing completes.
            if (pos002.x != -MoveDis)
            {
                return;
            }

            // Example: starting from MoveDis -62, the swing ends run 62, -52, 42, -32, 22, -12,
            // then 2 snaps to 0. Once the point reaches 0, child 5 is enabled.
            MoveDis = CP001.transform.localPosition.x;
            if (MoveDis == 0)
            {
                transform.GetChild(5).gameObject.SetActive(true);
            }

            if (Mathf.Abs(MoveDis) <= 5)
            {
                MoveDis = 0;
            }

            if (MoveDis > 0)
            {
                MoveDis -= 10;
            }

            if (MoveDis < 0)
            {
                MoveDis += 10;
            }
        }
        else
        {
            if (!Instance021.instance._phy_zenvano_021.isBalance)
            {
                return;
            }

            if (!Instance021.instance._phy_zenvano_021.TheCarMove)
            {
                return;
            }

            Vector3 pos002 = CP001.transform.localPosition;
            if (pos002.x <= 62 && pos002.x != 0)
            {
                CP001.transform.position = new Vector3(CP001Follow.transform.position.x, CP001.transform.position.y,
                    CP001.transform.position.z);
                CP003.transform.position = new Vector3(CP001Follow.transform.position.x, CP003.transform.position.y,
                    CP003.transform.position.z);
            }
            else if (Instance021.instance._phy_zenvano_021.Car.activeSelf)
            {
                LineMove = true;
                MoveDis = -62;
            }
        }
    }

    public void RefershSpring()
    {
        CP001.localPosition = new Vector3(-62, CP001.localPosition.y, CP001.localPosition.z);
        CP003.localPosition = new Vector3(-62, CP003.localPosition.y, CP003.localPosition.z);

        StartCoroutine(RefershSpringIE());
    }

    IEnumerator RefershSpringIE()
    {
        // Waits so the mesh rebuild sees the reset positions.
        yield return new WaitForSeconds(0.02f);

        transform.Find("RoadPath_(005)").GetComponent<SplinePathMeshBuilder>().Refresh();
    }
}
