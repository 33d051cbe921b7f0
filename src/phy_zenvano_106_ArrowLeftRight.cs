/*
 * Animates a left/right arrow pair while it is held. Each frame the arrow unparents itself and
 * fixes its rotation by name to -90 or 90 degrees about Y. While it is on layer 8 with
 * Lab3D.mouseState at 1, the ratio addForceTime / maxAddTime shrinks the red bar, pulls both parts
 * toward the center, flattens them and shifts the color from yellow to red. At mouseState 0 all of
 * this eases back and the timer resets.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_106_ArrowLeftRight : MonoBehaviour
{
    private const string NegativeTurnArrowName = "<negative-turn-arrow-name>";
    private const string PositiveTurnArrowName = "<positive-turn-arrow-name>";

    public Transform left;
    public Transform right;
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
        if (base.transform.name == NegativeTurnArrowName)
            base.transform.rotation = Quaternion.Euler(0, -90, 0);
        else if (base.transform.name == PositiveTurnArrowName)
            base.transform.rotation = Quaternion.Euler(0, 90, 0);

        if (base.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // This captures the starting bar height once per hold, because addForceTime returns to
            // 0 only on release.
            if (addForceTime == 0)
                redScaleY = red.localScale.y;
            // The test comes before the add, so the ratio can slightly exceed 1 on the last frame.
            if (addForceTime <= maxAddTime)
                addForceTime += Time.deltaTime;
            // Here the bar shrinks: with redScaleY 0.05 and ratio 0.5, the height is 0.05 - 0.03 *
            // 0.5 = 0.035, and it reaches 0.02 at ratio 1.
            red.localScale = new Vector3(redRadius, redScaleY - (redScaleY - 0.02f) * (addForceTime / maxAddTime), redRadius);
            // At full charge left moves from x -0.25 to -0.2 and right from 0.25 to 0.2.
            left.position = new Vector3(-0.25f + 0.05f * (addForceTime / maxAddTime), 0.1f, 0);
            right.position = new Vector3(0.25f - 0.05f * (addForceTime / maxAddTime), 0.1f, 0);
            left.localScale = new Vector3(2, 2, 2 - 1 * (addForceTime / maxAddTime));
            right.localScale = new Vector3(2, 2, 2 - 1 * (addForceTime / maxAddTime));
            material.color = new Color(1, 1 - 1 * (addForceTime / maxAddTime), 0);
            tc.min = base.transform.position;
            tc.max = base.transform.position;
            tc.Refresh();
        }
        else if (Lab3D.mouseState == 0)
        {
            // This runs only for mouseState 0, and each frame closes speed * deltaTime of the gap,
            // so 6% at speed 3 and 0.02 s.
            left.position = new Vector3(Mathf.Lerp(left.position.x, -0.25f, speed * Time.deltaTime), 0.1f, 0);
            right.position = new Vector3(Mathf.Lerp(right.position.x, 0.25f, speed * Time.deltaTime), 0.1f, 0);
            left.localScale = new Vector3(2, 2, Mathf.Lerp(left.localScale.z, 2, speed * Time.deltaTime));
            right.localScale = new Vector3(2, 2, Mathf.Lerp(right.localScale.z, 2, speed * Time.deltaTime));
            material.color = new Color(1, Mathf.Lerp(material.color.g, 1, speed * Time.deltaTime), 0);
            addForceTime = 0;
            // The bar eases at a fixed 0.5 per second rather than speed, so it returns more slowly
            // than the parts.
            red.localScale = new Vector3(redRadius, Mathf.Lerp(red.localScale.y, 0.05f, 0.5f * Time.deltaTime), redRadius);
        }
    }
}
