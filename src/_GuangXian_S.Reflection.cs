/*
 * Traces a light beam through a chain of mirror bounces and keeps scene objects in step with it.
 * Each bounce gets a beam segment, and can also get an arrow, a normal line, two angle arcs with
 * labels, and a reversed extension line. FanSheLine loops while its bound, nReflections, keeps
 * growing: each flat or curved mirror hit adds one, and the bound is clamped to 30. The loop
 * therefore ends at the first pass that hits nothing reflective, hands off to ZheSheLine, or
 * reaches 30 passes. The fields ray, hit, Ray_star, Hit_Point, inDirection, length and angle carry
 * the beam from pass to pass. The counters JiGuangNumber, YCXNumber and FZXNumber index the
 * per-bounce object arrays; they are advanced here but never reset. Every helper object is looked
 * up by a name built from gmeObjMain.name, a name field and an index, and is created from a
 * Resources prefab under ParentGamobj only when absent, so repeated calls reuse the same objects.
 */
using System;
using UnityEngine;

public partial class _GuangXian_S : MonoBehaviour {

    /// <summary>
    /// Rebuilds the whole bounce chain from the current ray. The segment at JiGuangNumber is
    /// treated as the incoming beam, so JiGuangClone[JiGuangNumber] must already hold an object on
    /// entry, and so must JianTou[JiGuangNumber] when JTBool is set. The first pass reads their
    /// transforms before anything is created.
    /// </summary>
    public void FanSheLine()
    {
        // The bound is reset so that each call starts with exactly one pass. Further passes exist
        // only because a reflection branch adds one to nReflections during the pass before.
        nReflections = 1;
        for (int i = 0; i < nReflections; i++)
        {
            // The first pass also trims and re-aims the arrow of the incoming segment, and it
            // measures the beam direction from that segment object's position rather than from
            // Ray_star. This branch has no case for ring mirrors, other colliders or a miss. In
            // those cases nothing changes and the loop stops after this pass.
            if (i == 0)
            {
                // Casts up to 1000 units against Mask. The hit is stored in the shared field, so
                // later steps, and the next pass, can read and overwrite it.
                if (Physics.Raycast(ray, out hit, 1000f, Mask))
                {
                    if (hit.collider.name == "PingMian" || hit.collider.name == "PingMianJing")
                    {
                        // The incoming segment is shortened to end exactly at the mirror. For
                        // example, a segment whose object sits at the origin, hitting at (0, 0,
                        // 2), gets a z scale of 2. Until this line it carried the provisional 1000
                        // length.
                        length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                        if (ShuaiJian)
                        {
                            // With attenuation on, half of each travelled length is taken off the
                            // transparency value. For example, 1.0 after a 0.6 segment becomes
                            // 0.7. That value then becomes the alpha of the next segment's colour
                            // further down.
                            GuangXianTMD -= length / 2f;
                        }
                        if (JTBool)
                        {
                            // The arrow may have been hidden elsewhere, so it is switched back on
                            // before it is moved.
                            if (!JianTou[JiGuangNumber].activeSelf)
                            {
                                JianTou[JiGuangNumber].SetActive(true);
                            }
                            // For segments of at least 0.1 the arrow sits 0.1 short of the hit
                            // point. Shorter segments put it at a quarter of their length, so the
                            // arrow never lands behind the ray origin. For example, 0.08 gives
                            // 0.02 from the start.
                            if (length < 0.1f)
                            {
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(length / 4f);
                            }
                            else
                            {
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(length - 0.1f);
                            }
                            // The arrow size follows the segment length, divided by 25 and
                            // clamped. A length of 0.1 gives 0.004, raised to 0.006; 0.3 gives
                            // 0.012; 1.0 gives 0.04, lowered to 0.016.
                            float scale_jiantou = Mathf.Clamp(length / 25f, 0.006f, 0.016f);
                            JianTou[JiGuangNumber].transform.localScale = new Vector3(scale_jiantou, scale_jiantou, scale_jiantou);
                            JianTou[JiGuangNumber].transform.LookAt(hit.point);
                            JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_Color", JTColor);
                        }

                        // The incoming direction is not normalised. RotateTowards is called with a
                        // magnitude delta of 0, so inDirection keeps this vector's length, and
                        // only its direction matters once it is put in a Ray.
                        Vector3 lineDir = hit.point - JiGuangClone[JiGuangNumber].transform.position;
                        // Vector3.Angle returns 0 to 180 degrees. A beam entering at θ from the
                        // normal makes 180 − θ with the outward normal, so angle becomes 90 − θ
                        // and 90 − angle gives θ back for the labels. For example, θ = 30 gives
                        // Angle 150 and angle 60.
                        angle = Vector3.Angle(lineDir, hit.normal) - 90f;
                        // The reflection comes from rotating the incoming direction toward the
                        // normal by 2·angle. For θ = 30 that is 120 degrees, which turns the
                        // 150-degree gap into 30 degrees on the other side of the normal: the
                        // mirrored ray.
                        inDirection = Vector3.RotateTowards(lineDir, hit.normal, 2f * angle * Mathf.Deg2Rad, 0f);
                        // Ray_star and Hit_Point both take the bounce point on a flat mirror. The
                        // normal and collider name are saved because hit is about to be
                        // overwritten by the next cast, and the arcs and LaZhu records still need
                        // this bounce's values.
                        Ray_star = hit.point;
                        Hit_Point = hit.point;
                        OldNomal = hit.normal;
                        Hit_name = hit.collider.name;
                        // The three counters move together, so the new segment, arrow, normal
                        // line, arcs and extension all use the next index. After this,
                        // JiGuangNumber − 1 is the incoming segment.
                        JiGuangNumber++;
                        YCXNumber++;
                        FZXNumber++;
                        ray = new Ray(Ray_star, inDirection);
                        // The return value is ignored, but the cast refreshes hit with the next
                        // surface along the reflected ray. From here on, hit no longer describes
                        // this mirror, which is why OldNomal is used below. The new arrow's
                        // headDistance depends on this refreshed hit.
                        Physics.Raycast(ray, out hit, 1000f, Mask);

                        // -lineDir points back toward the source at θ from the normal. Rotating it
                        // by θ/2 gives the bisector of the incidence angle, where the R arc's
                        // middle point and label sit. For θ = 30, the bisector is 15 degrees from
                        // the normal.
                        AngleRay_R = Vector3.RotateTowards(-lineDir, OldNomal, (90f - angle) * Mathf.Deg2Rad / 2f, 0f);
                        // This first applies the same 2·angle rotation that produces the reflected
                        // ray, then adds half the incidence angle. The result is the bisector
                        // between the reflected ray and the normal, used for the F arc and label.
                        // It must match the inDirection rotation above, or the arc will not touch
                        // the outgoing beam.
                        AngleRay_F = Vector3.RotateTowards(lineDir, OldNomal, 2f * angle * Mathf.Deg2Rad + (90f - angle) * Mathf.Deg2Rad / 2f, 0f);
                        // All five rays start at the bounce point. Each one supplies one control
                        // point for an arc, at a distance along its direction.
                        Normal_Ray = new Ray(Hit_Point, OldNomal);
                        R_Half_Ray = new Ray(Hit_Point, AngleRay_R);
                        R_Ray = new Ray(Hit_Point, -lineDir);
                        F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
                        F_Ray = new Ray(Hit_Point, inDirection);
                        // The legs of the arcs are placed at length/5, clamped to 0.02..0.1, and
                        // the middle at length/4, clamped to 0.022..0.11, so the middle point
                        // bulges slightly outward. A length of 0.3 gives 0.06 and 0.075; a length
                        // of 2 gives 0.1 and 0.11. Pos0_F equals Pos0_R, since both use the same
                        // ray and distance.
                        Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 4f, 0.022f, 0.11f));
                        Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos0_F = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(length / 4f, 0.022f, 0.11f));
                        Pos2_F = F_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));

                        // The normal line is drawn only when FZXBool is set. It is keyed by
                        // FZXNumber, so each bounce has its own line.
                        if (FZXBool)
                        {
                            // Objects are looked up by name first, so a rerun of this method moves
                            // the existing object instead of creating a duplicate. The name
                            // combines gmeObjMain.name, the kind's name field and the index.
                            NormalLine[FZXNumber] = GameObject.Find(gmeObjMain.name + NormalLine_Name + FZXNumber);
                            if (NormalLine[FZXNumber] == null)
                            {
                                NormalLine[FZXNumber] = Instantiate(Resources.Load("Prefab/Normallines")) as GameObject;
                                NormalLine[FZXNumber].name = gmeObjMain.name + NormalLine_Name + FZXNumber;
                                NormalLine[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            NormalLine[FZXNumber].transform.position = Hit_Point;
                            // The line starts at the bounce point and is aimed at Pos0_R, a point
                            // along the normal, so its forward axis lies on the normal. The z
                            // scale is set to a fixed 15.
                            NormalLine[FZXNumber].transform.LookAt(Pos0_R);
                            NormalLine[FZXNumber].transform.localScale = new Vector3(scale, scale, 15f);
                        }

                        // AngBool controls both arcs and both labels together. The incidence side
                        // is R and the reflection side is F.
                        if (AngBool)
                        {
                            AngleLine_R[FZXNumber] = GameObject.Find(gmeObjMain.name + AngleLine_Name + FZXNumber);
                            if (AngleLine_R[FZXNumber] == null)
                            {
                                AngleLine_R[FZXNumber] = Instantiate(Resources.Load("Prefab/AngleLines")) as GameObject;
                                AngleLine_R[FZXNumber].name = gmeObjMain.name + AngleLine_Name + FZXNumber;
                                AngleLine_R[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            // The LineRenderer is fetched again on every call, and 21 vertices are
                            // reserved before Subline_R is called.
                            AngleLineRenderer_R[FZXNumber] = AngleLine_R[FZXNumber].GetComponent<LineRenderer>();
                            AngleLineRenderer_R[FZXNumber].SetVertexCount(21);
                            // Subline_R takes no arguments, so the three R control points are
                            // written into the shared array immediately before the call.
                            controlPoints_R[0] = Pos0_R;
                            controlPoints_R[1] = Pos1_R;
                            controlPoints_R[2] = Pos2_R;
                            Subline_R();
                            // The arc width follows the beam scale; for example, scale 0.5 gives a
                            // width of 0.005 at both ends.
                            AngleLineRenderer_R[FZXNumber].SetWidth(scale / 100f, scale / 100f);

                            // R_text[FZXNumber] is assigned only when the label object is newly
                            // created. A label found by name relies on the TextMesh stored by the
                            // call that created it.
                            R_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + TextLine_Name + FZXNumber);
                            if (R_Text[FZXNumber] == null)
                            {
                                R_Text[FZXNumber] = Instantiate(Resources.Load("Prefab/MyText")) as GameObject;
                                R_Text[FZXNumber].name = gmeObjMain.name + TextLine_Name + FZXNumber;
                                R_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(R_Text[FZXNumber], "myText").GetComponent<TextMesh>();
                            }
                            // The label sits on the arc's middle control point and is reparented
                            // only if it has no parent yet. It is turned toward the main camera
                            // every call so it stays readable.
                            R_Text[FZXNumber].transform.position = controlPoints_R[1];
                            if (R_Text[FZXNumber].transform.parent == null)
                            {
                                R_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            R_Text[FZXNumber].transform.LookAt(Camera.main.transform);
                            // The label shows θ, which is 90 − angle, with one decimal, followed
                            // by the text suffix. For example, angle 60 shows "30.0" plus text.
                            R_text[FZXNumber].text = (90f - angle).ToString("F1") + text;

                            // The F arc repeats the R steps with its own prefab and name field.
                            // Its control points come from the reflected side, and its label
                            // prints the same value as the R label.
                            AngleLine_F[FZXNumber] = GameObject.Find(gmeObjMain.name + AngleLine_F_Name + FZXNumber);
                            if (AngleLine_F[FZXNumber] == null)
                            {
                                AngleLine_F[FZXNumber] = Instantiate(Resources.Load("Prefab/AngleLines_F")) as GameObject;
                                AngleLine_F[FZXNumber].name = gmeObjMain.name + AngleLine_F_Name + FZXNumber;
                                AngleLine_F[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            AngleLineRenderer_F[FZXNumber] = AngleLine_F[FZXNumber].GetComponent<LineRenderer>();
                            AngleLineRenderer_F[FZXNumber].SetVertexCount(21);
                            controlPoints_F[0] = Pos0_F;
                            controlPoints_F[1] = Pos1_F;
                            controlPoints_F[2] = Pos2_F;
                            Subline_F();
                            AngleLineRenderer_F[FZXNumber].SetWidth(scale / 100f, scale / 100f);

                            F_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + TextLine_F_Name + FZXNumber);
                            if (F_Text[FZXNumber] == null)
                            {
                                F_Text[FZXNumber] = Instantiate(Resources.Load("Prefab/MyText_F")) as GameObject;
                                F_Text[FZXNumber].name = gmeObjMain.name + TextLine_F_Name + FZXNumber;
                                F_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(F_Text[FZXNumber], "myText").GetComponent<TextMesh>();
                            }
                            F_Text[FZXNumber].transform.position = controlPoints_F[1];
                            if (F_Text[FZXNumber].transform.parent == null)
                            {
                                F_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            F_Text[FZXNumber].transform.LookAt(Camera.main.transform);
                            F_text[FZXNumber].text = (90f - angle).ToString("F1") + text;
                        }

                        // The outgoing segment uses the already advanced JiGuangNumber, so it
                        // never overwrites the incoming segment just trimmed above.
                        JiGuangClone[JiGuangNumber] = GameObject.Find(gmeObjMain.name + JiGuangClone_Name + JiGuangNumber);
                        if (JiGuangClone[JiGuangNumber] == null)
                        {
                            JiGuangClone[JiGuangNumber] = Instantiate(Resources.Load("Prefab/LightLine_Clone")) as GameObject;
                            JiGuangClone[JiGuangNumber].name = gmeObjMain.name + JiGuangClone_Name + JiGuangNumber;
                            JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                        }
                        // FuSeMat replaces the whole material. Otherwise the material keeps its
                        // shader, and its colour alpha follows the attenuation value when
                        // ShuaiJian is on, or stays 1 when it is off.
                        if (IsFuSe)
                        {
                            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material = FuSeMat;
                        }
                        else
                        {
                            if (ShuaiJian)
                            {
                                JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, GuangXianTMD);
                            }
                            else
                            {
                                JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, 1f);
                            }
                            // _Color takes its RGB from JGColor. Its alpha is the running
                            // GuangXianTMD under attenuation, or JGColor's own alpha otherwise.
                            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(JGColor.r, JGColor.g, JGColor.b, ShuaiJian ? GuangXianTMD : JGColor.a));
                        }
                        // The new segment starts at the bounce, is aimed one unit along the
                        // reflected ray, and gets a provisional length of 1000. The next pass
                        // trims it to the next surface. If nothing is hit, the miss branch leaves
                        // it at 1000.
                        JiGuangClone[JiGuangNumber].transform.position = Ray_star;
                        JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1f));
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);

                        if (JTBool)
                        {
                            // The outgoing segment's arrow uses the same find-or-create pattern
                            // and the same index as the segment it rides on.
                            JianTou[JiGuangNumber] = GameObject.Find(gmeObjMain.name + JianTou_Name + JiGuangNumber);
                            if (JianTou[JiGuangNumber] == null)
                            {
                                JianTou[JiGuangNumber] = Instantiate(Resources.Load("Prefab/LightHead_Clone")) as GameObject;
                                JianTou[JiGuangNumber].name = gmeObjMain.name + JianTou_Name + JiGuangNumber;
                                JianTou[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            if (IsFuSe)
                            {
                                JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material = FuSeMat;
                            }
                            else
                            {
                                JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_Color", JTColor);
                            }
                            // The arrow is placed halfway between this bounce and the next surface
                            // that the refreshed hit reports. A distance of exactly zero falls
                            // back to a fixed 0.15 along the ray. The size uses the same clamp as
                            // the first-pass arrow, so a zero distance gives the minimum 0.006.
                            float headDistance = Vector3.Distance(Hit_Point, hit.point);
                            if (headDistance != 0f)
                            {
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(headDistance / 2f);
                            }
                            else
                            {
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(0.15f);
                            }
                            float scale_jiantou = Mathf.Clamp(headDistance / 25f, 0.006f, 0.016f);
                            JianTou[JiGuangNumber].transform.localScale = new Vector3(scale_jiantou, scale_jiantou, scale_jiantou);
                            // Aiming at a point 10 units along the ray points the arrow along the
                            // outgoing direction, independent of where it was placed.
                            JianTou[JiGuangNumber].transform.LookAt(ray.GetPoint(10f));
                        }

                        // The reversed extension is drawn only at the bounce whose just-advanced
                        // YCXNumber equals YCXInt, or at every bounce when YCXSetBool is set.
                        if (YCXInt == YCXNumber || YCXSetBool)
                        {
                            JiGuangFanXiang[YCXNumber] = GameObject.Find(gmeObjMain.name + FanXiang_Name + YCXNumber);
                            // The prefab depends on IsFuSe only at creation. An extension found by
                            // name keeps its prefab, although the loop below still swaps its
                            // children's materials each call.
                            if (JiGuangFanXiang[YCXNumber] == null)
                            {
                                if (IsFuSe)
                                {
                                    JiGuangFanXiang[YCXNumber] = Instantiate(Resources.Load("Prefab/Fan_LightLine_FuSe")) as GameObject;
                                }
                                else
                                {
                                    JiGuangFanXiang[YCXNumber] = Instantiate(Resources.Load("Prefab/Fan_LightLine_Clone")) as GameObject;
                                }
                                JiGuangFanXiang[YCXNumber].name = gmeObjMain.name + FanXiang_Name + YCXNumber;
                                JiGuangFanXiang[YCXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            // The extension points opposite to the outgoing beam, from the bounce
                            // point back behind the mirror.
                            FanXiangRay = new Ray(Ray_star, -inDirection);
                            // Every child of the extension object is expected to carry a
                            // MeshRenderer. Its colour is forced fully opaque whatever the
                            // attenuation.
                            foreach (Transform child in JiGuangFanXiang[YCXNumber].transform)
                            {
                                if (IsFuSe)
                                {
                                    child.GetComponent<MeshRenderer>().material = FuSeMat;
                                }
                                else
                                {
                                    child.GetComponent<MeshRenderer>().material.color = new Color(JGColor.r, JGColor.g, JGColor.b, 1f);
                                }
                            }
                            JiGuangFanXiang[YCXNumber].transform.position = Ray_star;
                            JiGuangFanXiang[YCXNumber].transform.LookAt(FanXiangRay.GetPoint(1f));
                            // The extension is three times thicker than the beam, and its length
                            // is FanXiangLength rather than a measured distance.
                            JiGuangFanXiang[YCXNumber].transform.localScale = new Vector3(scale * 3f, scale * 3f, FanXiangLength);

                            // Slot JiGuangNumber − 1, the incoming segment's index, records the
                            // mirror name, the bounce point and the reversed outgoing direction.
                            // Records are written only when the extension block above runs.
                            if (LaZhu_Bool)
                            {
                                LaZhu_HitName[JiGuangNumber - 1] = Hit_name;
                                LaZhu_LinePoint[JiGuangNumber - 1] = Ray_star;
                                LaZhu_LineXiangLiang[JiGuangNumber - 1] = -inDirection;
                            }
                        }
                        // Adding one keeps the loop going for another pass, which will trim the
                        // new segment and handle whatever surface it reaches.
                        nReflections++;
                    }
                    else if (hit.collider.name == "QuMian")
                    {
                        // Curved mirrors are told apart by the collider's parent name. The script
                        // holding the sphere radius (dis_QuMian) and centre (QLZX) sits on the
                        // grandparent. A parent with any other name leaves r, a, b, c and
                        // EqualLine at their earlier values.
                        if (hit.collider.transform.parent.name == "AoMianJing")
                        {
                            _AoMianJing_S aoMianJing = hit.collider.gameObject.transform.parent.parent.GetComponent<_AoMianJing_S>();
                            r = aoMianJing.dis_QuMian;
                            a = aoMianJing.QLZX.transform.position.x;
                            b = aoMianJing.QLZX.transform.position.y;
                            c = aoMianJing.QLZX.transform.position.z;
                            // The concave case uses the direction from the segment start to the
                            // hit, and the convex case uses the reverse. Reversing the direction
                            // only negates both roots t below, so the two points found on the line
                            // are the same either way.
                            EqualLine = Vector3.Normalize(hit.point - JiGuangClone[JiGuangNumber].transform.position);
                        }
                        else if (hit.collider.transform.parent.name == "TuMianJing")
                        {
                            _TuMianJing_S tuMianJing = hit.collider.gameObject.transform.parent.parent.GetComponent<_TuMianJing_S>();
                            r = tuMianJing.dis_QuMian;
                            a = tuMianJing.QLZX.transform.position.x;
                            b = tuMianJing.QLZX.transform.position.y;
                            c = tuMianJing.QLZX.transform.position.z;
                            EqualLine = Vector3.Normalize(JiGuangClone[JiGuangNumber].transform.position - hit.point);
                        }
                        // The beam is written as a line, point (X_0, Y_0, Z_0) + t·(m, n, p),
                        // through the collider's hit point, ready to be intersected with the
                        // sphere of radius r around (a, b, c).
                        X_0 = hit.point.x;
                        Y_0 = hit.point.y;
                        Z_0 = hit.point.z;
                        m = EqualLine.x;
                        n = EqualLine.y;
                        p = EqualLine.z;
                        // Putting the line into |P − centre|² = r² gives a quadratic in t. B_2A is
                        // half the linear coefficient over the square coefficient: d·(P0 − centre)
                        // / (d·d).
                        B_2A = (2f * X_0 * m - 2f * a * m + 2f * Y_0 * n - 2f * n * b + 2f * Z_0 * p - 2f * p * c) / (2f * (m * m + n * n + p * p));
                        // C_A is the constant term over the square coefficient: (|P0 − centre|² −
                        // r²) / (d·d). Because EqualLine is normalised, d·d is 1.
                        C_A = (X_0 * X_0 + Y_0 * Y_0 + Z_0 * Z_0 - 2f * X_0 * a - 2f * Y_0 * b - 2f * Z_0 * c + a * a + b * b + c * c - r * r) / (m * m + n * n + p * p);
                        // These are the two roots, −B/2A ± √((B/2A)² − C/A). For example, a hit at
                        // the origin on a sphere of radius 1 centred at (0, 0, 1), with d = (0, 0,
                        // 1), gives B_2A = −1 and C_A = 0, so t is 2 or 0.
                        t_1 = -B_2A + Mathf.Sqrt(B_2A * B_2A - C_A);
                        t_2 = -B_2A - Mathf.Sqrt(B_2A * B_2A - C_A);
                        X1 = X_0 + m * t_1;
                        Y1 = Y_0 + n * t_1;
                        Z1 = Z_0 + p * t_1;
                        X2 = X_0 + m * t_2;
                        Y2 = Y_0 + n * t_2;
                        Z2 = Z_0 + p * t_2;
                        // Each root is turned into a point and measured against the collider's
                        // hit. In the example above the distances are 2 and 0, so the point at t =
                        // 0 is chosen.
                        Dis_1 = Vector3.Distance(hit.point, new Vector3(X1, Y1, Z1));
                        Dis_2 = Vector3.Distance(hit.point, new Vector3(X2, Y2, Z2));
                        // The root nearest the collider's hit is kept, which places the physics
                        // hit onto the sphere. If the line misses the sphere, the square root
                        // gives NaN, both comparisons are false, and HitPoint keeps its earlier
                        // value.
                        if (Dis_1 <= Dis_2)
                        {
                            HitPoint = new Vector3(X1, Y1, Z1);
                        }
                        else if (Dis_1 > Dis_2)
                        {
                            HitPoint = new Vector3(X2, Y2, Z2);
                        }

                        // The length is still measured to the collider's hit point, not to the
                        // solved HitPoint. The trimmed segment therefore ends where physics found
                        // the surface.
                        length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                        if (ShuaiJian)
                        {
                            GuangXianTMD -= length / 2f;
                        }
                        // The incoming arrow is handled exactly as for a flat mirror, based on the
                        // collider-point length.
                        if (JTBool)
                        {
                            if (!JianTou[JiGuangNumber].activeSelf)
                            {
                                JianTou[JiGuangNumber].SetActive(true);
                            }
                            if (length < 0.1f)
                            {
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(length / 4f);
                            }
                            else
                            {
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(length - 0.1f);
                            }
                            float scale_jiantou = Mathf.Clamp(length / 25f, 0.006f, 0.016f);
                            JianTou[JiGuangNumber].transform.localScale = new Vector3(scale_jiantou, scale_jiantou, scale_jiantou);
                            JianTou[JiGuangNumber].transform.LookAt(hit.point);
                            JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_Color", JTColor);
                        }

                        // The direction used for the reflection runs from the incoming segment's
                        // position to the solved point on the sphere.
                        Vector3 lineDir = HitPoint - JiGuangClone[JiGuangNumber].transform.position;
                        // The normal is taken from the QuMian collider object's own position. It
                        // points from HitPoint toward that position for a concave mirror and away
                        // from it for a convex one. It is left unnormalised, which RotateTowards
                        // and Ray accept.
                        if (hit.collider.transform.parent.name == "AoMianJing")
                        {
                            Normal = hit.collider.gameObject.transform.position - HitPoint;
                        }
                        else if (hit.collider.transform.parent.name == "TuMianJing")
                        {
                            Normal = HitPoint - hit.collider.gameObject.transform.position;
                        }
                        // The same grazing-angle formula as for flat mirrors, now using the
                        // computed Normal instead of the physics normal.
                        angle = Vector3.Angle(lineDir, Normal) - 90f;
                        inDirection = Vector3.RotateTowards(lineDir, Normal, 2f * angle * Mathf.Deg2Rad, 0f);
                        JiGuangNumber++;
                        YCXNumber++;
                        FZXNumber++;
                        // The next ray starts at the collider's hit, while Hit_Point takes the
                        // solved point. That is the reverse of the later-pass curved branch, which
                        // starts the ray at the solved point.
                        Ray_star = hit.point;
                        Hit_Point = HitPoint;
                        ray = new Ray(Ray_star, inDirection);
                        Physics.Raycast(ray, out hit, 1000f, Mask);

                        // Both bisectors use the computed Normal. As on flat mirrors, the F
                        // rotation must match the 2·angle used for inDirection.
                        AngleRay_R = Vector3.RotateTowards(-lineDir, Normal, (90f - angle) * Mathf.Deg2Rad / 2f, 0f);
                        AngleRay_F = Vector3.RotateTowards(lineDir, Normal, 2f * angle * Mathf.Deg2Rad + (90f - angle) * Mathf.Deg2Rad / 2f, 0f);
                        // The arcs and normal line are anchored at the solved sphere point rather
                        // than the collider hit.
                        Normal_Ray = new Ray(HitPoint, Normal);
                        R_Half_Ray = new Ray(HitPoint, AngleRay_R);
                        R_Ray = new Ray(HitPoint, -lineDir);
                        F_Half_Ray = new Ray(HitPoint, AngleRay_F);
                        F_Ray = new Ray(HitPoint, inDirection);
                        Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 4f, 0.022f, 0.11f));
                        Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos0_F = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(length / 4f, 0.022f, 0.11f));
                        Pos2_F = F_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));

                        // Same normal-line step as for a flat mirror, placed at HitPoint instead
                        // of the physics hit.
                        if (FZXBool)
                        {
                            NormalLine[FZXNumber] = GameObject.Find(gmeObjMain.name + NormalLine_Name + FZXNumber);
                            if (NormalLine[FZXNumber] == null)
                            {
                                NormalLine[FZXNumber] = Instantiate(Resources.Load("Prefab/Normallines")) as GameObject;
                                NormalLine[FZXNumber].name = gmeObjMain.name + NormalLine_Name + FZXNumber;
                                NormalLine[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            NormalLine[FZXNumber].transform.position = HitPoint;
                            NormalLine[FZXNumber].transform.LookAt(Pos0_R);
                            NormalLine[FZXNumber].transform.localScale = new Vector3(scale, scale, 15f);
                        }

                        // Same arc and label construction as for a flat mirror. Only the anchor
                        // point and the normal differ.
                        if (AngBool)
                        {
                            AngleLine_R[FZXNumber] = GameObject.Find(gmeObjMain.name + AngleLine_Name + FZXNumber);
                            if (AngleLine_R[FZXNumber] == null)
                            {
                                AngleLine_R[FZXNumber] = Instantiate(Resources.Load("Prefab/AngleLines")) as GameObject;
                                AngleLine_R[FZXNumber].name = gmeObjMain.name + AngleLine_Name + FZXNumber;
                                AngleLine_R[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            AngleLineRenderer_R[FZXNumber] = AngleLine_R[FZXNumber].GetComponent<LineRenderer>();
                            AngleLineRenderer_R[FZXNumber].SetVertexCount(21);
                            controlPoints_R[0] = Pos0_R;
                            controlPoints_R[1] = Pos1_R;
                            controlPoints_R[2] = Pos2_R;
                            Subline_R();
                            AngleLineRenderer_R[FZXNumber].SetWidth(scale / 100f, scale / 100f);

                            R_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + TextLine_Name + FZXNumber);
                            if (R_Text[FZXNumber] == null)
                            {
                                R_Text[FZXNumber] = Instantiate(Resources.Load("Prefab/MyText")) as GameObject;
                                R_Text[FZXNumber].name = gmeObjMain.name + TextLine_Name + FZXNumber;
                                R_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(R_Text[FZXNumber], "myText").GetComponent<TextMesh>();
                            }
                            R_Text[FZXNumber].transform.position = controlPoints_R[1];
                            if (R_Text[FZXNumber].transform.parent == null)
                            {
                                R_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            R_Text[FZXNumber].transform.LookAt(Camera.main.transform);
                            // The label value comes from the curved-mirror angle, so it changes
                            // with where the beam meets the sphere.
                            R_text[FZXNumber].text = (90f - angle).ToString("F1") + text;

                            AngleLine_F[FZXNumber] = GameObject.Find(gmeObjMain.name + AngleLine_F_Name + FZXNumber);
                            if (AngleLine_F[FZXNumber] == null)
                            {
                                AngleLine_F[FZXNumber] = Instantiate(Resources.Load("Prefab/AngleLines_F")) as GameObject;
                                AngleLine_F[FZXNumber].name = gmeObjMain.name + AngleLine_F_Name + FZXNumber;
                                AngleLine_F[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            AngleLineRenderer_F[FZXNumber] = AngleLine_F[FZXNumber].GetComponent<LineRenderer>();
                            AngleLineRenderer_F[FZXNumber].SetVertexCount(21);
                            controlPoints_F[0] = Pos0_F;
                            controlPoints_F[1] = Pos1_F;
                            controlPoints_F[2] = Pos2_F;
                            Subline_F();
                            AngleLineRenderer_F[FZXNumber].SetWidth(scale / 100f, scale / 100f);

                            F_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + TextLine_F_Name + FZXNumber);
                            if (F_Text[FZXNumber] == null)
                            {
                                F_Text[FZXNumber] = Instantiate(Resources.Load("Prefab/MyText_F")) as GameObject;
                                F_Text[FZXNumber].name = gmeObjMain.name + TextLine_F_Name + FZXNumber;
                                F_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(F_Text[FZXNumber], "myText").GetComponent<TextMesh>();
                            }
                            F_Text[FZXNumber].transform.position = controlPoints_F[1];
                            if (F_Text[FZXNumber].transform.parent == null)
                            {
                                F_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            F_Text[FZXNumber].transform.LookAt(Camera.main.transform);
                            F_text[FZXNumber].text = (90f - angle).ToString("F1") + text;
                        }

                        // The outgoing segment is placed at Ray_star, which here is the collider's
                        // hit point.
                        JiGuangClone[JiGuangNumber] = GameObject.Find(gmeObjMain.name + JiGuangClone_Name + JiGuangNumber);
                        if (JiGuangClone[JiGuangNumber] == null)
                        {
                            JiGuangClone[JiGuangNumber] = Instantiate(Resources.Load("Prefab/LightLine_Clone")) as GameObject;
                            JiGuangClone[JiGuangNumber].name = gmeObjMain.name + JiGuangClone_Name + JiGuangNumber;
                            JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                        }
                        if (IsFuSe)
                        {
                            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material = FuSeMat;
                        }
                        else
                        {
                            if (ShuaiJian)
                            {
                                JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, GuangXianTMD);
                            }
                            else
                            {
                                JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, 1f);
                            }
                            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(JGColor.r, JGColor.g, JGColor.b, ShuaiJian ? GuangXianTMD : JGColor.a));
                        }
                        JiGuangClone[JiGuangNumber].transform.position = Ray_star;
                        JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1f));
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);

                        if (JTBool)
                        {
                            JianTou[JiGuangNumber] = GameObject.Find(gmeObjMain.name + JianTou_Name + JiGuangNumber);
                            if (JianTou[JiGuangNumber] == null)
                            {
                                JianTou[JiGuangNumber] = Instantiate(Resources.Load("Prefab/LightHead_Clone")) as GameObject;
                                JianTou[JiGuangNumber].name = gmeObjMain.name + JianTou_Name + JiGuangNumber;
                                JianTou[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            if (IsFuSe)
                            {
                                JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material = FuSeMat;
                            }
                            else
                            {
                                JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_Color", JTColor);
                            }
                            // The distance runs from the solved point to the next surface. It
                            // drives only the arrow size, because placement here does not use it.
                            float headDistance = Vector3.Distance(Hit_Point, hit.point);
                            if (headDistance != 0f)
                            {
                                // Unlike the flat branches, which put the arrow halfway, a nonzero
                                // distance places it a fixed 0.16 along the ray. A zero distance
                                // still uses 0.15.
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(0.16f);
                            }
                            else
                            {
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(0.15f);
                            }
                            float scale_jiantou = Mathf.Clamp(headDistance / 25f, 0.006f, 0.016f);
                            JianTou[JiGuangNumber].transform.localScale = new Vector3(scale_jiantou, scale_jiantou, scale_jiantou);
                            JianTou[JiGuangNumber].transform.LookAt(ray.GetPoint(10f));
                        }

                        // The reversed extension starts at the collider's hit point, and its
                        // direction is the curved-mirror reflection.
                        if (YCXInt == YCXNumber || YCXSetBool)
                        {
                            JiGuangFanXiang[YCXNumber] = GameObject.Find(gmeObjMain.name + FanXiang_Name + YCXNumber);
                            if (JiGuangFanXiang[YCXNumber] == null)
                            {
                                if (IsFuSe)
                                {
                                    JiGuangFanXiang[YCXNumber] = Instantiate(Resources.Load("Prefab/Fan_LightLine_FuSe")) as GameObject;
                                }
                                else
                                {
                                    JiGuangFanXiang[YCXNumber] = Instantiate(Resources.Load("Prefab/Fan_LightLine_Clone")) as GameObject;
                                }
                                JiGuangFanXiang[YCXNumber].name = gmeObjMain.name + FanXiang_Name + YCXNumber;
                                JiGuangFanXiang[YCXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            FanXiangRay = new Ray(Ray_star, -inDirection);
                            foreach (Transform child in JiGuangFanXiang[YCXNumber].transform)
                            {
                                if (IsFuSe)
                                {
                                    child.GetComponent<MeshRenderer>().material = FuSeMat;
                                }
                                else
                                {
                                    child.GetComponent<MeshRenderer>().material.color = new Color(JGColor.r, JGColor.g, JGColor.b, 1f);
                                }
                            }
                            JiGuangFanXiang[YCXNumber].transform.position = Ray_star;
                            JiGuangFanXiang[YCXNumber].transform.LookAt(FanXiangRay.GetPoint(1f));
                            JiGuangFanXiang[YCXNumber].transform.localScale = new Vector3(scale * 3f, scale * 3f, FanXiangLength);
                        }
                        // Adding one keeps the loop going so the next pass can trim this new
                        // segment.
                        nReflections++;
                    }
                }
            }
            else
            {
                // Later passes start from the ray left by the previous reflection. The segment at
                // JiGuangNumber is the one that pass created with its provisional 1000 length.
                if (Physics.Raycast(ray, out hit, 1000f, Mask))
                {
                    if (hit.collider.name == "PingMian" || hit.collider.name == "PingMianJing")
                    {
                        // Here the length is measured from Ray_star, the previous bounce, which is
                        // also where that segment's object was placed.
                        length = Vector3.Distance(Ray_star, hit.point);
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                        if (ShuaiJian)
                        {
                            GuangXianTMD -= length / 2f;
                        }
                        // On later flat bounces the incoming direction is inDirection itself, so
                        // the angle and both bisectors must be computed before it is overwritten
                        // by the reflection below.
                        angle = Vector3.Angle(inDirection, hit.normal) - 90f;
                        AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, (90f - angle) * Mathf.Deg2Rad / 2f, 0f);
                        AngleRay_F = Vector3.RotateTowards(inDirection, hit.normal, 2f * angle * Mathf.Deg2Rad + (90f - angle) * Mathf.Deg2Rad / 2f, 0f);
                        // The R leg must point back along the incoming beam, so it is built from
                        // -inDirection before inDirection is replaced by the reflection.
                        R_Ray = new Ray(hit.point, -inDirection);
                        // From this point on, inDirection is the outgoing direction. Every later
                        // use in this branch, including F_Ray and the extension, refers to the
                        // reflected beam.
                        inDirection = Vector3.RotateTowards(inDirection, hit.normal, 2f * angle * Mathf.Deg2Rad, 0f);
                        // The counters advance only after the angle work, so the arcs and new
                        // segment below get the next index, while JiGuangNumber − 1 still names
                        // the incoming segment.
                        JiGuangNumber++;
                        YCXNumber++;
                        FZXNumber++;
                        Ray_star = hit.point;
                        Hit_Point = hit.point;
                        OldNomal = hit.normal;
                        Hit_name = hit.collider.name;
                        ray = new Ray(Ray_star, inDirection);
                        // As in the first pass, this cast exists to refresh hit for the new
                        // arrow's headDistance.
                        Physics.Raycast(ray, out hit, 1000f, Mask);

                        // Anchored at the bounce using the saved normal, because hit now refers to
                        // the next surface.
                        Normal_Ray = new Ray(Hit_Point, OldNomal);
                        R_Half_Ray = new Ray(Hit_Point, AngleRay_R);
                        F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
                        F_Ray = new Ray(Hit_Point, inDirection);
                        Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 4f, 0.022f, 0.11f));
                        Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos0_F = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(length / 4f, 0.022f, 0.11f));
                        Pos2_F = F_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));

                        // Same find-or-create normal line, keyed by the advanced FZXNumber.
                        if (FZXBool)
                        {
                            NormalLine[FZXNumber] = GameObject.Find(gmeObjMain.name + NormalLine_Name + FZXNumber);
                            if (NormalLine[FZXNumber] == null)
                            {
                                NormalLine[FZXNumber] = Instantiate(Resources.Load("Prefab/Normallines")) as GameObject;
                                NormalLine[FZXNumber].name = gmeObjMain.name + NormalLine_Name + FZXNumber;
                                NormalLine[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            NormalLine[FZXNumber].transform.position = Hit_Point;
                            NormalLine[FZXNumber].transform.LookAt(Pos0_R);
                            NormalLine[FZXNumber].transform.localScale = new Vector3(scale, scale, 15f);
                        }

                        // The arcs repeat the first-pass steps. Their bisectors and legs were
                        // computed before inDirection changed.
                        if (AngBool)
                        {
                            AngleLine_R[FZXNumber] = GameObject.Find(gmeObjMain.name + AngleLine_Name + FZXNumber);
                            if (AngleLine_R[FZXNumber] == null)
                            {
                                AngleLine_R[FZXNumber] = Instantiate(Resources.Load("Prefab/AngleLines")) as GameObject;
                                AngleLine_R[FZXNumber].name = gmeObjMain.name + AngleLine_Name + FZXNumber;
                                AngleLine_R[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            AngleLineRenderer_R[FZXNumber] = AngleLine_R[FZXNumber].GetComponent<LineRenderer>();
                            AngleLineRenderer_R[FZXNumber].SetVertexCount(21);
                            controlPoints_R[0] = Pos0_R;
                            controlPoints_R[1] = Pos1_R;
                            controlPoints_R[2] = Pos2_R;
                            Subline_R();
                            AngleLineRenderer_R[FZXNumber].SetWidth(scale / 100f, scale / 100f);

                            R_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + TextLine_Name + FZXNumber);
                            if (R_Text[FZXNumber] == null)
                            {
                                R_Text[FZXNumber] = Instantiate(Resources.Load("Prefab/MyText")) as GameObject;
                                R_Text[FZXNumber].name = gmeObjMain.name + TextLine_Name + FZXNumber;
                                R_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(R_Text[FZXNumber], "myText").GetComponent<TextMesh>();
                            }
                            R_Text[FZXNumber].transform.position = controlPoints_R[1];
                            if (R_Text[FZXNumber].transform.parent == null)
                            {
                                R_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            R_Text[FZXNumber].transform.LookAt(Camera.main.transform);
                            R_text[FZXNumber].text = (90f - angle).ToString("F1") + text;

                            AngleLine_F[FZXNumber] = GameObject.Find(gmeObjMain.name + AngleLine_F_Name + FZXNumber);
                            if (AngleLine_F[FZXNumber] == null)
                            {
                                AngleLine_F[FZXNumber] = Instantiate(Resources.Load("Prefab/AngleLines_F")) as GameObject;
                                AngleLine_F[FZXNumber].name = gmeObjMain.name + AngleLine_F_Name + FZXNumber;
                                AngleLine_F[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            AngleLineRenderer_F[FZXNumber] = AngleLine_F[FZXNumber].GetComponent<LineRenderer>();
                            AngleLineRenderer_F[FZXNumber].SetVertexCount(21);
                            controlPoints_F[0] = Pos0_F;
                            controlPoints_F[1] = Pos1_F;
                            controlPoints_F[2] = Pos2_F;
                            Subline_F();
                            AngleLineRenderer_F[FZXNumber].SetWidth(scale / 100f, scale / 100f);

                            F_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + TextLine_F_Name + FZXNumber);
                            if (F_Text[FZXNumber] == null)
                            {
                                F_Text[FZXNumber] = Instantiate(Resources.Load("Prefab/MyText_F")) as GameObject;
                                F_Text[FZXNumber].name = gmeObjMain.name + TextLine_F_Name + FZXNumber;
                                F_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(F_Text[FZXNumber], "myText").GetComponent<TextMesh>();
                            }
                            F_Text[FZXNumber].transform.position = controlPoints_F[1];
                            if (F_Text[FZXNumber].transform.parent == null)
                            {
                                F_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            F_Text[FZXNumber].transform.LookAt(Camera.main.transform);
                            F_text[FZXNumber].text = (90f - angle).ToString("F1") + text;
                        }

                        // The outgoing segment starts at the flat bounce and is given the
                        // provisional 1000 length for the next pass to trim.
                        JiGuangClone[JiGuangNumber] = GameObject.Find(gmeObjMain.name + JiGuangClone_Name + JiGuangNumber);
                        if (JiGuangClone[JiGuangNumber] == null)
                        {
                            JiGuangClone[JiGuangNumber] = Instantiate(Resources.Load("Prefab/LightLine_Clone")) as GameObject;
                            JiGuangClone[JiGuangNumber].name = gmeObjMain.name + JiGuangClone_Name + JiGuangNumber;
                            JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                        }
                        if (IsFuSe)
                        {
                            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material = FuSeMat;
                        }
                        else
                        {
                            if (ShuaiJian)
                            {
                                JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, GuangXianTMD);
                            }
                            else
                            {
                                JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, 1f);
                            }
                            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(JGColor.r, JGColor.g, JGColor.b, ShuaiJian ? GuangXianTMD : JGColor.a));
                        }
                        JiGuangClone[JiGuangNumber].transform.position = Ray_star;
                        JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1f));
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);

                        if (JTBool)
                        {
                            JianTou[JiGuangNumber] = GameObject.Find(gmeObjMain.name + JianTou_Name + JiGuangNumber);
                            if (JianTou[JiGuangNumber] == null)
                            {
                                JianTou[JiGuangNumber] = Instantiate(Resources.Load("Prefab/LightHead_Clone")) as GameObject;
                                JianTou[JiGuangNumber].name = gmeObjMain.name + JianTou_Name + JiGuangNumber;
                                JianTou[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            if (IsFuSe)
                            {
                                JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material = FuSeMat;
                            }
                            else
                            {
                                JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_Color", JTColor);
                            }
                            // Here headDistance runs from the flat bounce to the refreshed next
                            // surface, and the arrow sits at half of it. For example, a next
                            // surface 0.4 away puts the arrow 0.2 along the ray, at size 0.016.
                            float headDistance = Vector3.Distance(Hit_Point, hit.point);
                            if (headDistance != 0f)
                            {
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(headDistance / 2f);
                            }
                            else
                            {
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(0.15f);
                            }
                            float scale_jiantou = Mathf.Clamp(headDistance / 25f, 0.006f, 0.016f);
                            JianTou[JiGuangNumber].transform.localScale = new Vector3(scale_jiantou, scale_jiantou, scale_jiantou);
                            JianTou[JiGuangNumber].transform.LookAt(ray.GetPoint(10f));
                        }

                        // Same extension rule as in the first pass. The LaZhu record again goes
                        // into the incoming segment's slot.
                        if (YCXInt == YCXNumber || YCXSetBool)
                        {
                            JiGuangFanXiang[YCXNumber] = GameObject.Find(gmeObjMain.name + FanXiang_Name + YCXNumber);
                            if (JiGuangFanXiang[YCXNumber] == null)
                            {
                                if (IsFuSe)
                                {
                                    JiGuangFanXiang[YCXNumber] = Instantiate(Resources.Load("Prefab/Fan_LightLine_FuSe")) as GameObject;
                                }
                                else
                                {
                                    JiGuangFanXiang[YCXNumber] = Instantiate(Resources.Load("Prefab/Fan_LightLine_Clone")) as GameObject;
                                }
                                JiGuangFanXiang[YCXNumber].name = gmeObjMain.name + FanXiang_Name + YCXNumber;
                                JiGuangFanXiang[YCXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            FanXiangRay = new Ray(Ray_star, -inDirection);
                            foreach (Transform child in JiGuangFanXiang[YCXNumber].transform)
                            {
                                if (IsFuSe)
                                {
                                    child.GetComponent<MeshRenderer>().material = FuSeMat;
                                }
                                else
                                {
                                    child.GetComponent<MeshRenderer>().material.color = new Color(JGColor.r, JGColor.g, JGColor.b, 1f);
                                }
                            }
                            JiGuangFanXiang[YCXNumber].transform.position = Ray_star;
                            JiGuangFanXiang[YCXNumber].transform.LookAt(FanXiangRay.GetPoint(1f));
                            JiGuangFanXiang[YCXNumber].transform.localScale = new Vector3(scale * 3f, scale * 3f, FanXiangLength);

                            if (LaZhu_Bool)
                            {
                                LaZhu_HitName[JiGuangNumber - 1] = Hit_name;
                                LaZhu_LinePoint[JiGuangNumber - 1] = Ray_star;
                                LaZhu_LineXiangLiang[JiGuangNumber - 1] = -inDirection;
                            }
                        }
                        // Keeps the loop alive for the next surface.
                        nReflections++;
                    }
                    else if (hit.collider.name == "QuMian")
                    {
                        // Later curved hits look up the radius and centre the same way. A parent
                        // with any other name leaves r, a, b, c and EqualLine from earlier.
                        if (hit.collider.transform.parent.name == "AoMianJing")
                        {
                            _AoMianJing_S aoMianJing = hit.collider.gameObject.transform.parent.parent.GetComponent<_AoMianJing_S>();
                            r = aoMianJing.dis_QuMian;
                            a = aoMianJing.QLZX.transform.position.x;
                            b = aoMianJing.QLZX.transform.position.y;
                            c = aoMianJing.QLZX.transform.position.z;
                            EqualLine = Vector3.Normalize(hit.point - JiGuangClone[JiGuangNumber].transform.position);
                        }
                        else if (hit.collider.transform.parent.name == "TuMianJing")
                        {
                            _TuMianJing_S tuMianJing = hit.collider.gameObject.transform.parent.parent.GetComponent<_TuMianJing_S>();
                            r = tuMianJing.dis_QuMian;
                            a = tuMianJing.QLZX.transform.position.x;
                            b = tuMianJing.QLZX.transform.position.y;
                            c = tuMianJing.QLZX.transform.position.z;
                            EqualLine = Vector3.Normalize(JiGuangClone[JiGuangNumber].transform.position - hit.point);
                        }
                        X_0 = hit.point.x;
                        Y_0 = hit.point.y;
                        Z_0 = hit.point.z;
                        m = EqualLine.x;
                        n = EqualLine.y;
                        p = EqualLine.z;
                        B_2A = (2f * X_0 * m - 2f * a * m + 2f * Y_0 * n - 2f * n * b + 2f * Z_0 * p - 2f * p * c) / (2f * (m * m + n * n + p * p));
                        C_A = (X_0 * X_0 + Y_0 * Y_0 + Z_0 * Z_0 - 2f * X_0 * a - 2f * Y_0 * b - 2f * Z_0 * c + a * a + b * b + c * c - r * r) / (m * m + n * n + p * p);
                        // The same root as in the first pass, −B_2A + √disc, written with its
                        // terms in the other order.
                        t_1 = Mathf.Sqrt(B_2A * B_2A - C_A) - B_2A;
                        t_2 = -B_2A - Mathf.Sqrt(B_2A * B_2A - C_A);
                        X1 = X_0 + m * t_1;
                        Y1 = Y_0 + n * t_1;
                        Z1 = Z_0 + p * t_1;
                        X2 = X_0 + m * t_2;
                        Y2 = Y_0 + n * t_2;
                        Z2 = Z_0 + p * t_2;
                        Dis_1 = Vector3.Distance(hit.point, new Vector3(X1, Y1, Z1));
                        Dis_2 = Vector3.Distance(hit.point, new Vector3(X2, Y2, Z2));
                        if (Dis_1 <= Dis_2)
                        {
                            HitPoint = new Vector3(X1, Y1, Z1);
                        }
                        else if (Dis_1 > Dis_2)
                        {
                            HitPoint = new Vector3(X2, Y2, Z2);
                        }

                        // The incoming segment is trimmed to the collider's hit, measured from its
                        // object's position.
                        length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                        if (ShuaiJian)
                        {
                            GuangXianTMD -= length / 2f;
                        }

                        // Unlike the first pass, the direction is measured from Ray_star, the
                        // previous bounce, to the solved sphere point.
                        Vector3 lineDir = HitPoint - Ray_star;
                        if (hit.collider.transform.parent.name == "AoMianJing")
                        {
                            Normal = hit.collider.gameObject.transform.position - HitPoint;
                        }
                        else if (hit.collider.transform.parent.name == "TuMianJing")
                        {
                            Normal = HitPoint - hit.collider.gameObject.transform.position;
                        }
                        // Same reflection as the first-pass curved case. Its angle also drives the
                        // labels below.
                        angle = Vector3.Angle(lineDir, Normal) - 90f;
                        inDirection = Vector3.RotateTowards(lineDir, Normal, 2f * angle * Mathf.Deg2Rad, 0f);
                        // Ray_star still holds the previous bounce here. The new ray is not formed
                        // until after the arcs are built.
                        JiGuangNumber++;
                        YCXNumber++;
                        FZXNumber++;

                        AngleRay_R = Vector3.RotateTowards(-lineDir, Normal, (90f - angle) * Mathf.Deg2Rad / 2f, 0f);
                        AngleRay_F = Vector3.RotateTowards(lineDir, Normal, 2f * angle * Mathf.Deg2Rad + (90f - angle) * Mathf.Deg2Rad / 2f, 0f);
                        Normal_Ray = new Ray(HitPoint, Normal);
                        R_Half_Ray = new Ray(HitPoint, AngleRay_R);
                        R_Ray = new Ray(HitPoint, -lineDir);
                        F_Half_Ray = new Ray(HitPoint, AngleRay_F);
                        F_Ray = new Ray(HitPoint, inDirection);
                        Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 4f, 0.022f, 0.11f));
                        Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos0_F = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(length / 4f, 0.022f, 0.11f));
                        Pos2_F = F_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));

                        if (FZXBool)
                        {
                            NormalLine[FZXNumber] = GameObject.Find(gmeObjMain.name + NormalLine_Name + FZXNumber);
                            if (NormalLine[FZXNumber] == null)
                            {
                                NormalLine[FZXNumber] = Instantiate(Resources.Load("Prefab/Normallines")) as GameObject;
                                NormalLine[FZXNumber].name = gmeObjMain.name + NormalLine_Name + FZXNumber;
                                NormalLine[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            NormalLine[FZXNumber].transform.position = HitPoint;
                            NormalLine[FZXNumber].transform.LookAt(Pos0_R);
                            NormalLine[FZXNumber].transform.localScale = new Vector3(scale, scale, 15f);
                        }

                        if (AngBool)
                        {
                            AngleLine_R[FZXNumber] = GameObject.Find(gmeObjMain.name + AngleLine_Name + FZXNumber);
                            if (AngleLine_R[FZXNumber] == null)
                            {
                                AngleLine_R[FZXNumber] = Instantiate(Resources.Load("Prefab/AngleLines")) as GameObject;
                                AngleLine_R[FZXNumber].name = gmeObjMain.name + AngleLine_Name + FZXNumber;
                                AngleLine_R[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            AngleLineRenderer_R[FZXNumber] = AngleLine_R[FZXNumber].GetComponent<LineRenderer>();
                            AngleLineRenderer_R[FZXNumber].SetVertexCount(21);
                            controlPoints_R[0] = Pos0_R;
                            controlPoints_R[1] = Pos1_R;
                            controlPoints_R[2] = Pos2_R;
                            Subline_R();
                            AngleLineRenderer_R[FZXNumber].SetWidth(scale / 100f, scale / 100f);

                            R_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + TextLine_Name + FZXNumber);
                            if (R_Text[FZXNumber] == null)
                            {
                                R_Text[FZXNumber] = Instantiate(Resources.Load("Prefab/MyText")) as GameObject;
                                R_Text[FZXNumber].name = gmeObjMain.name + TextLine_Name + FZXNumber;
                                R_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(R_Text[FZXNumber], "myText").GetComponent<TextMesh>();
                            }
                            R_Text[FZXNumber].transform.position = controlPoints_R[1];
                            if (R_Text[FZXNumber].transform.parent == null)
                            {
                                R_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            R_Text[FZXNumber].transform.LookAt(Camera.main.transform);
                            R_text[FZXNumber].text = (90f - angle).ToString("F1") + text;

                            AngleLine_F[FZXNumber] = GameObject.Find(gmeObjMain.name + AngleLine_F_Name + FZXNumber);
                            if (AngleLine_F[FZXNumber] == null)
                            {
                                AngleLine_F[FZXNumber] = Instantiate(Resources.Load("Prefab/AngleLines_F")) as GameObject;
                                AngleLine_F[FZXNumber].name = gmeObjMain.name + AngleLine_F_Name + FZXNumber;
                                AngleLine_F[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            AngleLineRenderer_F[FZXNumber] = AngleLine_F[FZXNumber].GetComponent<LineRenderer>();
                            AngleLineRenderer_F[FZXNumber].SetVertexCount(21);
                            controlPoints_F[0] = Pos0_F;
                            controlPoints_F[1] = Pos1_F;
                            controlPoints_F[2] = Pos2_F;
                            Subline_F();
                            AngleLineRenderer_F[FZXNumber].SetWidth(scale / 100f, scale / 100f);

                            F_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + TextLine_F_Name + FZXNumber);
                            if (F_Text[FZXNumber] == null)
                            {
                                F_Text[FZXNumber] = Instantiate(Resources.Load("Prefab/MyText_F")) as GameObject;
                                F_Text[FZXNumber].name = gmeObjMain.name + TextLine_F_Name + FZXNumber;
                                F_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(F_Text[FZXNumber], "myText").GetComponent<TextMesh>();
                            }
                            F_Text[FZXNumber].transform.position = controlPoints_F[1];
                            if (F_Text[FZXNumber].transform.parent == null)
                            {
                                F_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            F_Text[FZXNumber].transform.LookAt(Camera.main.transform);
                            F_text[FZXNumber].text = (90f - angle).ToString("F1") + text;
                        }

                        // Only after the arcs are built does the start move to the solved point.
                        // Hit_Point keeps the collider point, and the new segment is placed there
                        // below.
                        Ray_star = HitPoint;
                        Hit_Point = hit.point;
                        ray = new Ray(Ray_star, inDirection);
                        // This cast starts at the solved point and refreshes hit for the new
                        // arrow.
                        Physics.Raycast(ray, out hit, 1000f, Mask);

                        JiGuangClone[JiGuangNumber] = GameObject.Find(gmeObjMain.name + JiGuangClone_Name + JiGuangNumber);
                        if (JiGuangClone[JiGuangNumber] == null)
                        {
                            JiGuangClone[JiGuangNumber] = Instantiate(Resources.Load("Prefab/LightLine_Clone")) as GameObject;
                            JiGuangClone[JiGuangNumber].name = gmeObjMain.name + JiGuangClone_Name + JiGuangNumber;
                            JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                        }
                        if (IsFuSe)
                        {
                            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material = FuSeMat;
                        }
                        else
                        {
                            if (ShuaiJian)
                            {
                                JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, GuangXianTMD);
                            }
                            else
                            {
                                JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, 1f);
                            }
                            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(JGColor.r, JGColor.g, JGColor.b, ShuaiJian ? GuangXianTMD : JGColor.a));
                        }
                        // The new segment object is placed at the collider's hit, while the ray it
                        // is aimed along starts at the solved point. The two are usually very
                        // close.
                        JiGuangClone[JiGuangNumber].transform.position = Hit_Point;
                        JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1f));
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);

                        if (JTBool)
                        {
                            JianTou[JiGuangNumber] = GameObject.Find(gmeObjMain.name + JianTou_Name + JiGuangNumber);
                            if (JianTou[JiGuangNumber] == null)
                            {
                                JianTou[JiGuangNumber] = Instantiate(Resources.Load("Prefab/LightHead_Clone")) as GameObject;
                                JianTou[JiGuangNumber].name = gmeObjMain.name + JianTou_Name + JiGuangNumber;
                                JianTou[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            if (IsFuSe)
                            {
                                JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material = FuSeMat;
                            }
                            else
                            {
                                JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_Color", JTColor);
                            }
                            // The arrow measures from the collider's hit to the refreshed next
                            // surface and sits at half that distance along the ray.
                            float headDistance = Vector3.Distance(Hit_Point, hit.point);
                            if (headDistance != 0f)
                            {
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(headDistance / 2f);
                            }
                            else
                            {
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(0.15f);
                            }
                            float scale_jiantou = Mathf.Clamp(headDistance / 25f, 0.006f, 0.016f);
                            JianTou[JiGuangNumber].transform.localScale = new Vector3(scale_jiantou, scale_jiantou, scale_jiantou);
                            JianTou[JiGuangNumber].transform.LookAt(ray.GetPoint(10f));
                        }

                        // The extension here starts at the solved sphere point, which is now
                        // Ray_star. This branch writes no LaZhu records.
                        if (YCXInt == YCXNumber || YCXSetBool)
                        {
                            JiGuangFanXiang[YCXNumber] = GameObject.Find(gmeObjMain.name + FanXiang_Name + YCXNumber);
                            if (JiGuangFanXiang[YCXNumber] == null)
                            {
                                if (IsFuSe)
                                {
                                    JiGuangFanXiang[YCXNumber] = Instantiate(Resources.Load("Prefab/Fan_LightLine_FuSe")) as GameObject;
                                }
                                else
                                {
                                    JiGuangFanXiang[YCXNumber] = Instantiate(Resources.Load("Prefab/Fan_LightLine_Clone")) as GameObject;
                                }
                                JiGuangFanXiang[YCXNumber].name = gmeObjMain.name + FanXiang_Name + YCXNumber;
                                JiGuangFanXiang[YCXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            FanXiangRay = new Ray(Ray_star, -inDirection);
                            foreach (Transform child in JiGuangFanXiang[YCXNumber].transform)
                            {
                                if (IsFuSe)
                                {
                                    child.GetComponent<MeshRenderer>().material = FuSeMat;
                                }
                                else
                                {
                                    child.GetComponent<MeshRenderer>().material.color = new Color(JGColor.r, JGColor.g, JGColor.b, 1f);
                                }
                            }
                            JiGuangFanXiang[YCXNumber].transform.position = Ray_star;
                            JiGuangFanXiang[YCXNumber].transform.LookAt(FanXiangRay.GetPoint(1f));
                            JiGuangFanXiang[YCXNumber].transform.localScale = new Vector3(scale * 3f, scale * 3f, FanXiangLength);
                        }
                        // Keeps the loop alive for the segment just created.
                        nReflections++;
                    }
                    else if (hit.collider.name == "HuanJing_1" || hit.collider.name == "HuanJing_2" || hit.collider.name == "HuanJing_3"
                        || hit.collider.name == "HuanJing_4" || hit.collider.name == "HuanJing_5" || hit.collider.name == "HuanJing_6"
                        || hit.collider.name == "HuanJing_7" || hit.collider.name == "HuanJing_8" || hit.collider.name == "HuanJing_9"
                        || hit.collider.name.Substring(0, 3) == "HJ_")
                    {
                        // Ring mirrors are matched by nine fixed names or an "HJ_" prefix. The
                        // prefix test runs only after the fixed names fail, and a name shorter
                        // than three characters makes Substring throw. HuanJinJianCe is called
                        // with the selected point's position and right axis before its ZSL value
                        // is read into N_Pie.
                        HuanJingPoint[HJPointNum].GetComponent<ZSLSphere>().HuanJinJianCe(HuanJingPoint[HJPointNum].transform.position, HuanJingPoint[HJPointNum].transform.right);
                        N_Pie = HuanJingPoint[HJPointNum].GetComponent<ZSLSphere>().ZSL;
                        // With IsAnHe set, this component's own material is turned opaque black.
                        if (IsAnHe)
                        {
                            gameObject.GetComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, 1f);
                        }
                        // ZheSheLine receives the last bounce point. nReflections is not
                        // increased, so this loop ends after this pass.
                        ZheSheLine(Ray_star);
                    }
                    else
                    {
                        // Any other collider only trims the current segment to the hit, without
                        // raising nReflections, so the beam stops there.
                        length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                    }
                }
                else
                {
                    // On a miss the segment keeps its full 1000 length and the arrow takes a fixed
                    // size of 0.015. The arrow is not moved or switched on here.
                    JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);
                    if (JTBool)
                    {
                        JianTou[JiGuangNumber].transform.localScale = new Vector3(0.015f, 0.015f, 0.015f);
                    }
                }
            }
            // This runs at the end of every pass, so nReflections never exceeds 30 and the loop
            // makes at most 30 passes. For example, a 29th reflection that raises it to 31 is cut
            // back to 30, and i reaching 30 ends the loop.
            nReflections = Mathf.Clamp(nReflections, 1, 30);
        }
    }

}
