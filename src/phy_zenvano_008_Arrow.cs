/*
 * Drives a press indicator centred between two mirrors. While it is on layer 8 and mouseState is
 * 1, it sinks, shortens and goes from yellow to red over three seconds. At the same time it tilts
 * the mirrors in opposite directions, more the closer they are. When mouseState is 0 it eases
 * back, squares the mirrors and drops to layer 0. Its TCControler bounds follow its position every
 * frame.
 */
using UnityEngine;

public class phy_zenvano_008_Arrow : MonoBehaviour
{
    public static phy_zenvano_008_Arrow instance;
    public float addForceTime;
    public float speed;

    private float maxAddTime, maxAngel, offset,minoffset,maxoffset;

    public Transform mirrorLeft;
    public Transform mirrorRight;

    public Material material;

    public Quaternion resetRotation;

    public TCControler tc;
    private void Start()
    {
        maxAddTime = 3f;
        maxAngel = 0.5f;
        offset = mirrorRight.position.x - mirrorLeft.position.x;
        minoffset = 0.4f;
        maxoffset = 1f;
        speed = 20;
        instance = this;

        resetRotation = transform.rotation;
        tc = GetComponent<TCControler>();
    }

    private void Update()
    {
        // Detaching and restoring the start rotation every frame keeps the arrow upright wherever
        // it was attached.
        transform.parent = null;
        transform.rotation = resetRotation;
        offset = mirrorRight.position.x - mirrorLeft.position.x;

        if (gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // The limit is checked before adding, so addForceTime can end up to one frame's
            // deltaTime above 3.
            if (addForceTime <= maxAddTime)
            {
                addForceTime += Time.deltaTime;
            }

            transform.position = new Vector3((mirrorLeft.position.x + mirrorRight.position.x) / 2, 0.125f - 0.07f * (addForceTime / maxAddTime), 0.02f);
            transform.localScale = new Vector3(1, 1, 2 - 1 * (addForceTime / maxAddTime));
            material.color = new Color(1, 1 - 1 * (addForceTime / maxAddTime), 0);

            if (offset <= 1)
            {
                // The tilt is 0.5 × (1 − (offset − 0.4) / 0.6) × t, with t = addForceTime / 3. For
                // example, offset 0.7 and t = 1 give 0.5 × 0.5 = 0.25 degrees, offset 1 gives
                // none, and offsets below 0.4 tilt more than 0.5.
                mirrorLeft.rotation = Quaternion.Euler(maxAngel * (1 - (offset - minoffset) / (maxoffset - minoffset)) * (addForceTime / maxAddTime), 90, 0);
                mirrorRight.rotation = Quaternion.Euler(-maxAngel * (1 - (offset - minoffset) / (maxoffset - minoffset)) * (addForceTime / maxAddTime), 90, 0);
            }

            tc.min = transform.position;
            tc.max = transform.position;
            tc.Refresh();
        }
        else if (Lab3D.mouseState == 0)
        {
            addForceTime = 0;

            // The lerp factor is 20 × deltaTime, about 0.33 per frame at 60 frames per second, so
            // the pose is almost restored within a few frames.
            transform.position = new Vector3((mirrorLeft.position.x + mirrorRight.position.x) / 2, Mathf.Lerp(transform.position.y, 0.125f, speed * Time.deltaTime), 0.02f);
            transform.localScale = new Vector3(1, 1, Mathf.Lerp(transform.localScale.z, 2, speed * Time.deltaTime));
            material.color = new Color(1, Mathf.Lerp(material.color.g, 1, speed * Time.deltaTime), 0);

            // The mirrors are squared only when neither has isSelectLookMove set.
            if (!mirrorLeft.GetComponent<phy_zenvano_008_Mirror>().isSelectLookMove && !mirrorRight.GetComponent<phy_zenvano_008_Mirror>().isSelectLookMove)
            {
                mirrorLeft.rotation = Quaternion.Euler(0, 90, 0);
                mirrorRight.rotation = Quaternion.Euler(0, 90, 0);
            }
            // After this, the press branch runs again only once the layer is set back to 8.
            gameObject.layer = 0;

            tc.min = transform.position;
            tc.max = transform.position;
            tc.Refresh();
        }
    }
}
