/*
 * Moves a piece from its start position along two legs, first to MoveMidTrans and then to a slot
 * position, and keeps a shared list on Instance021.instance in step with a slot counter and a mass
 * value. ResetData either puts an unparented piece into the next slot or hangs the later pieces
 * under it. On release, Update either settles every listed piece or sends this piece and all later
 * ones back to their start positions.
 */
using UnityEngine;

public partial class CiTieMove : MonoBehaviour
{
    public Vector3 MoveAwakePos, MoveEndTrans; // its start and the end it moves to
    public bool IsMove;
    public int Index;
    public Transform MoveMidTrans;
    /// <summary>
    /// Set once the middle point is reached, so later frames head for MoveEndTrans; cleared on
    /// arrival so the next move starts with the middle leg again.
    /// </summary>
    bool IsMoveEnd;
    TCControler ThisCiTieTC;

    // Use this for initialization
    void Start()
    {
        // Recorded before the object is hidden, so ResetCiTie and the removal branch below can
        // send it back here.
        MoveAwakePos = transform.position;
        gameObject.SetActive(false);
        ThisCiTieTC = GetComponent<TCControler>();
    }

    // Update is called once per frame
    void Update()
    {
        // The release handling below sets the layer back to Default, so this flag is not raised
        // again at once.
        if (gameObject.layer == LayerMask.NameToLayer("Box") && !Instance021.instance.IsDragCiTie)
        {
            Instance021.instance.IsDragCiTie = true;
        }
        if (IsMove)
        {
            if (!IsMoveEnd)
            {
                transform.position = Vector3.MoveTowards(transform.position,MoveMidTrans.position,0.5f*Time.deltaTime);
                // MoveTowards returns the target exactly once it is within one step, so the exact
                // comparison ends the leg.
                if (transform.position == MoveMidTrans.position)
                {
                    IsMoveEnd = true;
                }
            }
            else
            {
                transform.position = Vector3.MoveTowards(transform.position,MoveEndTrans,0.5f*Time.deltaTime);
                if (transform.position == MoveEndTrans)
                {
                    IsMoveEnd = false;
                    IsMove = false;
                    transform.parent = Instance021.instance.CiTieParent.transform;
                    ThisCiTieTC.localPosition = transform.localPosition;
                    // Subtracting (-0.2,0,0) adds 0.2 to x, so a rest at (1,0,0) gives min
                    // (1,-0.2,0) and max (1.2,0,0).
                    ThisCiTieTC.min = new Vector3(transform.localPosition.x, transform.localPosition.y - 0.2f, transform.localPosition.z);
                    ThisCiTieTC.max = transform.localPosition - new Vector3(-0.2f, 0, 0);
                    ThisCiTieTC.Refresh();
                    gameObject.tag = "CiTie";
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }
        }
        if (Instance021.instance.IsDragCiTie && (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame))
        {
            Vector3 pos = transform.localPosition;
            // Between 1.45 and 1.5 in x, every listed piece goes back under CiTieParent with its
            // TCControler position set to its own slot.
            if (pos.x <= 1.5f && pos.x >= 1.45f)
            {
                for (int i = 0; i < Instance021.instance.ListCiTieInGouMa.Count; i++)
                {
                    Instance021.instance.ListCiTieInGouMa[i].transform.SetParent(Instance021.instance.CiTieParent.transform);
                    Instance021.instance.ListCiTieInGouMa[i].transform.GetComponent<TCControler>().localPosition = Instance021.instance.ListCiTieInGouMa[i].GetComponent<CiTieMove>().MoveEndTrans;
                    Instance021.instance.ListCiTieInGouMa[i].transform.tag = "CiTie";
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }
            // Read again because reparenting above keeps world positions, so this local position
            // can change.
            pos = transform.localPosition;
            // Past 1.5 in x or at or below -0.05 in y, this piece and every piece with an equal or
            // higher Index leave the list, each undoing one ResetData step.
            if (pos.x > 1.5f || pos.y <= -0.05f)
            {
                for (int i = 0; i < Instance021.instance.ListCiTieInGouMa.Count; i++)
                {
                    if (Instance021.instance.ListCiTieInGouMa[i].GetComponent<CiTieMove>().Index >= Index)
                    {
                        Instance021.instance.ListCiTieInGouMa[i].transform.SetParent(null);
                        Instance021.instance.ListCiTieInGouMa[i].transform.position = Instance021.instance.ListCiTieInGouMa[i].GetComponent<CiTieMove>().MoveAwakePos;
                        if (CameraMain_S.IsChange)
                        {
                            Instance021.instance.ListCiTieInGouMa[i].transform.tag = "CiTie";
                        }
                        else
                        {
                            Instance021.instance.ListCiTieInGouMa[i].transform.tag = "NOT";
                        }
                        Lab3D.UpdatePlayerAndPlayerControl();
                        Instance021.instance.SpringIndex--;
                        Instance021.instance._phy_zenvano_021.GoMaMass = Instance021.instance._phy_zenvano_021.GoMaMass-0.002f;
                        Instance021.instance.ListCiTieInGouMa.RemoveAt(i);
                        // Step back so the entry that RemoveAt shifts into slot i is not skipped.
                        i--;
                    }
                }
            }
            Instance021.instance.IsDragCiTie = false;
            gameObject.layer = LayerMask.NameToLayer("Default");
        }
    }

    /// <summary>
    /// SpringIndex must be a valid index of ListCiTieEndPos here; with SpringIndex 2 the piece
    /// heads for slot 2, takes Index 2 and leaves the counter at 3.
    /// </summary>
    public void ResetData()
    {
        if (transform.parent == null)
        {
            MoveEndTrans = Instance021.instance.ListCiTieEndPos[Instance021.instance.SpringIndex].position;
            IsMove = true;
            Index = Instance021.instance.SpringIndex;
            Instance021.instance.SpringIndex++;
            Instance021.instance.ListCiTieInGouMa.Add(gameObject);
            Instance021.instance._phy_zenvano_021.GoMaMass = Instance021.instance._phy_zenvano_021.GoMaMass+0.002f;
        }
        else
        {
            for (int i = 0; i < Instance021.instance.ListCiTieInGouMa.Count; i++)
            {
                // Only parented pieces added after this one are hung under it, so moving it
                // carries them along.
                if (Instance021.instance.ListCiTieInGouMa[i].transform.parent != null && Instance021.instance.ListCiTieInGouMa[i].GetComponent<CiTieMove>().Index > Index)
                {
                    Instance021.instance.ListCiTieInGouMa[i].transform.parent = transform;
                    if (CameraMain_S.IsChange)
                    {
                        Instance021.instance.ListCiTieInGouMa[i].transform.tag = "CiTie";
                    }
                    else
                    {
                        Instance021.instance.ListCiTieInGouMa[i].transform.tag = "NOT";
                    }
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }
        }
    }
    public void ResetCiTie()
    {
        // Only the position is restored; the list, Index and SpringIndex stay as they are.
        transform.position = MoveAwakePos;
    }
}
