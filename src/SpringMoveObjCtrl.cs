/*
 * Moves this object back and forth between its spawn position and the scene object named
 * "SpringPos", and keeps a shared spring count and list of spring objects in step with each trip.
 * A trip can start from a mouse click whose raycast hits an object with this object's name, or
 * once per change of Lab3D.mouseState from 0 to 1 while ShowLine.NormalTr has that name. Either
 * way it first passes the balance, car-moving and GuiDao checks in the shared phy_zenvano_021
 * instance. Update then steps the object each frame until it arrives. On arrival it swaps start
 * and end, so the next trip goes the other way. Arriving at the target hides the mesh and shows
 * list entry SpringNum - 1; arriving back at spawn hides that entry and undoes the count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class SpringMoveObjCtrl : MonoBehaviour
{
    Vector3 MoveAwakePos, MoveStaPos, MoveEndPos; // spawn, start and end of the move



    /// <summary>
    /// Reused by every click raycast in Update rather than created per frame.
    /// </summary>
    Ray ray;
    RaycastHit hit;

    private GameObject Spring;
    private GameObject SpringMoveObj;

    /// <summary>
    /// Target of the outward trip; each stored spring lowers it by 0.002 and each removal raises it
    /// back, so the next spring lands on a new height.
    /// </summary>
    private GameObject SpringPos;

    /// <summary>
    /// True while a trip is in progress; cleared on arrival or by ResetSpring.
    /// </summary>
    private bool SpringMove;
    public bool IsSpringInTheCar;
    /// <summary>
    /// Latch that lets the mouseState == 1 branch run once per change from 0 to 1 instead of every
    /// frame that state holds.
    /// </summary>
    private bool IsFirstFrameDown;

    // Start is called before the first frame update
    void Start()
    {
        //在这里统一赋值
        SpringMoveObj = gameObject;
        SpringPos = GameObject.Find("SpringPos");

        //初始的开始移动为 此物体原始位置（需要在此脚本所属物体赋一次值）
        MoveAwakePos = SpringMoveObj.transform.position;
        MoveStaPos = SpringMoveObj.transform.position;

        //在这里统一赋值
        MoveEndPos = SpringPos.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (Lab3D.mouseState == 0)
        {
            if (!IsFirstFrameDown)
            {
                IsFirstFrameDown = true;
            }
        }

        // Same guard sequence as the mouseState branch below; a failed check stops the rest of
        // Update for this frame, including any movement.
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit))
            {
                //如果射线碰到焊件,就是那个焊件
                if (hit.collider.name == gameObject.name)
                {
                    if (!Instance021.instance._phy_zenvano_021.isBalance)
                    {
                        phy_zenvano_021.TiShiXianPingHengHouJiaXiangPiJin();
                        return;
                    }

                    if (Instance021.instance._phy_zenvano_021.TheCarMove)
                    {
                        phy_zenvano_021.TiShiXiaoCheTingXiaZaiTianJia();
                        return;
                    }

                    if (Instance021.instance._phy_zenvano_021.GuiDao.activeSelf == false)
                    {
                        return;
                    }

                    SpringMove = true;

                    // MoveEndPos equal to spawn means the object is at the target, so this click
                    // starts the return and hides the list entry it showed.
                    if (MoveEndPos == MoveAwakePos)
                    {
                        Instance021.instance.ListSpring[Instance021.instance._phy_zenvano_021.SpringNum - 1].SetActive(false);
                    }
                }
            }
        }

        if (Lab3D.mouseState == 1 && IsFirstFrameDown)
        {
            IsFirstFrameDown = false;

            if (ShowLine.NormalTr != null && ShowLine.NormalTr.name == gameObject.name)
            {
                if (!Instance021.instance._phy_zenvano_021.isBalance)
                {
                    phy_zenvano_021.TiShiXianPingHengHouJiaXiangPiJin();
                    return;
                }

                if (Instance021.instance._phy_zenvano_021.TheCarMove)
                {
                    phy_zenvano_021.TiShiXiaoCheTingXiaZaiTianJia();
                    return;
                }

                if (Instance021.instance._phy_zenvano_021.GuiDao.activeSelf == false)
                {
                    return;
                }

                SpringMove = true;

                if (MoveEndPos == MoveAwakePos)
                {
                    Instance021.instance.ListSpring[Instance021.instance._phy_zenvano_021.SpringNum - 1].SetActive(false);
                }
            }
        }

        if (SpringMove)
        {
            // On the way out the end point tracks SpringPos, so a target that moved after Start,
            // or after the last trip, is still reached.
            if (MoveEndPos != MoveAwakePos)
            {
                MoveEndPos = SpringPos.transform.position;
            }
            else
            {
                // On the way back it restores the visible mesh and the small collider that were
                // changed on arrival at the target.
                SpringMoveObj.transform.GetComponent<MeshRenderer>().enabled = true;
                SpringMoveObj.transform.GetComponent<BoxCollider>().size = new Vector3(0.046f, 0.015f, 0.0008f);
                SpringMoveObj.transform.GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
            }

            // Speed is 1 unit per second; MoveTowards lands exactly on the end point, so the
            // equality check below can succeed.
            SpringMoveObj.transform.position = Vector3.MoveTowards(SpringMoveObj.transform.position, MoveEndPos, 1f * Time.deltaTime);

            if (SpringMoveObj.transform.position == MoveEndPos)
            {
                SpringMove = false;

                // Swapping makes the next trip reverse this one without keeping a separate
                // direction flag.
                Vector3 temp = MoveStaPos;
                MoveStaPos = MoveEndPos;
                MoveEndPos = temp;

                // The end is now spawn, so the object has just reached the target.
                if (MoveEndPos == MoveAwakePos)
                {
                    if (Instance021.instance._phy_zenvano_021.BuZhouTwoX && Instance021.instance._phy_zenvano_021.BuZhouThreeX == false)
                    {
                        phy_zenvano_021.BuZhouSanBianLi();
                        Instance021.instance._phy_zenvano_021.BuZhouThreeX = true;
                    }

                    // The count rises before indexing, so SpringNum - 1 is the new entry: for
                    // example 2 becomes 3 and entry 2 is shown.
                    Instance021.instance._phy_zenvano_021.SpringNum++;
                    SpringPos.transform.position -= new Vector3(0, 0.002f, 0);

                    SpringMoveObj.transform.GetComponent<MeshRenderer>().enabled = false;
                    // The collider grows from 0.015 to 0.065 in height and is centred at -0.03, so
                    // it spans from about -0.0625 to 0.0025 below the hidden object.
                    SpringMoveObj.transform.GetComponent<BoxCollider>().size = new Vector3(0.046f, 0.065f, 0.0008f);
                    SpringMoveObj.transform.GetComponent<BoxCollider>().center = new Vector3(0, -0.03f, 0);

                    Instance021.instance.ListSpring[Instance021.instance._phy_zenvano_021.SpringNum - 1].SetActive(true);
                    Instance021.instance.ListSpring[Instance021.instance._phy_zenvano_021.SpringNum - 1].GetComponent<SpringMoveCtrl>().IsSpringInTheCar = true;
                    StartCoroutine(RefershSpring());

                    IsSpringInTheCar = true;
                }
                else
                {
                    // The same entry is hidden before the count drops, so this undoes the matching
                    // arrival at the target.
                    Instance021.instance.ListSpring[Instance021.instance._phy_zenvano_021.SpringNum - 1].SetActive(false);
                    Instance021.instance.ListSpring[Instance021.instance._phy_zenvano_021.SpringNum - 1].GetComponent<SpringMoveCtrl>().IsSpringInTheCar = false;

                    Instance021.instance._phy_zenvano_021.SpringNum--;
                    SpringPos.transform.position += new Vector3(0, 0.002f, 0);

                    IsSpringInTheCar = false;
                }
            }
        }
    }


    /// <summary>
    /// After a 0.02 s delay, sets the local x of CP001 and CP003 to -62 on the entry just shown,
    /// keeping their y and z, then rebuilds the mesh of its child SplinePathRendererX22. It reads
    /// SpringNum after the delay, so it acts on whichever entry that count points to then.
    /// </summary>
    IEnumerator RefershSpring()
    {
        yield return new WaitForSeconds(0.02f);

        Instance021.instance.ListSpring[Instance021.instance._phy_zenvano_021.SpringNum - 1].GetComponent<SpringMoveCtrl>().CP001.transform.localPosition = new Vector3(-62, Instance021.instance.ListSpring[Instance021.instance._phy_zenvano_021.SpringNum - 1].GetComponent<SpringMoveCtrl>().CP001.transform.localPosition.y, Instance021.instance.ListSpring[Instance021.instance._phy_zenvano_021.SpringNum - 1].GetComponent<SpringMoveCtrl>().CP001.transform.localPosition.z);
        Instance021.instance.ListSpring[Instance021.instance._phy_zenvano_021.SpringNum - 1].GetComponent<SpringMoveCtrl>().CP003.transform.localPosition = new Vector3(-62, Instance021.instance.ListSpring[Instance021.instance._phy_zenvano_021.SpringNum - 1].GetComponent<SpringMoveCtrl>().CP003.transform.localPosition.y, Instance021.instance.ListSpring[Instance021.instance._phy_zenvano_021.SpringNum - 1].GetComponent<SpringMoveCtrl>().CP003.transform.localPosition.z);

        Instance021.instance.ListSpring[Instance021.instance._phy_zenvano_021.SpringNum - 1].transform.Find("SplinePathRendererX22").GetComponent<SplinePathMeshBuilder>().Refresh();
    }

    /// <summary>
    /// Puts this object back at spawn with the small collider and a visible mesh, heading for
    /// SpringPos at its current position. It leaves SpringNum, SpringPos and the list entries as
    /// they are.
    /// </summary>
    public void ResetSpring()
    {
        MoveStaPos = MoveAwakePos;
        MoveEndPos = SpringPos.transform.position;

        transform.position = MoveAwakePos;

        SpringMove = false;
        IsSpringInTheCar = false;
        transform.GetComponent<MeshRenderer>().enabled = true;

        SpringMoveObj.transform.GetComponent<BoxCollider>().size = new Vector3(0.046f, 0.015f, 0.0008f);
        SpringMoveObj.transform.GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
    }
}
