/*
 * Traces a laser beam through the scene with repeated raycasts, bouncing it off flat mirrors and
 * off curved mirrors that are modelled as spheres, and lays out one stretched beam object for each
 * straight segment. FanSheLine keeps looping as long as each bounce adds one more pass to its own
 * pass count. The current ray, the last hit, the outgoing direction, the start point and three
 * running indices are shared fields that carry over from one pass to the next. At each bounce it
 * trims the finished segment to the hit distance and computes the reflected direction. It then
 * finds by name, or instantiates, the next segment along with its arrow, the normal line, two
 * angle arcs with labels and a reverse-direction marker. Hits on listed scenery names go to
 * ZheSheLine, any other hit ends the beam at that surface, and a miss leaves the last segment at
 * its full 1000-unit length.
 */
using UnityEngine;

public partial class _FanSheGuangXian_S : MonoBehaviour {
    /// <summary>
    /// Builds the whole beam in one call. Before calling, ray must hold the emitter's ray and
    /// JiGuangClone[JiGuangNumber] the emitter segment, with JianTou[JiGuangNumber] also set when
    /// JTBool is on, because the first pass reads them with no lookup. JiGuangNumber, YCXNumber and
    /// FZXNumber are never reset here and only grow, so their starting values decide which array
    /// slots and object names this call uses. The attribute keeps the JIT from inlining the method.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void FanSheLine()
    {
        // Starting at 1 gives exactly one pass, and every mirror branch adds 1 before its pass
        // ends, so the loop runs on only while the beam keeps landing on mirrors. Three bounces
        // raise the count to 4 and give four passes, the last of which ends the beam.
        nReflections = 1;
        for (int i = 0; i < nReflections; i++)
        {
            // Pass 0 measures from the emitter segment's own position because no bounce point
            // exists yet; later passes carry on from ray, Ray_star and inDirection as the previous
            // pass left them.
            if (i == 0)
            {
                // Casts up to 1000 units against the Mask layers. On pass 0 a miss runs no branch
                // at all, so the emitter segment keeps whatever scale it already had and the loop
                // ends.
                if (Physics.Raycast(ray, out hit, 1000, Mask))
                {
                    // Flat mirrors are recognised only by these two exact collider names. On pass
                    // 0 any name other than these and the curved mirror name falls through with no
                    // change, and the loop ends.
                    if (hit.collider.name == "_PingMianJing_" || hit.collider.name == "_PingMianJing_2_")
                    {
                        // Trims the emitter segment so it ends on the mirror: its z scale becomes
                        // the distance, so a mirror 2.5 units away gives a localScale of (scale,
                        // scale, 2.5).
                        length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);

                        // GuangXianTMD works as a running budget. Each finished segment subtracts
                        // its length, and what remains becomes the alpha of the next segment's
                        // colour, so starting from 1 a 0.3-unit segment leaves the next one an
                        // alpha of 0.7.
                        if (ShuaiJian)
                            GuangXianTMD -= length;

                        if (JTBool)
                        {
                            // The arrow may have been left hidden, so it is switched on before it
                            // is placed.
                            if (!JianTou[JiGuangNumber].activeSelf)
                                JianTou[JiGuangNumber].SetActive(true);

                            // A short segment gets its arrow a quarter of the way along and a long
                            // one gets it 0.1 before the hit: a 0.08-unit segment puts it at 0.02
                            // and a 2-unit one at 1.9. The split at 0.1 keeps length - 0.1 from
                            // falling behind the start of the ray.
                            if (length < 0.1f)
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(length / 4f);
                            else
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(length - 0.1f);

                            // Arrow size follows segment length within fixed limits: a length of
                            // 0.2 gives 0.008, a length of 1 would give 0.04 and is capped at
                            // 0.016, and a length of 0.1 would give 0.004 and is raised to 0.006.
                            float arrowScale = Mathf.Clamp(length / 25f, 0.006f, 0.016f);
                            JianTou[JiGuangNumber].transform.localScale = new Vector3(arrowScale, arrowScale, arrowScale);
                            JianTou[JiGuangNumber].transform.LookAt(hit.point);
                            // The arrow's colour goes under the TransColorName property, not the
                            // material's main colour.
                            JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor(TransColorName, JTColor);
                        }

                        // Reflects the incoming vector. angle is the angle between that vector and
                        // the normal minus 90, which equals 90 minus the incidence angle, and
                        // turning the vector toward the normal by twice that mirrors it. At 45°
                        // incidence the two are 135° apart, angle is 45, and the 90° turn leaves
                        // the result 45° on the far side of the normal. Head-on, angle is 90 and
                        // the 180° turn sends the beam straight back. A maxMagnitudeDelta of 0
                        // keeps the length of the vector.
                        Vector3 toHit = hit.point - JiGuangClone[JiGuangNumber].transform.position;
                        angle = Vector3.Angle(toHit, hit.normal) - 90;
                        inDirection = Vector3.RotateTowards(toHit, hit.normal, 2 * angle * Mathf.Deg2Rad, 0);

                        // Ray_star and Hit_Point both take the mirror point here, while OldNomal
                        // and Hit_name keep this surface's normal and name.
                        Ray_star = hit.point;
                        Hit_Point = hit.point;
                        OldNomal = hit.normal;
                        Hit_name = hit.collider.name;

                        // Both indices now point at the new segment, so from here on JiGuangNumber
                        // - 1 names the segment that just ended. This branch leaves FZXNumber
                        // unchanged and draws no normal line or angle arcs for this bounce.
                        JiGuangNumber++;
                        YCXNumber++;

                        // The outgoing ray starts at the mirror point and is the ray the next pass
                        // casts.
                        ray = new Ray(Ray_star, inDirection);

                        // Gets the next segment through FindOrCreate, passing the same suffix,
                        // index and resource path that the inline lookups further down build by
                        // hand.
                        JiGuangClone[JiGuangNumber] = FindOrCreate("_LaZhu", JiGuangNumber, "Script_new/FireRengine_object/LaZhu_object");

                        // With attenuation on, the segment's alpha is the budget left after all
                        // segments so far; with it off, the segment is fully opaque.
                        if (ShuaiJian)
                            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0, 0, 0, GuangXianTMD);
                        else
                            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0, 0, 0, 1);

                        // JGColor is set under TransColorName separately from the main colour set
                        // just above.
                        JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor(TransColorName, JGColor);

                        // Starts the new segment at the bounce point and aims it one unit along
                        // the ray. The 1000-unit z scale is only provisional: the next pass trims
                        // it to the real distance, and only a miss leaves it at 1000.
                        JiGuangClone[JiGuangNumber].transform.position = Ray_star;
                        JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1f));
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);

                        if (JTBool)
                        {
                            // Places the new segment's arrow 0.15 along the fresh ray, aimed ten
                            // units ahead; the next pass moves and resizes it once the segment's
                            // length is known.
                            JianTou[JiGuangNumber] = FindOrCreate("_JianTou", JiGuangNumber, "Script_new/FireRengine_object/JianTou");

                            JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor(TransColorName, JTColor);
                            JianTou[JiGuangNumber].transform.position = ray.GetPoint(0.15f);
                            JianTou[JiGuangNumber].transform.LookAt(ray.GetPoint(10));
                        }

                        // On this path the reverse-direction marker is neither looked up nor
                        // created, and it is not gated by YCXInt or YCXSetBool, so the slot at the
                        // new YCXNumber must already hold an object.
                        JiGuangFanXiang[YCXNumber].transform.SetParent(ParentGamobj.transform);

                        // The marker starts at the bounce point and faces back against the
                        // outgoing direction.
                        FanXiangRay = new Ray(Ray_star, -inDirection);

                        foreach (Transform child in JiGuangFanXiang[YCXNumber].transform)
                        {
                            // Each child mesh of the marker takes the beam's RGB at full alpha,
                            // whatever is left of the attenuation budget.
                            child.GetComponent<MeshRenderer>().material.color = new Color(JGColor.r, JGColor.g, JGColor.b, 1f);
                        }

                        JiGuangFanXiang[YCXNumber].transform.position = Ray_star;

                        JiGuangFanXiang[YCXNumber].transform.LookAt(FanXiangRay.GetPoint(1));

                        // The marker's cross-section is three times the beam's width, and
                        // FanXiangLength sets its depth.
                        JiGuangFanXiang[YCXNumber].transform.localScale = new Vector3(scale * 3, scale * 3, FanXiangLength);

                        // When LaZhu_Bool is set, this bounce is recorded under the index of the
                        // segment that ended on it. With JiGuangNumber now 3, slot 2 gets the
                        // mirror's name, the bounce point and the reversed outgoing direction.
                        if (LaZhu_Bool)
                        {
                            LaZhu_HitName[JiGuangNumber - 1] = this.Hit_name;

                            LaZhu_LinePoint[JiGuangNumber - 1] = Ray_star;

                            LaZhu_LineXiangLiang[JiGuangNumber - 1] = -inDirection;
                        }

                        // One more pass is added so the reflected ray gets traced.
                        nReflections++;
                    }
                    else if (hit.collider.name == "_QuMianJing_")
                    {
                        // The collider's parent name selects the component read from its
                        // grandparent: LaserConcaveSurface reads _AoMianJing_S and
                        // LaserReflectionSurface reads _TuMianJing_S. Each supplies the radius
                        // dis_QuMian as r and the centre from QLZX as (a, b, c). EqualLine runs
                        // along the beam in the first case and against it in the second. A parent
                        // with any other name leaves r, a, b, c and EqualLine at whatever an
                        // earlier bounce stored.
                        if (hit.collider.transform.parent.name == "LaserConcaveSurface")
                        {
                            r = hit.collider.gameObject.transform.parent.parent.GetComponent<_AoMianJing_S>().dis_QuMian;
                            a = hit.collider.gameObject.transform.parent.parent.GetComponent<_AoMianJing_S>().QLZX.transform.position.x;
                            b = hit.collider.gameObject.transform.parent.parent.GetComponent<_AoMianJing_S>().QLZX.transform.position.y;
                            c = hit.collider.gameObject.transform.parent.parent.GetComponent<_AoMianJing_S>().QLZX.transform.position.z;
                            EqualLine = Vector3.Normalize(hit.point - JiGuangClone[JiGuangNumber].transform.position);
                        }
                        else if (hit.collider.transform.parent.name == "LaserReflectionSurface")
                        {
                            r = hit.collider.gameObject.transform.parent.parent.GetComponent<_TuMianJing_S>().dis_QuMian;
                            a = hit.collider.gameObject.transform.parent.parent.GetComponent<_TuMianJing_S>().QLZX.transform.position.x;
                            b = hit.collider.gameObject.transform.parent.parent.GetComponent<_TuMianJing_S>().QLZX.transform.position.y;
                            c = hit.collider.gameObject.transform.parent.parent.GetComponent<_TuMianJing_S>().QLZX.transform.position.z;
                            EqualLine = Vector3.Normalize(JiGuangClone[JiGuangNumber].transform.position - hit.point);
                        }

                        // The line being intersected is P0 + t·d, where P0 is the collider hit
                        // point and d is (m, n, p).
                        X_0 = hit.point.x;
                        Y_0 = hit.point.y;
                        Z_0 = hit.point.z;

                        m = EqualLine.x;
                        n = EqualLine.y;
                        p = EqualLine.z;

                        // Putting the line into the sphere equation |P - C|² = r² gives t²|d|² +
                        // 2t·d·(P0 - C) + |P0 - C|² - r² = 0. Dividing by |d|² gives t² + 2·B_2A·t
                        // + C_A = 0, so B_2A is half the linear coefficient, C_A is the constant
                        // term, and the roots are -B_2A ± √(B_2A² - C_A). Since d is normalised,
                        // |d|² is 1.
                        B_2A = (2 * X_0 * m - 2 * a * m + 2 * Y_0 * n - 2 * n * b + 2 * Z_0 * p - 2 * p * c) / (2 * (m * m + n * n + p * p));
                        C_A = (X_0 * X_0 + Y_0 * Y_0 + Z_0 * Z_0 - 2 * X_0 * a - 2 * Y_0 * b - 2 * Z_0 * c + a * a + b * b + c * c - r * r) / (m * m + n * n + p * p);

                        // Worked case: centre at the origin, r = 2, P0 = (0, 0, 3) and d = (0, 0,
                        // -1). Then B_2A = -3 and C_A = 9 - 4 = 5, the square root is √4 = 2, so
                        // t_1 = 5 and t_2 = 1.
                        t_1 = -B_2A + Mathf.Sqrt(B_2A * B_2A - C_A);
                        t_2 = -B_2A - Mathf.Sqrt(B_2A * B_2A - C_A);

                        // Turns both roots into points on the line; in the worked case they are
                        // (0, 0, -2) and (0, 0, 2).
                        X1 = X_0 + m * t_1;
                        Y1 = Y_0 + n * t_1;
                        Z1 = Z_0 + p * t_1;

                        X2 = X_0 + m * t_2;
                        Y2 = Y_0 + n * t_2;
                        Z2 = Z_0 + p * t_2;


                        // Keeps the intersection nearer to the collider hit. In the worked case
                        // Dis_1 is 5 and Dis_2 is 1, so HitPoint becomes (0, 0, 2); a tie goes to
                        // the first root.
                        Dis_1 = Vector3.Distance(hit.point, new Vector3(X1, Y1, Z1));
                        Dis_2 = Vector3.Distance(hit.point, new Vector3(X2, Y2, Z2));

                        if (Dis_1 <= Dis_2)
                        {
                            HitPoint = new Vector3(X1, Y1, Z1);
                        }
                        else
                        {
                            HitPoint = new Vector3(X2, Y2, Z2);
                        }

                        // The segment is still trimmed to the collider hit rather than to HitPoint
                        // on the sphere.
                        length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);

                        if (ShuaiJian)
                            GuangXianTMD -= length;

                        if (JTBool)
                        {
                            // Arrow handling is the same as in the flat case: shown, placed by
                            // length, sized within 0.006 to 0.016 and aimed at the collider hit.
                            if (!JianTou[JiGuangNumber].activeSelf)
                                JianTou[JiGuangNumber].SetActive(true);

                            if (length < 0.1f)
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(length / 4f);
                            else
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(length - 0.1f);

                            float arrowScale = Mathf.Clamp(length / 25f, 0.006f, 0.016f);
                            JianTou[JiGuangNumber].transform.localScale = new Vector3(arrowScale, arrowScale, arrowScale);
                            JianTou[JiGuangNumber].transform.LookAt(hit.point);
                            JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor(TransColorName, JTColor);
                        }

                        // This reflection uses the sphere point and a normal built from the
                        // collider object's own position, not from the QLZX centre. In the concave
                        // case the normal points from HitPoint toward that position; in the other
                        // case it points away from it.
                        Vector3 toHitPoint = HitPoint - JiGuangClone[JiGuangNumber].transform.position;

                        if (hit.collider.transform.parent.name == "LaserConcaveSurface")
                            Normal = hit.collider.gameObject.transform.position - HitPoint;
                        else if (hit.collider.transform.parent.name == "LaserReflectionSurface")
                            Normal = HitPoint - hit.collider.gameObject.transform.position;

                        // Uses the same RotateTowards mirroring as the flat case, applied to the
                        // vector from the segment's start to the sphere point.
                        angle = Vector3.Angle(toHitPoint, Normal) - 90;
                        inDirection = Vector3.RotateTowards(toHitPoint, Normal, 2 * angle * Mathf.Deg2Rad, 0);

                        // All three counters advance here; FZXNumber indexes this bounce's normal
                        // line, arcs and labels.
                        JiGuangNumber++;
                        YCXNumber++;
                        FZXNumber++;

                        // The next ray starts at the collider hit while Hit_Point keeps the sphere
                        // point, so the arrow distance further down runs from the sphere point to
                        // wherever the new ray lands.
                        Ray_star = hit.point;
                        Hit_Point = HitPoint;

                        ray = new Ray(Ray_star, inDirection);
                        // Casting the outgoing ray now puts the next surface into hit before the
                        // arrow is sized. The return value is ignored, and the next pass casts the
                        // same ray again.
                        Physics.Raycast(ray, out hit, 1000, Mask);

                        // These are the bisectors for the two angle arcs. AngleRay_R turns the
                        // reversed incoming vector halfway to the normal. AngleRay_F turns the
                        // incoming vector past the reflection by half the incidence angle, which
                        // lands it midway between the normal and the outgoing ray. At 45°
                        // incidence, R turns 22.5° and F turns 90° + 22.5° = 112.5° from 135° off
                        // the normal, so both end 22.5° from the normal on opposite sides.
                        AngleRay_R = Vector3.RotateTowards(-toHitPoint, Normal, (90 - angle) * Mathf.Deg2Rad * 0.5f, 0);
                        AngleRay_F = Vector3.RotateTowards(toHitPoint, Normal, 2 * angle * Mathf.Deg2Rad + (90 - angle) * Mathf.Deg2Rad * 0.5f, 0);

                        // All five rays start at the sphere point: along the normal, along the two
                        // bisectors, back along the incoming path and out along the reflection.
                        Normal_Ray = new Ray(HitPoint, Normal);
                        R_Half_Ray = new Ray(HitPoint, AngleRay_R);
                        R_Ray = new Ray(HitPoint, -toHitPoint);
                        F_Half_Ray = new Ray(HitPoint, AngleRay_F);
                        F_Ray = new Ray(HitPoint, inDirection);

                        // Arc control points sit a short, clamped distance out along those rays.
                        // The normal and side points are at length / 5, kept within 0.02 to 0.1,
                        // and the bisector points are at length × 0.25, kept within 0.022 to 0.11,
                        // where length is the incoming segment. A length of 0.3 gives 0.06 and
                        // 0.075, and a length of 1 reaches both caps, 0.1 and 0.11. Pos0_F is the
                        // same point as Pos0_R, so both arcs start on the normal.
                        Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length * 0.25f, 0.022f, 0.11f));
                        Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos0_F = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(length * 0.25f, 0.022f, 0.11f));
                        Pos2_F = F_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));

                        //法线的附加物生成
                        if (FZXBool)
                        {
                            // Looks the object up by gmeObjMain.name + "_NormalLine_Transform" +
                            // index, so an existing object with that name is reused. Only when
                            // none is found is the prefab loaded, given that name and parented
                            // under ParentGamobj.
                            NormalLine[FZXNumber] = GameObject.Find(gmeObjMain.name + "_NormalLine_Transform" + FZXNumber);
                            if (NormalLine[FZXNumber] == null)
                            {
                                NormalLine[FZXNumber] = (GameObject)Instantiate(Resources.Load("Script_new/FireRengine_object/NormalLine_Transform"));
                                NormalLine[FZXNumber].name = gmeObjMain.name + "_NormalLine_Transform" + FZXNumber;
                                NormalLine[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }

                            // Aiming at Pos0_R lines the object up with the normal, and its z
                            // scale is a fixed 15.
                            NormalLine[FZXNumber].transform.position = HitPoint;
                            NormalLine[FZXNumber].transform.LookAt(Pos0_R);
                            NormalLine[FZXNumber].transform.localScale = new Vector3(scale, scale, 15);
                        }

                        if (AngBool)
                        {
                            // The incidence-side arc uses the same name-keyed find-or-create
                            // pattern, with the _AngleLine_R suffix and the AngleLine_R prefab.
                            AngleLine_R[FZXNumber] = GameObject.Find(gmeObjMain.name + "_AngleLine_R" + FZXNumber);
                            if (AngleLine_R[FZXNumber] == null)
                            {
                                AngleLine_R[FZXNumber] = (GameObject)Instantiate(Resources.Load("Script_new/FireRengine_object/AngleLine_R"));
                                AngleLine_R[FZXNumber].name = gmeObjMain.name + "_AngleLine_R" + FZXNumber;
                                AngleLine_R[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }

                            // The renderer is given 21 positions, and the three control points go
                            // into the shared controlPoints_R array just before the argument-less
                            // Subline_R call.
                            AngleLineRenderer_R[FZXNumber] = AngleLine_R[FZXNumber].GetComponent<LineRenderer>();
                            AngleLineRenderer_R[FZXNumber].SetVertexCount(21);
                            controlPoints_R[0] = Pos0_R;
                            controlPoints_R[1] = Pos1_R;
                            controlPoints_R[2] = Pos2_R;
                            Subline_R();
                            // Line width is one hundredth of the beam scale, for example 0.0005
                            // when scale is 0.05.
                            AngleLineRenderer_R[FZXNumber].SetWidth(scale / 100, scale / 100);

                            //文字的生成
                            R_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "_R_Text" + FZXNumber);
                            // The TextMesh is fetched only when the label is instantiated here. A
                            // label found by name keeps the R_text entry stored when it was
                            // created, so R_Text and R_text must stay paired by index.
                            if (R_Text[FZXNumber] == null)
                            {
                                R_Text[FZXNumber] = (GameObject)Instantiate(Resources.Load("Script_new/FireRengine_object/R_Text"));
                                R_Text[FZXNumber].name = gmeObjMain.name + "_R_Text" + FZXNumber;
                                R_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(R_Text[FZXNumber], "Text").GetComponent<TextMesh>();
                            }

                            // The label sits at the arc's middle control point, gets a parent only
                            // if it has none, and is turned toward the main camera.
                            R_Text[FZXNumber].transform.position = controlPoints_R[1];
                            if (R_Text[FZXNumber].transform.parent == null)
                                R_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            R_Text[FZXNumber].transform.LookAt(Camera.main.transform);
                            // Shows the incidence angle, 90 - angle, to one decimal place followed
                            // by the text field; an angle of 30 shows "60.0" and then text.
                            R_text[FZXNumber].text = (90 - angle).ToString("0.0") + text;

                            // The outgoing-side arc and label repeat the same steps with the F
                            // points and arrays. The value shown is the same, since the reflection
                            // angle equals the incidence angle.
                            AngleLine_F[FZXNumber] = GameObject.Find(gmeObjMain.name + "_AngleLine_F" + FZXNumber);
                            if (AngleLine_F[FZXNumber] == null)
                            {
                                AngleLine_F[FZXNumber] = (GameObject)Instantiate(Resources.Load("Script_new/FireRengine_object/AngleLine_F"));
                                AngleLine_F[FZXNumber].name = gmeObjMain.name + "_AngleLine_F" + FZXNumber;
                                AngleLine_F[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }

                            AngleLineRenderer_F[FZXNumber] = AngleLine_F[FZXNumber].GetComponent<LineRenderer>();
                            AngleLineRenderer_F[FZXNumber].SetVertexCount(21);
                            controlPoints_F[0] = Pos0_F;
                            controlPoints_F[1] = Pos1_F;
                            controlPoints_F[2] = Pos2_F;
                            Subline_F();
                            AngleLineRenderer_F[FZXNumber].SetWidth(scale / 100, scale / 100);

                            F_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "_F_Text" + FZXNumber);
                            if (F_Text[FZXNumber] == null)
                            {
                                F_Text[FZXNumber] = (GameObject)Instantiate(Resources.Load("Script_new/FireRengine_object/F_Text"));
                                F_Text[FZXNumber].name = gmeObjMain.name + "_F_Text" + FZXNumber;
                                F_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(F_Text[FZXNumber], "Text").GetComponent<TextMesh>();
                            }

                            F_Text[FZXNumber].transform.position = controlPoints_F[1];
                            if (F_Text[FZXNumber].transform.parent == null)
                                F_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            F_Text[FZXNumber].transform.LookAt(Camera.main.transform);
                            F_text[FZXNumber].text = (90 - angle).ToString("0.0") + text;
                        }

                        // The next segment is found or created by name and starts at Ray_star,
                        // which here is the collider hit.
                        JiGuangClone[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "_LaZhu" + JiGuangNumber);
                        if (JiGuangClone[JiGuangNumber] == null)
                        {
                            JiGuangClone[JiGuangNumber] = (GameObject)Instantiate(Resources.Load("Script_new/FireRengine_object/LaZhu_object"));
                            JiGuangClone[JiGuangNumber].name = gmeObjMain.name + "_LaZhu" + JiGuangNumber;
                            JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                        }

                        // Its alpha comes from the budget after the incoming segment's length was
                        // taken off, or is 1 when attenuation is off.
                        if (ShuaiJian)
                            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0, 0, 0, GuangXianTMD);
                        else
                            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0, 0, 0, 1);

                        JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor(TransColorName, JGColor);

                        JiGuangClone[JiGuangNumber].transform.position = Ray_star;

                        JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1f));

                        // Provisional full length again, until the next pass trims it.
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);

                        if (JTBool)
                        {
                            // The arrow for the new segment uses the same name-keyed lookup, with
                            // the _JianTou suffix.
                            JianTou[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "_JianTou" + JiGuangNumber);
                            if (JianTou[JiGuangNumber] == null)
                            {
                                JianTou[JiGuangNumber] = (GameObject)Instantiate(Resources.Load("Script_new/FireRengine_object/JianTou"));
                                JianTou[JiGuangNumber].name = gmeObjMain.name + "_JianTou" + JiGuangNumber;
                                JianTou[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                            }

                            JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor(TransColorName, JTColor);

                            // hitDistance runs from the sphere point to where the outgoing ray
                            // landed. A nonzero distance puts the arrow 0.16 along the ray and a
                            // zero distance puts it at 0.15. Size follows the usual clamp, so a
                            // zero distance gives the minimum of 0.006.
                            float hitDistance = Vector3.Distance(Hit_Point, hit.point);
                            if (hitDistance != 0)
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(0.16f);
                            else
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(0.15f);

                            float arrowScale = Mathf.Clamp(hitDistance / 25f, 0.006f, 0.016f);
                            JianTou[JiGuangNumber].transform.localScale = new Vector3(arrowScale, arrowScale, arrowScale);
                            // Aims the arrow ten units along the outgoing ray so it points the way
                            // the beam travels.
                            JianTou[JiGuangNumber].transform.LookAt(ray.GetPoint(10));
                        }

                        //YCX附加物的生成
                        if (YCXInt == YCXNumber || YCXSetBool)
                        {
                            // Reverse-direction markers are drawn at every bounce when YCXSetBool
                            // is set, and otherwise only at the bounce whose YCXNumber equals
                            // YCXInt. Here the marker is found or created by name before it is
                            // placed.
                            JiGuangFanXiang[YCXNumber] = GameObject.Find(gmeObjMain.name + "_JiGuangFanXiang_Transform" + YCXNumber);
                            if (JiGuangFanXiang[YCXNumber] == null)
                            {
                                JiGuangFanXiang[YCXNumber] = (GameObject)Instantiate(Resources.Load("Script_new/FireRengine_object/JiGuangFanXiang_Transform"));
                                JiGuangFanXiang[YCXNumber].name = gmeObjMain.name + "_JiGuangFanXiang_Transform" + YCXNumber;
                                JiGuangFanXiang[YCXNumber].transform.SetParent(ParentGamobj.transform);
                            }

                            // The marker starts at Ray_star and faces against the outgoing
                            // direction, coloured and scaled as in the flat branch.
                            FanXiangRay = new Ray(Ray_star, -inDirection);

                            foreach (Transform child in JiGuangFanXiang[YCXNumber].transform)
                            {
                                child.GetComponent<MeshRenderer>().material.color = new Color(JGColor.r, JGColor.g, JGColor.b, 1f);
                            }

                            JiGuangFanXiang[YCXNumber].transform.position = Ray_star;
                            JiGuangFanXiang[YCXNumber].transform.LookAt(FanXiangRay.GetPoint(1));
                            JiGuangFanXiang[YCXNumber].transform.localScale = new Vector3(scale * 3, scale * 3, FanXiangLength);
                        }

                        // A curved reflection also adds a pass.
                        nReflections++;
                    }
                }
            }
            else
            {
                // Later passes cast the ray left by the previous bounce.
                if (Physics.Raycast(ray, out hit, 1000, Mask))
                {
                    if (hit.collider.name == "_PingMianJing_" || hit.collider.name == "_PingMianJing_2_")
                    {
                        // The current segment starts at Ray_star, so its length is measured from
                        // there.
                        length = Vector3.Distance(Ray_star, hit.point);
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);

                        if (ShuaiJian)
                            GuangXianTMD -= length;

                        // angle is taken from inDirection, the previous pass's outgoing direction.
                        // The bisectors and the back ray R_Ray are built from it before the next
                        // step overwrites it with the reflected direction, so the order of these
                        // lines matters.
                        angle = Vector3.Angle(inDirection, hit.normal) - 90;

                        AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, (90 - angle) * Mathf.Deg2Rad * 0.5f, 0);
                        AngleRay_F = Vector3.RotateTowards(inDirection, hit.normal, 2 * angle * Mathf.Deg2Rad + (90 - angle) * Mathf.Deg2Rad * 0.5f, 0);

                        R_Ray = new Ray(hit.point, -inDirection);

                        // Same mirroring rule as pass 0, now applied to the stored direction.
                        inDirection = Vector3.RotateTowards(inDirection, hit.normal, 2 * angle * Mathf.Deg2Rad, 0);

                        // Unlike the pass-0 flat branch, this one also advances FZXNumber, so
                        // later flat bounces get normal lines and arcs.
                        JiGuangNumber++;
                        YCXNumber++;
                        FZXNumber++;

                        // Hit_Point is set to the mirror point before the cast below, so the arrow
                        // distance later equals the length of the new segment.
                        Ray_star = hit.point;
                        Hit_Point = hit.point;
                        OldNomal = hit.normal;
                        Hit_name = hit.collider.name;

                        // hit now describes the next surface, which the arrow code uses; the next
                        // pass casts this ray again.
                        ray = new Ray(Ray_star, inDirection);
                        Physics.Raycast(ray, out hit, 1000, Mask);

                        // The normal ray uses OldNomal, which was just set from this mirror's
                        // normal, and all four rays start at the mirror point.
                        Normal_Ray = new Ray(Hit_Point, OldNomal);
                        R_Half_Ray = new Ray(Hit_Point, AngleRay_R);
                        F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
                        F_Ray = new Ray(Hit_Point, inDirection);

                        // Same clamped control-point distances as in the curved branch, based on
                        // the incoming segment's length.
                        Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length * 0.25f, 0.022f, 0.11f));
                        Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos0_F = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(length * 0.25f, 0.022f, 0.11f));
                        Pos2_F = F_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));

                        // Normal line found or created and placed at the mirror point, as in the
                        // curved branch.
                        if (FZXBool)
                        {
                            NormalLine[FZXNumber] = GameObject.Find(gmeObjMain.name + "_NormalLine_Transform" + FZXNumber);
                            if (NormalLine[FZXNumber] == null)
                            {
                                NormalLine[FZXNumber] = (GameObject)Instantiate(Resources.Load("Script_new/FireRengine_object/NormalLine_Transform"));
                                NormalLine[FZXNumber].name = gmeObjMain.name + "_NormalLine_Transform" + FZXNumber;
                                NormalLine[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }

                            NormalLine[FZXNumber].transform.position = Hit_Point;
                            NormalLine[FZXNumber].transform.LookAt(Pos0_R);
                            NormalLine[FZXNumber].transform.localScale = new Vector3(scale, scale, 15);
                        }

                        // Arcs and labels as in the curved branch, indexed by the FZXNumber just
                        // advanced.
                        if (AngBool)
                        {
                            AngleLine_R[FZXNumber] = GameObject.Find(gmeObjMain.name + "_AngleLine_R" + FZXNumber);
                            if (AngleLine_R[FZXNumber] == null)
                            {
                                AngleLine_R[FZXNumber] = (GameObject)Instantiate(Resources.Load("Script_new/FireRengine_object/AngleLine_R"));
                                AngleLine_R[FZXNumber].name = gmeObjMain.name + "_AngleLine_R" + FZXNumber;
                                AngleLine_R[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }

                            // The three control points are written to controlPoints_R just before
                            // the argument-less Subline_R call.
                            AngleLineRenderer_R[FZXNumber] = AngleLine_R[FZXNumber].GetComponent<LineRenderer>();
                            AngleLineRenderer_R[FZXNumber].SetVertexCount(21);
                            controlPoints_R[0] = Pos0_R;
                            controlPoints_R[1] = Pos1_R;
                            controlPoints_R[2] = Pos2_R;
                            Subline_R();
                            AngleLineRenderer_R[FZXNumber].SetWidth(scale / 100, scale / 100);

                            R_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "_R_Text" + FZXNumber);
                            if (R_Text[FZXNumber] == null)
                            {
                                R_Text[FZXNumber] = (GameObject)Instantiate(Resources.Load("Script_new/FireRengine_object/R_Text"));
                                R_Text[FZXNumber].name = gmeObjMain.name + "_R_Text" + FZXNumber;
                                R_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(R_Text[FZXNumber], "Text").GetComponent<TextMesh>();
                            }

                            // The label sits at the middle control point and turns to face the
                            // main camera.
                            R_Text[FZXNumber].transform.position = controlPoints_R[1];
                            if (R_Text[FZXNumber].transform.parent == null)
                                R_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            R_Text[FZXNumber].transform.LookAt(Camera.main.transform);
                            R_text[FZXNumber].text = (90 - angle).ToString("0.0") + text;

                            // The outgoing-side arc and label use the F points.
                            AngleLine_F[FZXNumber] = GameObject.Find(gmeObjMain.name + "_AngleLine_F" + FZXNumber);
                            if (AngleLine_F[FZXNumber] == null)
                            {
                                AngleLine_F[FZXNumber] = (GameObject)Instantiate(Resources.Load("Script_new/FireRengine_object/AngleLine_F"));
                                AngleLine_F[FZXNumber].name = gmeObjMain.name + "_AngleLine_F" + FZXNumber;
                                AngleLine_F[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }

                            AngleLineRenderer_F[FZXNumber] = AngleLine_F[FZXNumber].GetComponent<LineRenderer>();
                            AngleLineRenderer_F[FZXNumber].SetVertexCount(21);
                            controlPoints_F[0] = Pos0_F;
                            controlPoints_F[1] = Pos1_F;
                            controlPoints_F[2] = Pos2_F;
                            Subline_F();
                            AngleLineRenderer_F[FZXNumber].SetWidth(scale / 100, scale / 100);

                            F_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "_F_Text" + FZXNumber);
                            if (F_Text[FZXNumber] == null)
                            {
                                F_Text[FZXNumber] = (GameObject)Instantiate(Resources.Load("Script_new/FireRengine_object/F_Text"));
                                F_Text[FZXNumber].name = gmeObjMain.name + "_F_Text" + FZXNumber;
                                F_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(F_Text[FZXNumber], "Text").GetComponent<TextMesh>();
                            }

                            F_Text[FZXNumber].transform.position = controlPoints_F[1];
                            if (F_Text[FZXNumber].transform.parent == null)
                                F_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            F_Text[FZXNumber].transform.LookAt(Camera.main.transform);
                            F_text[FZXNumber].text = (90 - angle).ToString("0.0") + text;
                        }

                        // The new segment starts at the flat bounce point with the usual
                        // provisional length of 1000.
                        JiGuangClone[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "_LaZhu" + JiGuangNumber);
                        if (JiGuangClone[JiGuangNumber] == null)
                        {
                            JiGuangClone[JiGuangNumber] = (GameObject)Instantiate(Resources.Load("Script_new/FireRengine_object/LaZhu_object"));
                            JiGuangClone[JiGuangNumber].name = gmeObjMain.name + "_LaZhu" + JiGuangNumber;
                            JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                        }

                        // Alpha again comes from the remaining attenuation budget, or is 1 when
                        // attenuation is off.
                        if (ShuaiJian)
                            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0, 0, 0, GuangXianTMD);
                        else
                            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0, 0, 0, 1);

                        JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor(TransColorName, JGColor);

                        JiGuangClone[JiGuangNumber].transform.position = Ray_star;

                        JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1f));

                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);

                        if (JTBool)
                        {
                            JianTou[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "_JianTou" + JiGuangNumber);
                            if (JianTou[JiGuangNumber] == null)
                            {
                                JianTou[JiGuangNumber] = (GameObject)Instantiate(Resources.Load("Script_new/FireRengine_object/JianTou"));
                                JianTou[JiGuangNumber].name = gmeObjMain.name + "_JianTou" + JiGuangNumber;
                                JianTou[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                            }

                            JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor(TransColorName, JTColor);

                            // Unlike pass 0, the arrow goes to the middle of the new segment: a
                            // next surface 0.8 away puts it at 0.4. A zero distance falls back to
                            // 0.15, and the clamp then gives the minimum size.
                            float hitDistance = Vector3.Distance(Hit_Point, hit.point);
                            if (hitDistance != 0)
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(hitDistance / 2f);
                            else
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(0.15f);

                            float arrowScale = Mathf.Clamp(hitDistance / 25f, 0.006f, 0.016f);
                            JianTou[JiGuangNumber].transform.localScale = new Vector3(arrowScale, arrowScale, arrowScale);
                            // Aims the arrow ten units along the outgoing ray.
                            JianTou[JiGuangNumber].transform.LookAt(ray.GetPoint(10));
                        }

                        if (YCXInt == YCXNumber || YCXSetBool)
                        {
                            // The marker is found or created by name as in the curved branch and
                            // placed at the bounce point.
                            JiGuangFanXiang[YCXNumber] = GameObject.Find(gmeObjMain.name + "_JiGuangFanXiang_Transform" + YCXNumber);
                            if (JiGuangFanXiang[YCXNumber] == null)
                            {
                                JiGuangFanXiang[YCXNumber] = (GameObject)Instantiate(Resources.Load("Script_new/FireRengine_object/JiGuangFanXiang_Transform"));
                                JiGuangFanXiang[YCXNumber].name = gmeObjMain.name + "_JiGuangFanXiang_Transform" + YCXNumber;
                                JiGuangFanXiang[YCXNumber].transform.SetParent(ParentGamobj.transform);
                            }

                            // It faces against the outgoing direction.
                            FanXiangRay = new Ray(Ray_star, -inDirection);

                            foreach (Transform child in JiGuangFanXiang[YCXNumber].transform)
                            {
                                child.GetComponent<MeshRenderer>().material.color = new Color(JGColor.r, JGColor.g, JGColor.b, 1f);
                            }

                            JiGuangFanXiang[YCXNumber].transform.position = Ray_star;
                            JiGuangFanXiang[YCXNumber].transform.LookAt(FanXiangRay.GetPoint(1));
                            JiGuangFanXiang[YCXNumber].transform.localScale = new Vector3(scale * 3, scale * 3, FanXiangLength);

                            // Here the recording sits inside the marker condition, so with
                            // YCXSetBool off a later flat bounce is recorded only when YCXNumber
                            // equals YCXInt. Slot JiGuangNumber - 1 again names the segment that
                            // ended on this mirror.
                            if (LaZhu_Bool)
                            {
                                LaZhu_HitName[JiGuangNumber - 1] = this.Hit_name;

                                LaZhu_LinePoint[JiGuangNumber - 1] = Ray_star;

                                LaZhu_LineXiangLiang[JiGuangNumber - 1] = -inDirection;
                            }
                        }

                        // Another pass is added for the reflected ray.
                        nReflections++;
                    }
                    else if (hit.collider.name == "_QuMianJing_")
                    {
                        // The sphere set-up is the same as in pass 0; EqualLine is still taken
                        // from the current segment object's position.
                        if (hit.collider.transform.parent.name == "LaserConcaveSurface")
                        {
                            r = hit.collider.gameObject.transform.parent.parent.GetComponent<_AoMianJing_S>().dis_QuMian;
                            a = hit.collider.gameObject.transform.parent.parent.GetComponent<_AoMianJing_S>().QLZX.transform.position.x;
                            b = hit.collider.gameObject.transform.parent.parent.GetComponent<_AoMianJing_S>().QLZX.transform.position.y;
                            c = hit.collider.gameObject.transform.parent.parent.GetComponent<_AoMianJing_S>().QLZX.transform.position.z;
                            EqualLine = Vector3.Normalize(hit.point - JiGuangClone[JiGuangNumber].transform.position);
                        }
                        else if (hit.collider.transform.parent.name == "LaserReflectionSurface")
                        {
                            r = hit.collider.gameObject.transform.parent.parent.GetComponent<_TuMianJing_S>().dis_QuMian;
                            a = hit.collider.gameObject.transform.parent.parent.GetComponent<_TuMianJing_S>().QLZX.transform.position.x;
                            b = hit.collider.gameObject.transform.parent.parent.GetComponent<_TuMianJing_S>().QLZX.transform.position.y;
                            c = hit.collider.gameObject.transform.parent.parent.GetComponent<_TuMianJing_S>().QLZX.transform.position.z;
                            EqualLine = Vector3.Normalize(JiGuangClone[JiGuangNumber].transform.position - hit.point);
                        }

                        // The line passes through the collider hit along EqualLine, as in pass 0.
                        X_0 = hit.point.x;
                        Y_0 = hit.point.y;
                        Z_0 = hit.point.z;

                        m = EqualLine.x;
                        n = EqualLine.y;
                        p = EqualLine.z;

                        B_2A = (2 * X_0 * m - 2 * a * m + 2 * Y_0 * n - 2 * n * b + 2 * Z_0 * p - 2 * p * c) / (2 * (m * m + n * n + p * p));
                        // C_A is written as the sphere term, with no division by the
                        // squared length of the direction.
                        C_A = X_0 * X_0 + Y_0 * Y_0 + Z_0 * Z_0 - 2 * X_0 * a + a * a - 2 * Y_0 * b + b * b - 2 * Z_0 * c + c * c - r * r;

                        // The terms of t_1 are swapped but it is the same root as in pass 0, and
                        // with d normalised this C_A equals the pass-0 form.
                        t_1 = Mathf.Sqrt(B_2A * B_2A - C_A) - B_2A;
                        t_2 = -B_2A - Mathf.Sqrt(B_2A * B_2A - C_A);

                        X1 = X_0 + m * t_1;
                        Y1 = Y_0 + n * t_1;
                        Z1 = Z_0 + p * t_1;

                        X2 = X_0 + m * t_2;
                        Y2 = Y_0 + n * t_2;
                        Z2 = Z_0 + p * t_2;


                        // The root nearer the collider hit is kept; a tie goes to the first root.
                        Dis_1 = Vector3.Distance(hit.point, new Vector3(X1, Y1, Z1));
                        Dis_2 = Vector3.Distance(hit.point, new Vector3(X2, Y2, Z2));

                        if (Dis_1 <= Dis_2)
                        {
                            HitPoint = new Vector3(X1, Y1, Z1);
                        }
                        else
                        {
                            HitPoint = new Vector3(X2, Y2, Z2);
                        }

                        // Measured from the segment object's position, which after a curved bounce
                        // can differ from Ray_star.
                        length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);

                        if (ShuaiJian)
                            GuangXianTMD -= length;

                        // toHitPoint runs from Ray_star to the sphere point.
                        Vector3 toHitPoint = HitPoint - Ray_star;

                        if (hit.collider.transform.parent.name == "LaserConcaveSurface")
                            Normal = hit.collider.gameObject.transform.position - HitPoint;
                        else if (hit.collider.transform.parent.name == "LaserReflectionSurface")
                            Normal = HitPoint - hit.collider.gameObject.transform.position;

                        // Same mirroring rule, about the normal built from the collider object's
                        // position.
                        angle = Vector3.Angle(toHitPoint, Normal) - 90;
                        inDirection = Vector3.RotateTowards(toHitPoint, Normal, 2 * angle * Mathf.Deg2Rad, 0);

                        // The counters advance before the arc objects are looked up, so these arcs
                        // use the new FZXNumber.
                        JiGuangNumber++;
                        YCXNumber++;
                        FZXNumber++;

                        // The bisectors are built as in pass 0, 22.5° either side of the normal at
                        // 45° incidence.
                        AngleRay_R = Vector3.RotateTowards(-toHitPoint, Normal, (90 - angle) * Mathf.Deg2Rad * 0.5f, 0);
                        AngleRay_F = Vector3.RotateTowards(toHitPoint, Normal, 2 * angle * Mathf.Deg2Rad + (90 - angle) * Mathf.Deg2Rad * 0.5f, 0);

                        Normal_Ray = new Ray(HitPoint, Normal);
                        R_Half_Ray = new Ray(HitPoint, AngleRay_R);
                        R_Ray = new Ray(HitPoint, -toHitPoint);
                        F_Half_Ray = new Ray(HitPoint, AngleRay_F);
                        F_Ray = new Ray(HitPoint, inDirection);

                        // Same clamped control-point distances.
                        Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length * 0.25f, 0.022f, 0.11f));
                        Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos0_F = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(length * 0.25f, 0.022f, 0.11f));
                        Pos2_F = F_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));

                        // Normal line placed at the sphere point.
                        if (FZXBool)
                        {
                            NormalLine[FZXNumber] = GameObject.Find(gmeObjMain.name + "_NormalLine_Transform" + FZXNumber);
                            if (NormalLine[FZXNumber] == null)
                            {
                                NormalLine[FZXNumber] = (GameObject)Instantiate(Resources.Load("Script_new/FireRengine_object/NormalLine_Transform"));
                                NormalLine[FZXNumber].name = gmeObjMain.name + "_NormalLine_Transform" + FZXNumber;
                                NormalLine[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }

                            NormalLine[FZXNumber].transform.position = HitPoint;
                            NormalLine[FZXNumber].transform.LookAt(Pos0_R);
                            NormalLine[FZXNumber].transform.localScale = new Vector3(scale, scale, 15);
                        }

                        // Arcs and labels as in the other branches.
                        if (AngBool)
                        {
                            AngleLine_R[FZXNumber] = GameObject.Find(gmeObjMain.name + "_AngleLine_R" + FZXNumber);
                            if (AngleLine_R[FZXNumber] == null)
                            {
                                AngleLine_R[FZXNumber] = (GameObject)Instantiate(Resources.Load("Script_new/FireRengine_object/AngleLine_R"));
                                AngleLine_R[FZXNumber].name = gmeObjMain.name + "_AngleLine_R" + FZXNumber;
                                AngleLine_R[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }

                            AngleLineRenderer_R[FZXNumber] = AngleLine_R[FZXNumber].GetComponent<LineRenderer>();
                            AngleLineRenderer_R[FZXNumber].SetVertexCount(21);
                            controlPoints_R[0] = Pos0_R;
                            controlPoints_R[1] = Pos1_R;
                            controlPoints_R[2] = Pos2_R;
                            Subline_R();
                            AngleLineRenderer_R[FZXNumber].SetWidth(scale / 100, scale / 100);

                            R_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "_R_Text" + FZXNumber);
                            if (R_Text[FZXNumber] == null)
                            {
                                R_Text[FZXNumber] = (GameObject)Instantiate(Resources.Load("Script_new/FireRengine_object/R_Text"));
                                R_Text[FZXNumber].name = gmeObjMain.name + "_R_Text" + FZXNumber;
                                R_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(R_Text[FZXNumber], "Text").GetComponent<TextMesh>();
                            }

                            // The label sits at the middle control point and faces the main
                            // camera.
                            R_Text[FZXNumber].transform.position = controlPoints_R[1];
                            if (R_Text[FZXNumber].transform.parent == null)
                                R_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            R_Text[FZXNumber].transform.LookAt(Camera.main.transform);
                            R_text[FZXNumber].text = (90 - angle).ToString("0.0") + text;

                            AngleLine_F[FZXNumber] = GameObject.Find(gmeObjMain.name + "_AngleLine_F" + FZXNumber);
                            if (AngleLine_F[FZXNumber] == null)
                            {
                                AngleLine_F[FZXNumber] = (GameObject)Instantiate(Resources.Load("Script_new/FireRengine_object/AngleLine_F"));
                                AngleLine_F[FZXNumber].name = gmeObjMain.name + "_AngleLine_F" + FZXNumber;
                                AngleLine_F[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }

                            AngleLineRenderer_F[FZXNumber] = AngleLine_F[FZXNumber].GetComponent<LineRenderer>();
                            AngleLineRenderer_F[FZXNumber].SetVertexCount(21);
                            controlPoints_F[0] = Pos0_F;
                            controlPoints_F[1] = Pos1_F;
                            controlPoints_F[2] = Pos2_F;
                            Subline_F();
                            AngleLineRenderer_F[FZXNumber].SetWidth(scale / 100, scale / 100);

                            // The outgoing-side label shows the same value.
                            F_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "_F_Text" + FZXNumber);
                            if (F_Text[FZXNumber] == null)
                            {
                                F_Text[FZXNumber] = (GameObject)Instantiate(Resources.Load("Script_new/FireRengine_object/F_Text"));
                                F_Text[FZXNumber].name = gmeObjMain.name + "_F_Text" + FZXNumber;
                                F_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(F_Text[FZXNumber], "Text").GetComponent<TextMesh>();
                            }

                            F_Text[FZXNumber].transform.position = controlPoints_F[1];
                            if (F_Text[FZXNumber].transform.parent == null)
                                F_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            F_Text[FZXNumber].transform.LookAt(Camera.main.transform);
                            F_text[FZXNumber].text = (90 - angle).ToString("0.0") + text;
                        }

                        // This time the outgoing ray starts at the sphere point, while Hit_Point
                        // holds the collider hit. The new segment below is placed at Hit_Point but
                        // aimed one unit along the ray from HitPoint.
                        Ray_star = HitPoint;
                        Hit_Point = hit.point;

                        ray = new Ray(Ray_star, inDirection);
                        // The result is ignored; hit now describes the next surface and is used
                        // for the arrow.
                        Physics.Raycast(ray, out hit, 1000, Mask);

                        // The next segment is found or created by name.
                        JiGuangClone[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "_LaZhu" + JiGuangNumber);
                        if (JiGuangClone[JiGuangNumber] == null)
                        {
                            JiGuangClone[JiGuangNumber] = (GameObject)Instantiate(Resources.Load("Script_new/FireRengine_object/LaZhu_object"));
                            JiGuangClone[JiGuangNumber].name = gmeObjMain.name + "_LaZhu" + JiGuangNumber;
                            JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                        }

                        // Alpha is the remaining attenuation budget, or 1 when attenuation is off.
                        if (ShuaiJian)
                            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0, 0, 0, GuangXianTMD);
                        else
                            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0, 0, 0, 1);

                        JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor(TransColorName, JGColor);

                        JiGuangClone[JiGuangNumber].transform.position = Hit_Point;

                        JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1f));

                        // Provisional length of 1000.
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);

                        if (JTBool)
                        {
                            JianTou[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "_JianTou" + JiGuangNumber);
                            if (JianTou[JiGuangNumber] == null)
                            {
                                JianTou[JiGuangNumber] = (GameObject)Instantiate(Resources.Load("Script_new/FireRengine_object/JianTou"));
                                JianTou[JiGuangNumber].name = gmeObjMain.name + "_JianTou" + JiGuangNumber;
                                JianTou[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                            }

                            JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor(TransColorName, JTColor);

                            // Distance from the collider hit to the next surface, with the arrow
                            // placed halfway along the ray by that amount.
                            float hitDistance = Vector3.Distance(Hit_Point, hit.point);
                            if (hitDistance != 0)
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(hitDistance / 2f);
                            else
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(0.15f);

                            // The arrow is sized within the usual 0.006 to 0.016 range.
                            float arrowScale = Mathf.Clamp(hitDistance / 25f, 0.006f, 0.016f);
                            JianTou[JiGuangNumber].transform.localScale = new Vector3(arrowScale, arrowScale, arrowScale);
                            JianTou[JiGuangNumber].transform.LookAt(ray.GetPoint(10));
                        }

                        if (YCXInt == YCXNumber || YCXSetBool)
                        {
                            // The marker is drawn under the same YCXInt/YCXSetBool condition, at
                            // the sphere point.
                            JiGuangFanXiang[YCXNumber] = GameObject.Find(gmeObjMain.name + "_JiGuangFanXiang_Transform" + YCXNumber);
                            if (JiGuangFanXiang[YCXNumber] == null)
                            {
                                JiGuangFanXiang[YCXNumber] = (GameObject)Instantiate(Resources.Load("Script_new/FireRengine_object/JiGuangFanXiang_Transform"));
                                JiGuangFanXiang[YCXNumber].name = gmeObjMain.name + "_JiGuangFanXiang_Transform" + YCXNumber;
                                JiGuangFanXiang[YCXNumber].transform.SetParent(ParentGamobj.transform);
                            }

                            FanXiangRay = new Ray(Ray_star, -inDirection);

                            foreach (Transform child in JiGuangFanXiang[YCXNumber].transform)
                            {
                                child.GetComponent<MeshRenderer>().material.color = new Color(JGColor.r, JGColor.g, JGColor.b, 1f);
                            }

                            // The marker is placed and scaled as in the other branches.
                            JiGuangFanXiang[YCXNumber].transform.position = Ray_star;
                            JiGuangFanXiang[YCXNumber].transform.LookAt(FanXiangRay.GetPoint(1));
                            JiGuangFanXiang[YCXNumber].transform.localScale = new Vector3(scale * 3, scale * 3, FanXiangLength);
                        }

                        // Another pass is added for the curved reflection.
                        nReflections++;
                    }
                    else if (hit.collider.name == "_terrain_" ||
                        hit.collider.name == "_seaside_01_" ||
                        hit.collider.name == "_seapierpilling_" ||
                        hit.collider.name == "_wall_" ||
                        hit.collider.name == "_roof_01_" ||
                        hit.collider.name == "_mountain_decal_02_2" ||
                        hit.collider.name == "_mountainroad_01_" ||
                        hit.collider.name == "_object_08_" ||
                        hit.collider.name == "_object_09_" ||
                        hit.collider.name.StartsWith("_Q_", System.StringComparison.Ordinal))
                    {
                        // Scenery colliders, matched by exact name or by the ordinal prefix "_Q_",
                        // hand off to ZheSheLine with the current start point. No pass is added,
                        // so the loop ends after this one.
                        ZheSheLine(Ray_star);
                    }
                    else
                    {
                        // Any other collider stops the beam: the current segment ends on that
                        // surface and no pass is added.
                        length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                    }
                }
                else
                {
                    // Nothing was hit within 1000 units, so the segment stays at full length and
                    // the arrow gets a fixed size of 0.015.
                    JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);

                    if (JTBool)
                        JianTou[JiGuangNumber].transform.localScale = new Vector3(0.015f, 0.015f, 0.015f);
                }
            }

            // Clamping after every pass caps the count at 30, so a beam bouncing back and forth
            // between mirrors stops after 30 passes. The lower bound of 1 changes nothing, because
            // the count only grows.
            nReflections = Mathf.Clamp(nReflections, 1, 30);
        }
    }
}
