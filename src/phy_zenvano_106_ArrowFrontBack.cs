/*
 * Animates a front/back arrow pair while it is held. Each frame the arrow unparents itself and
 * fixes its rotation by name. While it is on layer 8 with Lab3D.mouseState at 1, it drives the red
 * bar, the two parts and the material color by the ratio addForceTime / maxAddTime. At mouseState
 * 0 all of these ease back and the timer resets.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_106_ArrowFrontBack : MonoBehaviour
{
    private const string FlippedArrowName = "<flipped-arrow-name>";
    private const string UprightArrowName = "<upright-arrow-name>";

    public Transform front;
    public Transform back;
    public Transform red;
    public Material material;
    public float addForceTime;
    public float maxAddTime;
    public float redScaleY;
    public float speed;
    public float redRadius;
    public TCControler tc;

    void Start()
    {
        // These overwrite any Inspector values.
        addForceTime = 0;
        maxAddTime = 3;
        speed = 3f;
        redRadius = 0.003f;
        tc = base.GetComponent<TCControler>();
    }

    void Update()
    {
        base.transform.parent = null;
        if (base.transform.name == FlippedArrowName)
            base.transform.rotation = Quaternion.Euler(-180, 0, 0);
        else if (base.transform.name == UprightArrowName)
            base.transform.rotation = Quaternion.Euler(0, 0, 0);

        if (base.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // This captures the bar height at the start of each hold, and the reset to 0 on
            // release makes the next hold capture it again.
            if (addForceTime == 0)
                redScaleY = red.localScale.y;
            // The check comes before the add, so the ratio can pass 1 by one frame's delta.
            if (addForceTime <= maxAddTime)
                addForceTime += Time.deltaTime;
            // With redScaleY 0.05 and ratio 0.5, the height is 0.05 + 0.03 * 0.5 = 0.065. The
            // color goes from yellow (1,1,0) to red (1,0,0).
            red.localScale = new Vector3(redRadius, redScaleY + (0.08f - redScaleY) * (addForceTime / maxAddTime), redRadius);
            // At full charge each part moves 0.05 toward the center, from z -0.2 to -0.15 and from
            // 0.2 to 0.15, while its z scale halves.
            front.position = new Vector3(0, 0.1f, -0.2f + 0.05f * (addForceTime / maxAddTime));
            back.position = new Vector3(0, 0.1f, 0.2f - 0.05f * (addForceTime / maxAddTime));
            front.localScale = new Vector3(2, 2, 2 - 1 * (addForceTime / maxAddTime));
            back.localScale = new Vector3(2, 2, 2 - 1 * (addForceTime / maxAddTime));
            material.color = new Color(1, 1 - 1 * (addForceTime / maxAddTime), 0);
            tc.min = base.transform.position;
            tc.max = base.transform.position;
            tc.Refresh();
        }
        else if (Lab3D.mouseState == 0)
        {
            // This runs only for mouseState 0. Other states, or state 1 off layer 8, leave every
            // value as it is. Each frame closes speed * deltaTime of the gap, so 3 * 0.02 gives
            // 6%.
            front.position = new Vector3(0, 0.1f, Mathf.Lerp(front.position.z, -0.2f, speed * Time.deltaTime));
            back.position = new Vector3(0, 0.1f, Mathf.Lerp(back.position.z, 0.2f, speed * Time.deltaTime));
            front.localScale = new Vector3(2, 2, Mathf.Lerp(front.localScale.z, 2, speed * Time.deltaTime));
            back.localScale = new Vector3(2, 2, Mathf.Lerp(back.localScale.z, 2, speed * Time.deltaTime));
            material.color = new Color(1, Mathf.Lerp(material.color.g, 1, speed * Time.deltaTime), 0);
            addForceTime = 0;
            red.localScale = new Vector3(redRadius, Mathf.Lerp(red.localScale.y, 0.05f, speed * Time.deltaTime), redRadius);
        }
    }
}
