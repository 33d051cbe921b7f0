/*
 * Keeps this object's title panel paired with a follow cube, which is either assigned or loaded
 * from Resources. While CameraMain_S.IsChange is set, the cube rests on the title until
 * Lab3D.mouseState is 1 and the cube is on layer 8. Then this object trails the cube, shifted down
 * by DeleY. Otherwise, releasing the left button copies this position into the cube's TCControler.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TBVRMoveCtrl : MonoBehaviour
{
    public GameObject CubeFollow;
    public Transform _PanelTitle;
    public bool TBFollow;
    float DeleY;

    // Start is called before the first frame update
    void Start()
    {
        _PanelTitle = transform.Find("TBroot/PanelTitle").transform;

        if (CubeFollow == null)
        {
            CubeFollow = CreateFollowCube();
        }
        else {
            CubeFollow.transform.position = _PanelTitle.position;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (CameraMain_S.IsChange)
        {
            // Title height above this root. For example, title y 2.5 and root y 1.0 give 1.5, so
            // the root goes to cube y minus 1.5 and the title lands on the cube.
            DeleY = _PanelTitle.position.y - transform.position.y;

            if (CubeFollow.activeSelf == false)
            {
                CubeFollow.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
                StartCoroutine(RefreshPos());
            }

            if (Lab3D.mouseState == 1)
            {
                if (CubeFollow.layer == 8)
                {
                    TBFollow = true;
                }
            }
            else
            {
                // Any other mouse state stops following and parks the cube on the title.
                TBFollow = false;
                CubeFollow.transform.position = _PanelTitle.position;
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            CubeFollow.transform.GetComponent<TCControler>().localPosition = transform.position;
        }

        if (TBFollow)
        {
            transform.position = CubeFollow.transform.position - new Vector3(0, DeleY, 0);
        }

        if (Lab3D.mouseState == 0)
        {
            // This runs even when IsChange is off, so the layer must be 8 again before following
            // resumes.
            CubeFollow.gameObject.layer = 0;
        }
    }

    GameObject CreateFollowCube() {
        GameObject tempFollowCube = Instantiate(Resources.Load<GameObject>("TbFollow"));
        // A 400 by 100 rect gives a cube of 1.4 by 0.35 with near-zero depth.
        tempFollowCube.transform.localScale = 
           new Vector3(_PanelTitle.GetComponent<RectTransform>().rect.width*0.0035f,
           _PanelTitle.GetComponent<RectTransform>().rect.height*0.0035f,1E-07f);
        return tempFollowCube;
    }


    IEnumerator RefreshPos() {
        yield return new WaitForSeconds(0.1f);

        DeleY = _PanelTitle.position.y - transform.position.y;

        CubeFollow.transform.position = _PanelTitle.position;
    }
}
