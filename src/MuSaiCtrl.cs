/*
 * Each left click is raycast up to 100 units, and a hit on the object named "buiduan" starts a
 * drag that claims mouse control in Lab3D. While MuSai is on layer 8, phygao090.MuSaiCtrl runs
 * every frame until MuSai passes x = -0.0145; then MuSai is hidden, WaterHole is shown and
 * drawwater runs unless DrawOffWater is set.
 */
using UnityEngine;

public class MuSaiCtrl : MonoBehaviour {
	bool IsMove = false;
	public phy_zenvano_090 phygao090;
	void Start () {
    }
    bool IsFirstFrameUp;
    void Update ()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 100))
            {
                if (hit.collider.name == "buiduan")
                {//选中木屑
                    IsMove = true;
                    DownPosition = Input.mousePosition;
                    Lab3D.isMouseCtrlButton = true;
                }
            }
        }
        if (phygao090.MuSai.layer == 8)
        {
            Vector3 v = phygao090.MuSai.transform.position;
            if (v.x >= -0.0145f)
            {
                phygao090.MuSaiCtrl();
            }
            else
            {
                phygao090.MuSai.SetActive(false);
                phygao090.WaterHole.SetActive(true);
                if (!phygao090.DrawOffWater)
                {
                    phygao090.drawwater();
                }
            }
            if (Lab3D.mouseState == 0)
            {
                phygao090.MuSai.layer = 0;
            }
        }
        // The drag ends only on a mouseState 0 frame that follows a mouseState 1 frame.
        if (Lab3D.mouseState == 0)
        {
            if (IsFirstFrameUp)
            {
                IsFirstFrameUp = false;
                IsMove = false;
            }
        }
        if (Lab3D.mouseState == 1)
        {
            if (!IsFirstFrameUp)
            {
                IsFirstFrameUp = true;
            }
        }
        if (IsMove)
        {
            Move();
        }
    }
    Vector3 DownPosition;
    void Move()
    {
        // For example, if x moves from 300 to 290, v.x is -10 and MuSaiCtrl runs once; rightward
        // moves do nothing.
        Vector3 v = Input.mousePosition - DownPosition;
        if (v.x < 0f)
            phygao090.MuSaiCtrl();
        // Resetting the anchor makes each frame measure only its own movement.
        DownPosition = Input.mousePosition;
    }
}
