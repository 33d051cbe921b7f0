/*
 * Marks a spot on a board and can hang the board from it on a hinge. When a trigger named
 * Kong_phy_zenvano_007_board00 enters while the manager's isDaKong flag is set, an undisplayed
 * spot shows its mesh and raises the board's kongNum, up to 10. When board01 touches a shown,
 * highlighted spot while the board is not hung, GuaQi attaches the board to this object's hinge
 * joint. The spot named "Kong (1)" squares the board up and runs the motor. Any other spot waits
 * for the board to settle in Update, then shows its first child and raises the shared lineNum.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_zenvano_007_Kong : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 offset;
    public HingeJoint hingeJoint;
    public Transform boardTra;
    Rigidbody rigid;

    /// <summary>
    /// Static flags are shared by every spot, and each instance's Start clears them again.
    /// </summary>
    public static bool isAlreadyDaKong = false;
    public static bool isAlreadyGaoliang = false;

    public bool isSelected;
    public bool isLineNumAdd;
    public bool isZenvanoLiang;

    public MeshRenderer mesh;

    /// <summary>
    /// Frames, counted only while isSelected, in which the hung board turned slowly enough to count
    /// as still.
    /// </summary>
    public int showLineCount;

    /// <summary>
    /// Number of spots that have shown their first child, summed over all instances.
    /// </summary>
    public static int lineNum = 0;

    void Start()
    {
        rigid = GetComponent<Rigidbody>();

        // Taken from the inspector-assigned boardTra, before the switch below replaces it.
        offset = boardTra.position - transform.position;

        mesh = GetComponent<MeshRenderer>();

        isAlreadyGaoliang = false;

        isAlreadyDaKong = false;

        lineNum = 0;

        // A boardNum outside 1 to 5 keeps the inspector-assigned boardTra.
        switch (phy_zenvano_007.instance.boardNum)
        {
            case 1:
                boardTra = phy_zenvano_007.instance.board01;
                break;
            case 2:
                boardTra = phy_zenvano_007.instance.board02;
                break;
            case 3:
                boardTra = phy_zenvano_007.instance.board03;
                break;
            case 4:
                boardTra = phy_zenvano_007.instance.board04;
                break;
            case 5:
                boardTra = phy_zenvano_007.instance.board05;
                break;
        }
    }

    void Update()
    {
        if (isSelected)
        {
            // While the joint still holds the board, count still frames; once it lets go, stop and
            // reset the count.
            if (hingeJoint.connectedBody == phy_zenvano_007_Board.instance.rigid)
            {
                Vector3 angularVelocity = phy_zenvano_007_Board.instance.rigid.angularVelocity;

                if (angularVelocity.magnitude <= 0.01f)
                {
                    // Faster frames do not reset the count, so the 60 frames need not be in a row;
                    // at 60 fps, 60 still frames is about one second.
                    showLineCount++;

                    // isLineNumAdd makes the child activation and lineNum increment happen once
                    // per spot.
                    if (showLineCount >= 60 && !isLineNumAdd)
                    {
                        transform.GetChild(0).gameObject.SetActive(true);

                        lineNum++;

                        isSelected = false;

                        isLineNumAdd = true;
                    }
                }
            }
            else
            {
                isSelected = false;

                showLineCount = 0;
            }
        }

        // Clears the highlight when lineTra leaves the 0.1 to 0.16 distance band: 0.2 or 0.05
        // clears it, 0.12 keeps it.
        if (isZenvanoLiang && isAlreadyGaoliang)
        {
            Vector3 v3 = phy_zenvano_007_Board.instance.lineTra.position - transform.position;

            if (v3.magnitude > 0.16f || v3.magnitude < 0.1)
            {
                if (gameObject.name == "Kong (1)")
                {
                    GetComponent<MeshRenderer>().material = phy_zenvano_007.instance.redKong;
                }
                else
                {
                    GetComponent<MeshRenderer>().material = phy_zenvano_007.instance.blackKong;
                }

                // On this object, so it clears this spot's own flag.
                GetComponent<phy_zenvano_007_Kong>().isZenvanoLiang = false;

                isAlreadyGaoliang = false;
            }
        }
    }

    /// <summary>
    /// Turns gravity on for boardTra, sets the board's layer to 0 and marks it hung so later
    /// trigger callbacks return early, then connects the joint to the board's rigidbody with its
    /// anchor at this object's local position.
    /// </summary>
    public void GuaQi()
    {
        boardTra.GetComponent<Rigidbody>().useGravity = true;

        phy_zenvano_007_Board.instance.gameObject.layer = 0;

        phy_zenvano_007_Board.instance.isHang = true;

        phy_zenvano_007_Board.instance.hangKongTra = transform;

        hingeJoint.connectedBody = phy_zenvano_007_Board.instance.rigid;

        hingeJoint.connectedAnchor = transform.localPosition;
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.name == "Kong_phy_zenvano_007_board00" && phy_zenvano_007.instance.isDaKong)
        {
            // At 10 or more, adding stops: show the limit prompt, clear isDaKong and set the label
            // on both buttons.
            if (phy_zenvano_007_Board.instance.kongNum >= 10)
            {
                phy_zenvano_007.TiShiKongMax();

                phy_zenvano_007.instance.isDaKong = false;

                phy_zenvano_007.instance.daKongButton.transform.GetChild(0).GetComponent<Text>().text = "忽略";

                phy_zenvano_007.instance.vrdaKongButton.transform.GetChild(0).GetComponent<Text>().text = "忽略";
            }
            else if (!isAlreadyDaKong && !mesh.enabled)
            {
                phy_zenvano_007_Board.instance.kongNum++;

                mesh.enabled = true;

                isAlreadyDaKong = true;

                StartCoroutine(SetIsAlreadyDaKongFalse());

                // Reaching exactly 10 shuts adding off here, so the next entry need not hit the
                // branch above.
                if (phy_zenvano_007_Board.instance.kongNum == 10)
                {
                    phy_zenvano_007.TiShiKongMax();

                    phy_zenvano_007.instance.isDaKong = false;

                    phy_zenvano_007.instance.daKongButton.transform.GetChild(0).GetComponent<Text>().text = "忽略";

                    phy_zenvano_007.instance.vrdaKongButton.transform.GetChild(0).GetComponent<Text>().text = "忽略";
                }
            }

            // Runs after either branch, even when nothing was added.
            phy_zenvano_007_Board.instance.empty.transform.position = Vector3.zero;
        }

        // Each guard below must pass before the board is hung. The same chain runs in
        // OnTriggerStay.
        if (other.name == "phy_zenvano_007_board01")
        {
            if (!mesh.enabled)
            {
                return;
            }

            if (phy_zenvano_007.instance.isDaKong)
            {
                return;
            }

            if (phy_zenvano_007_Board.instance.isHang)
            {
                return;
            }

            if (!isZenvanoLiang)
            {
                return;
            }

            if (Lab3D.mouseState != 0)
            {
                return;
            }

            if (gameObject.name == "Kong (1)")
            {
                GuaQi();

                // Clears the board's rotation before the joint turns about y, and each named board
                // gets its own fixed z position.
                boardTra.rotation = Quaternion.identity;

                hingeJoint.axis = new Vector3(0, 1, 0);

                if (boardTra.name == "board02")
                {
                    boardTra.position = new Vector3(boardTra.position.x, boardTra.position.y, -0.08191992f);
                }

                else if (boardTra.name == "board03")
                {
                    boardTra.position = new Vector3(boardTra.position.x, boardTra.position.y, -0.07939993f);
                }

                else if (boardTra.name == "Caliper")
                {
                    boardTra.position = new Vector3(boardTra.position.x, boardTra.position.y, -0.08079893f);
                }

                else if (boardTra.name == "board04")
                {
                    boardTra.position = new Vector3(boardTra.position.x, boardTra.position.y, -0.07138022f);
                }

                else if (boardTra.name == "board05")
                {
                    boardTra.position = new Vector3(boardTra.position.x, boardTra.position.y, -0.06830145f);
                }

                // The motor runs only for this spot, and isSelected stays false, so Update does no
                // still-frame counting here.
                hingeJoint.useMotor = true;

                isZenvanoLiang = false;

                isAlreadyGaoliang = false;

                mesh.material = phy_zenvano_007.instance.redKong;
            }
            else
            {
                GuaQi();

                // Other spots turn about negative z and set isSelected, so Update starts counting
                // still frames.
                phy_zenvano_007.ShowHuangDongTiShi();

                hingeJoint.axis = new Vector3(0, 0, -1);

                isSelected = true;

                isZenvanoLiang = false;

                isAlreadyGaoliang = false;

                mesh.material = phy_zenvano_007.instance.blackKong;
            }
        }
    }

    /// <summary>
    /// Repeats the entry logic each frame of overlap, so the board still hangs if the conditions
    /// turn true after board01 is already inside. Once isHang is set, the guard returns at once.
    /// </summary>
    public void OnTriggerStay(Collider other)
    {
        if (other.name != "phy_zenvano_007_board01")
        {
            return;
        }

        if (!mesh.enabled)
        {
            return;
        }

        if (phy_zenvano_007.instance.isDaKong)
        {
            return;
        }

        if (phy_zenvano_007_Board.instance.isHang)
        {
            return;
        }

        if (!isZenvanoLiang)
        {
            return;
        }

        if (Lab3D.mouseState != 0)
        {
            return;
        }

        if (gameObject.name == "Kong (1)")
        {
            GuaQi();

            boardTra.rotation = Quaternion.identity;

            hingeJoint.axis = new Vector3(0, 1, 0);

            if (boardTra.name == "board02")
            {
                boardTra.position = new Vector3(boardTra.position.x, boardTra.position.y, -0.08191992f);
            }

            else if (boardTra.name == "board03")
            {
                boardTra.position = new Vector3(boardTra.position.x, boardTra.position.y, -0.07939993f);
            }

            else if (boardTra.name == "Caliper")
            {
                boardTra.position = new Vector3(boardTra.position.x, boardTra.position.y, -0.08079893f);
            }

            else if (boardTra.name == "board04")
            {
                boardTra.position = new Vector3(boardTra.position.x, boardTra.position.y, -0.07138022f);
            }

            else if (boardTra.name == "board05")
            {
                boardTra.position = new Vector3(boardTra.position.x, boardTra.position.y, -0.06830145f);
            }

            hingeJoint.useMotor = true;

            isZenvanoLiang = false;

            isAlreadyGaoliang = false;

            mesh.material = phy_zenvano_007.instance.redKong;
        }
        else
        {
            GuaQi();

            phy_zenvano_007.ShowHuangDongTiShi();

            hingeJoint.axis = new Vector3(0, 0, -1);

            isSelected = true;

            isZenvanoLiang = false;

            isAlreadyGaoliang = false;

            mesh.material = phy_zenvano_007.instance.blackKong;
        }
    }

    public void OnTriggerExit(Collider other)
    {
        
    }

    /// <summary>
    /// Frees the shared isAlreadyDaKong guard 0.1 s after a spot is added.
    /// </summary>
    IEnumerator SetIsAlreadyDaKongFalse()
    {
        yield return new WaitForSeconds(0.1f);

        isAlreadyDaKong = false;

    }

}
