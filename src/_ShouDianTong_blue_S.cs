/*
 * Registers a light emitter in the shared lab object list and keeps its position, rotation and
 * colour record in step with its transform. Each frame it casts a ray from the emitter and chains
 * mirror reflections off objects named ShuiJingJing, placing one spotlight per bounce. Spotlights
 * live in SportLit and are named from the emitter name plus their index, so the next frame finds
 * and reuses them; any beyond the current count are destroyed. The labObj record holds start
 * values (x0, rx0 and so on) and working values (x, rx and so on).
 * DealObjDatasInUpdate_RuningAndPause copies the transform into the start values each frame, and
 * PreparObjDatasForRun copies start values into working values and applies them. SetPropertyPanel
 * and ApplyPropertyPanel write and read Lab3D.propertySets by position, so their orders must
 * match.
 */
using UnityEngine;

public class _ShouDianTong_blue_S : MonoBehaviour
{
    /// <summary>
    /// The beam starts at this object's position and runs along its negative right axis.
    /// </summary>
    public GameObject dianTongRay;
    /// <summary>
    /// Colour and intensity are set from colorDates[0] in PreparObjDatasForRun. Every reflection
    /// spotlight copies its colour, and the first spotlight is derived from its intensity and spot
    /// angle.
    /// </summary>
    public Light beamLight;

    // -------------------------

    public static bool HitBool;
    GameObject DengPao;
    GameObject GuangZhu;
    Ray ray;
    RaycastHit hit;
    LayerMask mask;
    /// <summary>
    /// One slot per bounce, indexed by bounce number, so a chain never places more than 20
    /// spotlights.
    /// </summary>
    GameObject[] SportLit = new GameObject[20];
    /// <summary>
    /// Counts the spotlights placed in the current frame. Update resets it to 0 only when the main
    /// raycast hits something.
    /// </summary>
    int NamNumber;
    /// <summary>
    /// Holds the largest spotlight count seen so far and marks the upper end of the destroy loop in
    /// Update.
    /// </summary>
    int NamNymberEnd;
    public int nReflections;
    float angle;
    Vector3 inDirection;
    Vector3 Hit_Point;
    Vector3 Ray_star;
    /// <summary>
    /// A running distance: it starts as half the first segment and is averaged with each later
    /// segment, and it dims and widens the spotlights.
    /// </summary>
    float Distance;

    /// <summary>
    /// Both flags start true, so the first Update sets the position limit types for whichever
    /// projection the camera uses. After that the limit types switch only when the projection
    /// changes.
    /// </summary>
    bool Is2D = true;
    bool Is3D = true;

    LabObjectOptics labObj;

    void Awake()
    {
        // Both children are found by name prefix and tinted in PreparObjDatasForRun, which needs
        // them to exist.
        DengPao = Lab3D.GetChildGameObjectStartsWith(gameObject, "Speculum");

        GuangZhu = Lab3D.GetChildGameObjectStartsWith(gameObject, "Beam_001");

        //---------------------
        labObj = new LabObjectOptics();

        labObj.gmeObj = gameObject;

        // Post-increment: the object name uses the old counter, and showName below uses the new
        // one. Example: with ObjNameNO at 3, the name ends in 3, the counter becomes 4, and
        // showName ends in 4.
        gameObject.name = "_ShouDianTong_blue_S" + Lab3D.ObjNameNO++;

        labObj.name = gameObject.name;

        int nameIndex = 0;

        labObj.showName = "光线发生器" + (Lab3D.ObjNameNO + nameIndex);

        // On any clash the index rises and the scan restarts from the first entry, so the final
        // showName matches no other entry. Example: if the suffixes 4 and 5 are both taken, the
        // name ends in 6.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] != labObj
                &&
                labObj.showName == Lab3D.labObjs[i].showName)
            {
                nameIndex++;

                labObj.showName = "光线发生器" + (Lab3D.ObjNameNO + nameIndex);

                // Becomes 0 after the loop's i++, which restarts the scan.
                i = -1;
            }
        }

        labObj.iSelectOrder = 1;

        labObj.parentName = string.Empty;
        labObj.prefabName = "_ShouDianTong_blue_S";
        labObj.type = "_ShouDianTong_blue_S";
        //---------------------

        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        labObj.isRigidbody = false;
        labObj.isCastShadows = true;

        labObj.position0 = transform.position;
        labObj.scale0 = transform.localScale;
        // Length comes from scale x, height from z and width from y. PreparObjDatasForRun maps
        // them back in the same way.
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dHeight0 = gameObject.transform.localScale.z;
        labObj.dWidth0 = gameObject.transform.localScale.y;

        labObj.eulerAngles0 = transform.eulerAngles;

        // The allowed box is the desktop bounds inset by 1 on x, by 2 at the bottom and 1 at the
        // top on y, and by 1.25 on z.
        labObj.limitMinPosition = new Vector3(
             Lab3D.labScene.desktopMin.x + 1.0f,
             Lab3D.labScene.desktopMin.y + 2.0f,
             Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(
             Lab3D.labScene.desktopMax.x - 1.0f,
             Lab3D.labScene.desktopMax.y - 1.0f,
             Lab3D.labScene.desktopMax.z - 1.25f);

        //-----
        //-----
        labObj.labMenu = new LabMenu();
        // iCount must equal the length of both arrays below.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = "Op744";
        labObj.labMenu.strMenu[1] = "Op729";

        labObj.labMenu.menuPosition = new Vector3(0.0f, 0.0f, 0.0f);
        labObj.labMenu.isShowing = false;
        //-----

        labObj.settingDialogName = "_ShouDianTong_blue_S";

        // Perspective view uses limit type 2 and orthographic view uses 0. Update keeps this in
        // step when the camera changes.
        labObj.limitPXType = 2;
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;

        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        if (Camera.main.orthographic)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
        }

        // colorDates[0] is the beam colour read by PreparObjDatasForRun and both panel methods, so
        // it must exist before they run.
        labObj.colorDates.Add(Color.blue);
        //--------------------------

        labObj.isMenuEnable = true;

        // Appended only after every field is set.
        Lab3D.labObjs.Add(labObj);
        //--------------------------
    }
    void Start()
    {
        LabProgram.BL bl;

        {
            // Runs first so the x, rx and other working values hold the start values before they
            // are published as strings.
            PreparObjDatasForRun();


            // Six values are added, named from showName plus _x, _y, _z, _rx, _ry and _rz, each
            // with its initial value equal to its current value.
            bl = new LabProgram.BL();

            bl.name = labObj.showName + "_x";

            bl.strType = string.Empty;
            bl.strInitValue = labObj.x.ToString();
            bl.strValue = bl.strInitValue;
            bl.strNote = "<color=#333333>AAA</color>";

            LabProgram.BLs.Add(bl);
            //------
            bl = new LabProgram.BL();

            bl.name = labObj.showName + "_y";

            bl.strType = string.Empty;
            bl.strInitValue = labObj.y.ToString();
            bl.strValue = bl.strInitValue;
            bl.strNote = "<color=#333333>AAA</color>";

            LabProgram.BLs.Add(bl);
            //------
            bl = new LabProgram.BL();

            bl.name = labObj.showName + "_z";

            bl.strType = string.Empty;
            bl.strInitValue = labObj.z.ToString();
            bl.strValue = bl.strInitValue;
            bl.strNote = "<color=#333333>AAA</color>";

            LabProgram.BLs.Add(bl);
            //------
            bl = new LabProgram.BL();

            bl.name = labObj.showName + "_rx";

            bl.strType = string.Empty;
            bl.strInitValue = labObj.rx.ToString();
            bl.strValue = bl.strInitValue;
            bl.strNote = "<color=#333333>AAA</color>";

            LabProgram.BLs.Add(bl);
            //------
            bl = new LabProgram.BL();

            bl.name = labObj.showName + "_ry";

            bl.strType = string.Empty;
            bl.strInitValue = labObj.ry.ToString();
            bl.strValue = bl.strInitValue;
            bl.strNote = "<color=#333333>AAA</color>";

            LabProgram.BLs.Add(bl);
            //------
            bl = new LabProgram.BL();

            bl.name = labObj.showName + "_rz";

            bl.strType = string.Empty;
            bl.strInitValue = labObj.rz.ToString();
            bl.strValue = bl.strInitValue;
            bl.strNote = "<color=#333333>AAA</color>";

            LabProgram.BLs.Add(bl);
        }
    }

    void Update()
    {
        // Runs before anything else in the frame, so the stored start values follow the object
        // wherever it has been moved.
        DealObjDatasInUpdate_RuningAndPause();

        if (!Camera.main.orthographic && Is3D)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;

            Is3D = false;
            Is2D = true;
        }
        else if (Camera.main.orthographic && Is2D)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;

            Is3D = true;
            Is2D = false;
        }

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        // The ray is rebuilt every frame from the emitter's current pose.
        ray = new Ray(dianTongRay.transform.position,
            -dianTongRay.transform.right);

        // Layer 2 and the BeiJing layer are set here and inverted in the raycast, so the beam
        // passes through those layers.
        mask = (1 << 2) | (1 << LayerMask.NameToLayer("BeiJing"));

        // If the ray hits nothing, NamNumber keeps last frame's value, and the spotlights placed
        // then are neither recounted nor destroyed.
        if (Physics.Raycast(ray, out hit, 1000, ~mask))
        {
            NamNumber = 0;

            // Only these two names start a chain. Any other hit leaves NamNumber at 0, so the loop
            // below destroys every earlier spotlight.
            if (hit.collider.name == "ShuiJingJing"
                ||
                hit.collider.name == "LiXiang")
            {
                FanSheLit();
            }
        }

        if (NamNymberEnd < NamNumber)
        {
            NamNymberEnd = NamNumber;
        }

        // Destroys slots from the highest count down to the current one. Example: with
        // NamNymberEnd at 3 and NamNumber at 1, SportLit[2] and SportLit[1] go. NamNymberEnd is
        // never lowered, so those slots stay in range of the loop.
        for (int i = NamNymberEnd; i > NamNumber; i--)
        {
            Destroy(SportLit[i - 1]);
        }
    }

    /// <summary>
    /// Relies on Update's state: hit holds the first surface, NamNumber is 0 and mask is set. ray,
    /// inDirection, Hit_Point and Distance carry from one bounce to the next.
    /// </summary>
    public void FanSheLit()
    {
        // The loop runs one more step only when a step adds to nReflections. It stops at the first
        // hit that is not ShuiJingJing, when the raycast misses or when all 20 slots in SportLit
        // are filled. A first hit on LiXiang places no spotlight.
        nReflections = 1;

        for (int i = 0; i < nReflections && NamNumber < SportLit.Length; i++)
        {
            if (i == 0)
            {
                if (hit.collider.name == "ShuiJingJing")
                {
                    // Example: a first hit 4 units from the emitter sets Distance to 2.
                    Distance = Vector3.Distance(dianTongRay.transform.position,
                        hit.point) / 2;

                    Vector3 toHit = hit.point - dianTongRay.transform.position;

                    // Reflects toHit across the surface. If toHit meets the normal at 135 degrees,
                    // angle is 45, and turning 90 degrees toward the normal leaves 45 degrees on
                    // its other side. A head-on hit at 180 degrees turns fully onto the normal.
                    angle = Vector3.Angle(toHit, hit.normal) - 90;

                    inDirection = Vector3.RotateTowards(
                        toHit,
                        hit.normal,
                        2 * angle * Mathf.Deg2Rad,
                        0);

                    Ray_star = hit.point;

                    Hit_Point = hit.point;

                    ray = new Ray(Ray_star, inDirection);

                    // Reuses a spotlight left by an earlier frame when one with this name exists.
                    // Otherwise it loads one from Resources and names it so later frames find it.
                    SportLit[NamNumber] = GameObject.Find(
                        gameObject.name + "_Beam " + NamNumber);

                    if (SportLit[NamNumber] == null)
                    {
                        SportLit[NamNumber] = (GameObject)Instantiate(
                            Resources.Load("LiZi/ReFlectLit_blue"));

                        SportLit[NamNumber].name
                            = gameObject.name + "_Beam " + NamNumber;
                    }

                    SportLit[NamNumber].transform.position = Ray_star;
                    // Aims the spotlight at a point one unit along the reflected ray.
                    SportLit[NamNumber].transform.LookAt(ray.GetPoint(1));

                    SportLit[NamNumber].GetComponent<Light>().color
                        = beamLight.color;

                    // Dimmed by Distance. Example: intensity 3 and Distance 2 give 1.
                    SportLit[NamNumber].GetComponent<Light>().intensity
                        = beamLight.intensity - Distance;

                    // Widened by 31 times Distance. Example: spotAngle 10 and Distance 2 give 72.
                    SportLit[NamNumber].GetComponent<Light>().spotAngle
                        = beamLight.spotAngle + Distance + Distance * 30;

                    NamNumber++;

                    nReflections++;
                }
            }
            else if (i != 0)
            {
                // Uses the reflected ray from the previous bounce. A miss, or a hit on anything
                // but ShuiJingJing, leaves nReflections unchanged and ends the loop.
                if (Physics.Raycast(ray, out hit, 1000, ~mask))
                {
                    if (hit.collider.name == "ShuiJingJing")
                    {
                        // Averages the running value with the new segment. Example: 2 and a 6-unit
                        // segment give 4.
                        Distance = (Distance + Vector3.Distance(Hit_Point, hit.point)) / 2;

                        print(Distance);

                        // The same reflection as the first bounce, now using the previous outgoing
                        // direction as the incoming one.
                        angle = Vector3.Angle(inDirection, hit.normal) - 90;

                        inDirection = Vector3.RotateTowards(
                            inDirection,
                            hit.normal,
                            2 * angle * Mathf.Deg2Rad,
                            0);

                        Ray_star = hit.point;

                        Hit_Point = hit.point;

                        ray = new Ray(Ray_star, inDirection);

                        SportLit[NamNumber] = GameObject.Find(
                            gameObject.name + "_Beam " + NamNumber);

                        if (SportLit[NamNumber] == null)
                        {
                            SportLit[NamNumber] = (GameObject)Instantiate(Resources.Load("LiZi/ReFlectLit_blue"));

                            SportLit[NamNumber].name 
                                = gameObject.name + "_Beam " + NamNumber;
                        }

                        SportLit[NamNumber].transform.position = Ray_star;

                        SportLit[NamNumber].transform.LookAt(ray.GetPoint(1));

                        SportLit[NamNumber].GetComponent<Light>().color
                            = beamLight.color;

                        // Reached only after the first bounce placed a spotlight, so NamNumber - 1
                        // is a filled slot. Example: previous intensity 2.5 and Distance 0.5 give
                        // 2.
                        SportLit[NamNumber].GetComponent<Light>().intensity
                            = SportLit[NamNumber - 1].GetComponent<Light>().intensity - Distance;

                        // Each bounce widens the previous spotlight by 30 times Distance. Example:
                        // 30 and Distance 0.5 give 45.
                        SportLit[NamNumber].GetComponent<Light>().spotAngle
                            = SportLit[NamNumber - 1].GetComponent<Light>().spotAngle + Distance * 30;

                        NamNumber++;

                        nReflections++;
                    }
                }
            }

        }

    }
    /// <summary>
    /// Called from Start and from ApplyPropertyPanel, it moves the object to its stored start pose
    /// and scale and applies the stored colour.
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        gameObject.transform.position = new Vector3(
               (float)labObj.x,
               (float)labObj.y,
               (float)labObj.z);

        gameObject.transform.eulerAngles = new Vector3(
            (float)labObj.rx,
            (float)labObj.ry,
            (float)labObj.rz);

        gameObject.transform.localScale = new Vector3(
             (float)labObj.dLength,
             (float)labObj.dWidth,
             (float)labObj.dHeight);

        beamLight.color = labObj.colorDates[0];
        // Intensity is three times the alpha of the colour, so Color.blue with alpha 1 gives 3.
        beamLight.intensity = labObj.colorDates[0].a * 3;

        // Reading .material gives this renderer its own material instance, so the tint stays on
        // this object.
        DengPao.GetComponent<MeshRenderer>().material.color
            = labObj.colorDates[0];

        GuangZhu.GetComponent<MeshRenderer>().material.color
           = labObj.colorDates[0];
    }

    /// <summary>
    /// Overwrites the start position and rotation with the live transform each frame. Scale is not
    /// copied.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }
    /// <summary>
    /// Clears the shared list and appends 16 entries in this order: header, name, colour, five
    /// blanks, a divider, three positions, a divider and three rotations. ApplyPropertyPanel reads
    /// them back by these positions.
    /// </summary>
    void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();

        //-----

        PropertySet propertySet;

        propertySet = new PropertySet();

        propertySet.strName = string.Empty;

        propertySet.strType = "label";

        propertySet.strCenter = "_ShouDianTong_blue_S";

        Lab3D.propertySets.Add(propertySet);

        //--1-------------------

        propertySet = new PropertySet();
        propertySet.strName = "Label";
        propertySet.strType = "input";
        propertySet.strProperty = labObj.showName;

        propertySet.strPlaceholder = string.Empty;
        propertySet.strEnd = string.Empty;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;

        Lab3D.propertySets.Add(propertySet);

        //--2-------------------

        propertySet = new PropertySet();

        propertySet.strName = "Op140";
        propertySet.strType = "col";
        propertySet.strEnd = string.Empty;
        propertySet.colProperty = labObj.colorDates[0];

        Lab3D.propertySets.Add(propertySet);

        //--3-7-----------------

        for (int i = 0; i < 5; i++)
        {
            propertySet = new PropertySet();
            propertySet.strType = "blank";

            Lab3D.propertySets.Add(propertySet);
        }

        //--8-------------------

        propertySet = new PropertySet();

        propertySet.strName = string.Empty;

        propertySet.strType = "label";

        propertySet.strCenter = "-";

        Lab3D.propertySets.Add(propertySet);

        //--9-------------------

        propertySet = new PropertySet();
        propertySet.strName = "Op194";
        propertySet.strType = "num";
        // The value is formatted with Lab3D.strNumberRule and parsed back, so the panel shows it
        // rounded by that rule.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;

        // Position inputs are bounded inclusively: x from -1 to 1, y from 0 to 1 and z from -0.75
        // to 0.75.
        propertySet.isdMinMax = true;
        propertySet.dmin = -1;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;

        propertySet.strPlaceholder = string.Empty;
        propertySet.strEnd = "m";

        Lab3D.propertySets.Add(propertySet);

        //--10------------------

        propertySet = new PropertySet();
        propertySet.strName = "Op195";
        propertySet.strType = "num";
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;

        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;

        propertySet.strPlaceholder = string.Empty;
        propertySet.strEnd = "m";

        Lab3D.propertySets.Add(propertySet);

        //--11------------------

        propertySet = new PropertySet();
        propertySet.strName = "Op196";
        propertySet.strType = "num";
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;

        propertySet.isdMinMax = true;
        propertySet.dmin = -0.75;
        propertySet.isdminInclude = true;
        propertySet.dmax = 0.75;
        propertySet.isdmaxInclude = true;

        propertySet.strPlaceholder = string.Empty;
        propertySet.strEnd = "m";

        Lab3D.propertySets.Add(propertySet);

        //--12------------------

        propertySet = new PropertySet();

        propertySet.strName = string.Empty;

        propertySet.strType = "label";

        propertySet.strCenter = "-";

        Lab3D.propertySets.Add(propertySet);

        //--13------------------

        propertySet = new PropertySet();

        propertySet.strName = "Op161";
        propertySet.strType = "num";
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;

        // Each rotation input accepts -360 to 360 inclusive.
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;

        propertySet.strPlaceholder = string.Empty;
        propertySet.strEnd = "°";

        Lab3D.propertySets.Add(propertySet);

        //--14------------------

        propertySet = new PropertySet();

        propertySet.strName = "Op160";
        propertySet.strType = "num";
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;

        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;

        propertySet.strPlaceholder = string.Empty;
        propertySet.strEnd = "°";

        Lab3D.propertySets.Add(propertySet);

        //--15------------------

        propertySet = new PropertySet();

        propertySet.strName = "Op159";
        propertySet.strType = "num";
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;

        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;

        propertySet.strPlaceholder = string.Empty;
        propertySet.strEnd = "°";

        Lab3D.propertySets.Add(propertySet);

        //-------------------

        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        Lab3D.PropertyContentHeight = 200;

        Lab3D.rectPropertyRect.x = 0;
        Lab3D.rectPropertyRect.y = 0;
        Lab3D.rectPropertyRect.width = 450;
        Lab3D.rectPropertyRect.height = 256;
    }
    /// <summary>
    /// Reads entries by position: 1 is the name, 2 the colour, 9 to 11 the position and 13 to 15
    /// the rotation. It then calls PreparObjDatasForRun so the transform and colours take effect at
    /// once.
    /// </summary>
    void ApplyPropertyPanel()
    {
        int i = 0;

        i++;//label 

        labObj.showName = Lab3D.propertySets[i++].strProperty;

        labObj.colorDates[0] = Lab3D.propertySets[i++].colProperty;

        // Skips the five blank rows.
        i++;
        i++;
        i++;
        i++;
        i++;

        i++;//label 

        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;

        i++;//label 

        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;

        PreparObjDatasForRun();
    }
}
