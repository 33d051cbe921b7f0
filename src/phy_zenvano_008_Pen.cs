/*
 * Simulates a pen-shaped light source whose beam reflects up to twice off colliders named
 * "jingzi". Beam segment objects are stretched to each bounce, and the gangchi image and cameras
 * move to the height of the chosen mirror hit. Each Update first pins the pen and its aiming
 * handle dir, then raycasts: the direct ray fills hit, the first reflection fills dirFirst and
 * hitFirst, and the second fills dirSecond and hitSecond. A middle block picks which hit drives
 * the image, and a closing block resizes the reflected segments, so these shared hit fields are
 * read in a fixed order within the frame.
 */
using UnityEngine;

public partial class phy_zenvano_008_Pen : MonoBehaviour {
    // Declarations the scripts use and no file held.
    Vector3 dirFirst;
    /// <summary>
    /// Keeps its value across frames, so any read before it is reassigned in the current frame sees
    /// the previous frame's reflection direction.
    /// </summary>
    Vector3 dirSecond;
    /// <summary>
    /// Aiming handle: each frame its x is clamped to within dirOffset of the pen and its z is
    /// pinned to -0.03.
    /// </summary>
    public Transform dir;
    public Transform mirrorLeft;
    public Transform lightFather;
    public Transform lightFirst;
    public Transform lightSecond;
    public Transform gangchiImage;
    public Transform vrgangchiImage;
    public Transform gangchiCamera;
    public Transform vrgangchiCamera;
    /// <summary>
    /// posX, posY, posZ and dirY are not used in this class; the distance fields hold segment
    /// lengths from the latest frame that computed them.
    /// </summary>
    public float posX, posY, posZ, dirY, dirX, distance, distanceFisrt, distanceSecond;
    public float dirOffset;
    /// <summary>
    /// These hits are shared between the reflection block and the closing resize block, so a value
    /// written in one is read by the other in the same frame.
    /// </summary>
    RaycastHit hit, hitFirst, hitSecond;
    Ray ray, rayFirst, raySecond;
    Rigidbody penRigid;
    public Transform gangchi;
    private void Start()
    {
        penRigid = GetComponent<Rigidbody>();
        // Sets the handle's x range and its distance in front of the pen while the mouse is
        // pressed, overriding any Inspector value.
        dirOffset = 0.1f;
    }
    void Update()
    {
        // Clearing both velocities every frame keeps physics from moving or spinning the pen; only
        // the code below changes its pose.
        penRigid.velocity = Vector3.zero;
        penRigid.angularVelocity = Vector3.zero;
        // Example: with the pen at x = 2 and dirOffset = 0.1, a handle at x = 2.5 is clamped to
        // 2.1.
        dirX = Mathf.Clamp(dir.position.x, transform.position.x - dirOffset, transform.position.x + dirOffset);
        dir.position = new Vector3(dirX, dir.position.y, -0.03f);
        // The pen turns to face the handle only after the mouse is released, and only while the
        // handle is on layer 8.
        if (dir.gameObject.layer == 8 && Lab3D.mouseState == MouseState.release)
        {
            transform.LookAt(dir, Vector3.back);
        }
        if (Lab3D.mouseState == MouseState.press)
        {
            // While pressed, the handle is placed dirOffset ahead of the pen along its forward
            // axis and turned to face the pen, so dragging moves the pen with the handle in front.
            dir.position = transform.position + transform.forward * dirOffset;
            dir.transform.LookAt(transform.position);
        }
        // The ray starts 0.11 units ahead of the pen's position along its forward axis.
        ray = new Ray(transform.position + transform.forward * 0.11f, transform.forward);
        Debug.DrawRay(transform.position + transform.forward * 0.11f + Vector3.forward * 0.005f, transform.forward);
        if (Physics.Raycast(ray, out hit, Mathf.Infinity) && phy_zenvano_008.instance.islightOn)
        {
            if (hit.collider.name == "jingzi")
            {
                // Rotating the normal by the rotation that takes the reversed incoming direction
                // onto the normal gives the mirrored direction. Example: with forward (1,-1,0)/√2
                // and normal (0,1,0), the result is (1,1,0)/√2.
                dirFirst = Quaternion.FromToRotation(-transform.forward, hit.normal) * (hit.normal);
                rayFirst = new Ray(hit.point, dirFirst);
                lightFirst.gameObject.SetActive(true);
                lightFirst.transform.position = hit.point;
                lightFirst.transform.LookAt(hit.point + dirFirst);
                Debug.DrawRay(hit.point + Vector3.forward * 0.005f, dirFirst);
                // At this point hitFirst and dirSecond still hold the previous frame's values,
                // because they are reassigned only below.
                Debug.DrawRay(hitFirst.point + Vector3.forward * 0.005f, dirSecond);
                if (Physics.Raycast(rayFirst, out hitFirst, Mathf.Infinity) && hitFirst.collider.name == "jingzi")
                {
                    dirSecond = Quaternion.FromToRotation(-dirFirst, hitFirst.normal) * (hitFirst.normal);
                    raySecond = new Ray(hitFirst.point, dirSecond);
                    lightSecond.gameObject.SetActive(true);
                }
                else
                {
                    lightSecond.gameObject.SetActive(false);
                }
                // raySecond and hitFirst are rebuilt above for this frame. The checks run in
                // order: second bounce, then first bounce, then the direct hit.
                if (Physics.Raycast(raySecond, out hitSecond, Mathf.Infinity) && lightSecond.gameObject.activeSelf)
                {
                    if (hitSecond.collider.name == "jingzi")
                    {
                        gangchiImage.gameObject.SetActive(true);
                        vrgangchiImage.gameObject.SetActive(true);
                        // The main camera is repositioned only while addForceTime is zero;
                        // otherwise only the VR camera and VR image follow the mirror height.
                        if (phy_zenvano_008_Arrow.instance.addForceTime == 0)
                        {
                            // The camera sits 0.017 below the hit height at z = -0.07, the VR
                            // camera sits at the hit height at z = -0.05, and the VR image sits
                            // 0.05 to the right of gangchi.
                            gangchiCamera.position = new Vector3(gangchi.position.x, hitSecond.point.y - 0.017f, -0.07f);
                            vrgangchiCamera.position = new Vector3(gangchi.position.x, hitSecond.point.y, -0.05f);
                            vrgangchiImage.position = new Vector3(gangchi.position.x + 0.05f, hitSecond.point.y, gangchi.position.z);
                        }
                        else
                        {
                            vrgangchiCamera.position = new Vector3(gangchi.position.x, hitSecond.point.y, -0.05f);
                            vrgangchiImage.position = new Vector3(gangchi.position.x + 0.05f, hitSecond.point.y, gangchi.position.z);
                        }
                    }
                }
                else if (Physics.Raycast(rayFirst, out hitFirst, Mathf.Infinity) && lightFirst.gameObject.activeSelf)
                {
                    if (hitFirst.collider.name == "jingzi")
                    {
                        gangchiImage.gameObject.SetActive(true);
                        vrgangchiImage.gameObject.SetActive(true);
                        if (phy_zenvano_008_Arrow.instance.addForceTime == 0)
                        {
                            gangchiCamera.position = new Vector3(gangchi.position.x, hitFirst.point.y - 0.017f, -0.07f);
                            vrgangchiCamera.position = new Vector3(gangchi.position.x, hitFirst.point.y, -0.05f);
                            vrgangchiImage.position = new Vector3(gangchi.position.x + 0.05f, hitFirst.point.y, gangchi.position.z);
                        }
                        else
                        {
                            vrgangchiCamera.position = new Vector3(gangchi.position.x, hitFirst.point.y, -0.05f);
                            vrgangchiImage.position = new Vector3(gangchi.position.x + 0.05f, hitFirst.point.y, gangchi.position.z);
                        }
                    }
                    else if (Physics.Raycast(ray, out hit, Mathf.Infinity))
                    {
                        if (hit.collider.name == "jingzi")
                        {
                            gangchiImage.gameObject.SetActive(true);
                            vrgangchiImage.gameObject.SetActive(true);
                            if (phy_zenvano_008_Arrow.instance.addForceTime == 0)
                            {
                                gangchiCamera.position = new Vector3(gangchi.position.x, hit.point.y - 0.017f, -0.07f);
                                vrgangchiCamera.position = new Vector3(gangchi.position.x, hit.point.y, -0.05f);
                                vrgangchiImage.position = new Vector3(gangchi.position.x + 0.05f, hit.point.y, gangchi.position.z);
                            }
                            else
                            {
                                vrgangchiCamera.position = new Vector3(gangchi.position.x, hit.point.y, -0.05f);
                                vrgangchiImage.position = new Vector3(gangchi.position.x + 0.05f, hit.point.y, gangchi.position.z);
                            }
                        }
                        else
                        {
                            gangchiImage.gameObject.SetActive(false);
                            vrgangchiImage.gameObject.SetActive(false);
                        }
                    }
                }
                else if (Physics.Raycast(ray, out hit, Mathf.Infinity))
                {
                    if (hit.collider.name == "jingzi")
                    {
                        gangchiImage.gameObject.SetActive(true);
                        vrgangchiImage.gameObject.SetActive(true);
                        if (phy_zenvano_008_Arrow.instance.addForceTime == 0)
                        {
                            gangchiCamera.position = new Vector3(gangchi.position.x, hit.point.y - 0.017f, -0.07f);
                            vrgangchiCamera.position = new Vector3(gangchi.position.x, hit.point.y, -0.05f);
                            vrgangchiImage.position = new Vector3(gangchi.position.x + 0.05f, hit.point.y, gangchi.position.z);
                        }
                        else
                        {
                            vrgangchiCamera.position = new Vector3(gangchi.position.x, hit.point.y, -0.05f);
                            vrgangchiImage.position = new Vector3(gangchi.position.x + 0.05f, hit.point.y, gangchi.position.z);
                        }
                    }
                    else
                    {
                        gangchiImage.gameObject.SetActive(false);
                        vrgangchiImage.gameObject.SetActive(false);
                    }
                }
                else
                {
                    gangchiImage.gameObject.SetActive(false);
                    vrgangchiImage.gameObject.SetActive(false);
                }
                // When the direct beam lands on "jingzi", the segment lengths and dirSecond are
                // updated below.
            }
            else
            {
                lightFirst.gameObject.SetActive(false);
                lightSecond.gameObject.SetActive(false);
                // When the direct beam hits a non-mirror collider, only the parent is scaled.
                // Example: a distance of 0.6 gives a y scale of 2.
                distance = (hit.point - transform.position).magnitude;
                lightFather.localScale = new Vector3(lightFather.localScale.x, distance / 0.3f, lightFather.localScale.z);
            }
        }
        else
        {
            lightFirst.gameObject.SetActive(false);
            lightSecond.gameObject.SetActive(false);
            // When the light is off or nothing is hit, the parent's y scale is set to a fixed 10.
            lightFather.localScale = new Vector3(lightFather.localScale.x, 10, lightFather.localScale.z);
        }
        // This block runs only on frames where the direct beam landed on "jingzi" this frame.
        if (phy_zenvano_008.instance.islightOn && lightFirst.gameObject.activeSelf)
        {
            // Both rays are restarted 0.005 along world forward from their hit points.
            raySecond = new Ray(hitFirst.point + Vector3.forward * 0.005f, dirSecond);
            rayFirst = new Ray(hit.point + Vector3.forward * 0.005f, dirFirst);
            // Recasts the first reflection so that hitFirst is current before the segment lengths
            // are measured from it.
            if (Physics.Raycast(rayFirst, out hitFirst, Mathf.Infinity))
            {
                if (hitFirst.collider.name == "jingzi")
                {
                    dirSecond = Quaternion.FromToRotation(-dirFirst, hitFirst.normal) * (hitFirst.normal);
                    raySecond = new Ray(hitFirst.point, dirSecond);
                    lightSecond.gameObject.SetActive(true);
                    lightSecond.position = hitFirst.point;
                    // The second segment is placed at the first bounce and aimed along dirSecond,
                    // then stretched on z to the length of that bounce.
                    lightSecond.transform.LookAt(hitFirst.point + dirSecond);
                    if (Physics.Raycast(raySecond, out hitSecond, Mathf.Infinity))
                    {
                        distanceSecond = (hitSecond.point - hitFirst.point).magnitude;
                        lightSecond.localScale = new Vector3(lightSecond.localScale.x, lightSecond.localScale.y, distanceSecond);
                    }
                    else
                    {
                        // If the second reflection hits nothing, the segment uses a fixed length
                        // of 3.
                        lightSecond.localScale = new Vector3(lightSecond.localScale.x, lightSecond.localScale.y, 3);
                    }
                }
                else
                {
                    lightSecond.gameObject.SetActive(false);
                }
                // The first segment runs from the direct hit to the first bounce, and its z scale
                // is set to that length.
                distanceFisrt = (hitFirst.point - hit.point).magnitude;
                lightFirst.localScale = new Vector3(lightFirst.localScale.x, lightFirst.localScale.y, distanceFisrt);
            }
            else
            {
                // If the first reflection hits nothing, the first segment gets a fixed length of 3
                // and the second segment is turned off.
                lightFirst.localScale = new Vector3(lightFirst.localScale.x, lightFirst.localScale.y, 3);
                lightSecond.gameObject.SetActive(false);
            }
        }
    }
}
