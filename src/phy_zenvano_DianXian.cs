/*
 * Pressing A toggles drawing mode, and entering it spawns a fresh copy of baseLine. The copy's
 * first endpoint is pinned at startPos, and each frame its second endpoint follows the mouse ray's
 * hit on LineLayer. Leaving the mode stops updating the copy but keeps it in the scene.
 */
using UnityEngine;

public partial class phy_zenvano_DianXian : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 startPos;
    public bool isLianXian;
    public GameObject baseLine;
    private GameObject curLine;

    private Ray ray;
    private RaycastHit hit;
    private bool canAddPoint;
    void Start()
    {
        isLianXian = false;
        canAddPoint = false;
    }


    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            isLianXian = !isLianXian;
            if (isLianXian)
            {
                canAddPoint = true;
                curLine = Instantiate(baseLine);
                curLine.gameObject.SetActive(true);
                // Child 0 of child 0 is the fixed start point and child 1 of child 0 is the moving
                // end.
                curLine.transform.GetChild(0).GetChild(0).position = startPos;
            }
        }

        if (isLianXian)
        {
            // While CameraMain_S.IsChange is true, the ray from the previous frame is reused.
            if (!CameraMain_S.IsChange)
            {
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            }
            RaycastHit newHit;
            // If nothing on LineLayer is hit, hit keeps its last value, so the endpoint stays
            // where it was.
            if (Physics.Raycast(ray, out newHit, Mathf.Infinity, 1 << LayerMask.NameToLayer("LineLayer")))
            {
                hit = newHit;
            }
            curLine.transform.GetChild(0).GetChild(1).position = hit.point;
        }
    }
}
