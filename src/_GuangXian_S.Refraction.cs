/*
 * Traces a beam through transparent bodies one straight segment per loop pass. Flat faces refract
 * it by Snell's law, with total reflection when no refracted ray exists. Spherical faces refract
 * it at a computed ray–sphere intersection point, and a third collider kind redirects it through a
 * point built from child markers. Each pass casts `ray`, measures the hit and reads a ZSL value
 * from a probe object placed just past the surface, then sets the new direction and finds or
 * creates that segment's display objects by name under ParentGamobj: beam, arrow, normal line,
 * angle arcs, labels, reverse extension and optionally a spawned reflected beam. State passes
 * between loop passes and between calls through fields such as `ray`, `hit`, inDirection, N_Pie,
 * Hit_Point, Hit_father and the counters that index the object arrays. The first pass measures
 * incidence from StarPos, and later passes work from the stored inDirection and hand off to
 * FatherChangedRay when the beam reaches a different root object.
 */
using UnityEngine;

public partial class _GuangXian_S : MonoBehaviour {
	/// <summary>
	/// NoInlining tells the JIT never to inline ZheSheLine into its callers, so the method always
	/// runs as its own call frame.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#pragma warning disable
    public void ZheSheLine(Vector3 StarPos)
    {
        // nReflections is the loop bound and restarts at one on every call, so a call always makes
        // the first pass; each segment produced below raises it by one. The segment, probe, marker
        // and reflected-beam counters are only ever incremented in this method, so the object
        // indices used in names continue from whatever values those fields hold on entry.
        nReflections = 1;
        // d counts finished passes; pass 0 measures incidence against StarPos, while every later
        // pass continues from inDirection as left by the pass before it.
        int d = 0;

        // The bound moves while the loop runs: a pass that handles a surface raises nReflections,
        // so the condition holds for one more pass, while a miss or an unhandled collider leaves
        // it unchanged and the loop ends after d++. Example: three refracting faces followed by
        // empty space raise nReflections to 4, giving four passes, the last of which only
        // stretches the final beam to 1000.
        while (d < nReflections)
        {
            // The first pass reads JiGuangClone[JiGuangNumber] and, with JTBool on,
            // JianTou[JiGuangNumber] without looking them up, so both must already exist when the
            // method is called.
            if (d == 0)
            {
                //第一段射线
                if (Physics.Raycast(ray, out hit, 1000F, (int)Mask))
                {
                    // Flat faces are recognised by a fixed list of collider names or by a name
                    // starting with BLZ; they get Snell refraction with a total-reflection test.
                    // The else-if chain below picks curved faces and then a third collider kind,
                    // and on the first pass any other hit, or a miss, draws nothing and ends the
                    // loop.
                    if (hit.collider.name == "" || hit.collider.name == "" || hit.collider.name == "" || hit.collider.name == "" || hit.collider.name == "" || hit.collider.name == "" || hit.collider.name.Substring(0, 3) == "BLZ")
                    {
                        // IsBanYuanBoLi records whether this face belongs to a BLZ piece; further
                        // down it replaces N with a fixed multiple of Value_.
                        if (hit.collider.name.Substring(0, 3) == "BLZ")
                        {
                            IsBanYuanBoLi = true;
                        }
                        else
                        {
                            IsBanYuanBoLi = false;
                        }

                        // The current segment starts at its clone's position, so the distance from
                        // there to the hit is its true length; the clone's z scale is used as the
                        // drawn length, so a segment created earlier at 1000 is cut back to end at
                        // this face.
                        length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);

                        if (ShuaiJian)
                        {
                            // With attenuation on, GuangXianTMD drops by half the segment length:
                            // a 0.4 long segment takes 0.2 off. Total reflection further down adds
                            // the same amount back, so only refracted passages reduce it.
                            GuangXianTMD -= length / 2f;
                        }

                        if (JTBool)
                        {
                            // SetActive is only called when the arrow is inactive, so an arrow
                            // that is already shown is left alone before being repositioned.
                            if (!JianTou[JiGuangNumber].activeSelf)
                            {
                                JianTou[JiGuangNumber].SetActive(true);
                            }

                            // The arrow normally sits 0.1 before the hit, but on a segment shorter
                            // than 0.1 that would place it behind the start, so it moves to a
                            // quarter of the length instead: a 0.05 segment puts it 0.0125 along
                            // the ray.
                            if (length < 0.1f)
                            {
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(length / 4f);
                            }
                            else
                            {
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(length - 0.1f);
                            }

                            // Arrow size follows segment length but is held within 0.006–0.016: a
                            // 0.2 segment gives 0.008, and a 1.0 segment would give 0.04, which is
                            // capped at 0.016.
                            float qq = Mathf.Clamp(length / 25f, 0.006f, 0.016f);//判断主干宽度
                            JianTou[JiGuangNumber].transform.localScale = new Vector3(qq, qq, qq);
                            JianTou[JiGuangNumber].transform.LookAt(hit.point);
                            // Reading .material gives this renderer its own material instance in
                            // Unity, so setting _TintColor to JTColor changes only this arrow and
                            // not other objects sharing the asset.
                            JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_TintColor", JTColor);
                        }

                        //射线长度改变时光球的移动
                        HJPointNum++;
                        // Each surface gets its own probe at index HJPointNum, advanced just
                        // before, so HJPointNum − 1 still refers to the probe of the previous
                        // surface, which the total-reflection branch reads back.
                        HuanJingPoint[HJPointNum] = GameObject.Find(gmeObjMain.name + "" + HJPointNum);
                        // GameObject.Find returns null when no active object has that name; only
                        // then is a new probe loaded from Resources, named and parented, so
                        // repeated calls reuse the same objects instead of creating more clones.
                        if (HuanJingPoint[HJPointNum] == null)
                        {
                            HuanJingPoint[HJPointNum] = Instantiate(Resources.Load("")) as GameObject;
                            HuanJingPoint[HJPointNum].name = gmeObjMain.name + "" + HJPointNum;
                            HuanJingPoint[HJPointNum].transform.SetParent(ParentGamobj.transform);
                        }
                        // The probe is placed 0.01 beyond the hit, measured from the segment start
                        // along the ray: a hit 0.5 away puts it at 0.51. HuanJinJianCe is then run
                        // at that point and ZSL is read right after it on the same probe.
                        HuanJingPoint[HJPointNum].transform.position = ray.GetPoint(Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point) + 0.01f);
                        HuanJingPoint[HJPointNum].GetComponent<ZSLSphere>().HuanJinJianCe(HuanJingPoint[HJPointNum].transform.position, HuanJingPoint[HJPointNum].transform.right);

                        // With IsFuSe, N is ZSL times the fourth root of 589.3 / BoChang, so it
                        // varies with BoChang: BoChang equal to 589.3 gives a factor of exactly 1,
                        // and a smaller BoChang gives a factor above 1. Without IsFuSe, ZSL is
                        // scaled by Value_ instead.
                        if (IsFuSe)
                        {
                            N = HuanJingPoint[HJPointNum].GetComponent<ZSLSphere>().ZSL * Mathf.Sqrt(Mathf.Sqrt(589.3f / BoChang));
                        }
                        else
                        {
                            N = HuanJingPoint[HJPointNum].GetComponent<ZSLSphere>().ZSL * Value_;
                        }

                        // On the first pass the incidence direction is taken from StarPos to the
                        // hit point, not from ray.origin, so StarPos must be the point the beam is
                        // drawn from.
                        Vector3 toStart = StarPos - hit.point;
                        // Mathf.Deg2Rad converts degrees to radians, and Mathf.Rad2Deg converts radians
                        // back to degrees.
                        float sinIn = Mathf.Sin(Vector3.Angle(toStart, hit.normal) * Mathf.Deg2Rad);//射线和法线夹角的Sin值
                        // Worked example: incidence 30°, N_Pie 1, N 1.5 gives 0.5 × 0.667 = 0.333
                        // and a refraction angle of about 19.47°. refractAngle is computed with N
                        // as read from the probe, before any override of N below.
                        float refractAngle = Mathf.Asin(sinIn * (N_Pie / N)) * Mathf.Rad2Deg;
                        // Vector3.Angle returns an unsigned 0–180° value, so Angle_R is the angle
                        // between the face normal and the direction back to StarPos; it gates
                        // counters and markers further down.
                        Angle_R = Vector3.Angle(toStart, hit.normal);//射线和法线的夹角以度为单位

                        // For BLZ faces N is replaced only after refractAngle was computed, so the
                        // override reaches the critical tests, the attenuation formula and N_Pie,
                        // but not the bend angle applied to the ray.
                        if (IsBanYuanBoLi)
                        {
                            N = 1.513f * Value_;
                        }

                        // A product of exactly 1 is the grazing critical case; the method returns
                        // at once, so no further segments are drawn in this call and the loop
                        // bound is not raised.
                        if (sinIn * (N_Pie / N) == 1f)
                        {
                            return;
                        }

                        // Above 1 no refracted ray exists, so the beam is mirrored. Rotating
                        // −toStart toward the normal by 180° − 2i leaves it at angle i on the
                        // normal's side: with N_Pie 1.5, N 1 and i 45°, the product is about 1.06,
                        // the turn is 90° and the reflected ray leaves 45° from the normal.
                        if (sinIn * (N_Pie / N) > 1f)
                        {
                            //全反射
                            IsQuanFanShe = true;
                            inDirection = Vector3.RotateTowards(-toStart, hit.normal, (180f - 2f * Vector3.Angle(toStart, hit.normal)) * Mathf.Deg2Rad, 0.0F);
                            // FSIndirection equals the main direction here, because the main beam
                            // itself carries the reflection.
                            FSIndirection = inDirection;

                            if (ShuaiJian)
                            {
                                // The half-length taken off GuangXianTMD above is given back, so a
                                // total reflection leaves the transparency value as it was before
                                // this segment.
                                GuangXianTMD += length / 2f;
                            }

                            // CreatFS false means no separate reflected beam is spawned for this
                            // hit, since the main beam already follows the reflection.
                            CreatFS = false;
                            Angle_Z = Angle_R;
                            // N_Pie is rebuilt from the previous probe at HJPointNum − 1 rather
                            // than from the one just placed past the face, because the reflected
                            // beam does not cross this surface.
                            N_Pie = HuanJingPoint[HJPointNum - 1].GetComponent<ZSLSphere>().ZSL * Value_;
                        }
                        else
                        {
                            // When N_Pie exceeds N the beam refracts and a partial reflection is
                            // also drawn: CreatFS is set, and with ZheShe_FanShe the
                            // reflected-beam index FSJiGuangNum is advanced here before the spawn
                            // block below uses it.
                            if (N_Pie > N)
                            {
                                if (ShuaiJian)
                                {
                                    // Example: sin i 0.5, N_Pie/N 1.5 and GuangXianTMD 0.8 give (1
                                    // − 0.75) × 0.8 × 3 = 0.6 for the refracted beam; the spawned
                                    // reflected beam then receives 1 − 0.6 = 0.4.
                                    GuangXianTMD = (1f - sinIn * N_Pie / N) * GuangXianTMD * 3f;
                                }

                                if (ZheShe_FanShe)
                                {
                                    FSJiGuangNum++;
                                }

                                CreatFS = true;
                            }
                            else
                            {
                                CreatFS = false;
                            }

                            IsQuanFanShe = false;
                            // The bend is i − r, applied by rotating −toStart toward −normal: with
                            // i 30° and r 19.47° the ray turns 10.53° toward the inward normal. A
                            // maxMagnitudeDelta of 0 keeps the vector length unchanged.
                            angle = Vector3.Angle(toStart, hit.normal) - refractAngle;//须要折射的角度
                            inDirection = Vector3.RotateTowards(-toStart, -hit.normal, angle * Mathf.Deg2Rad, 0.0F);//旋转射线
                            // FSIndirection is the mirror direction at this face, kept for the
                            // reflected beam even though the main beam refracts.
                            FSIndirection = Vector3.RotateTowards(-toStart, hit.normal, (180f - 2f * Vector3.Angle(toStart, hit.normal)) * Mathf.Deg2Rad, 0.0F);
                            // Angle_Z is the value shown on the outgoing arc label: the refraction
                            // angle here, or the incidence angle Angle_R after a total reflection.
                            Angle_Z = refractAngle;
                            // N_Pie takes the N of the side just entered, so the next face
                            // compares against it.
                            N_Pie = N;
                        }

                        // A reflected ray restarts 0.001 along its new direction so it leaves the
                        // face; a refracted ray restarts 1e-7 past the hit along the old ray, just
                        // across the face, so the next cast does not begin exactly on the surface.
                        if (IsQuanFanShe)
                        {
                            Ray startRay = new Ray(hit.point, inDirection);
                            Ray_star = startRay.GetPoint(0.001f);
                        }
                        else
                        {
                            Ray_star = ray.GetPoint(Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point) + 1e-07f);
                        }

                        // Hit_Point, OldNomal and Hit_name keep this hit's data because `hit` is
                        // overwritten by the Raycast below, and later passes measure lengths and
                        // compare names against these copies.
                        Hit_Point = hit.point;
                        OldNomal = hit.normal;
                        Hit_name = hit.collider.name;

                        // Hit_father stores the root object name found by Lab3D with argument 1,
                        // or the collider's own name when it has no parent; later passes compare
                        // every hit against it and hand off to FatherChangedRay when it differs.
                        if (hit.collider.gameObject.transform.parent != null)
                        {
                            Hit_father = Lab3D.GetRootGameObjectFormChild(hit.collider.gameObject, 1).name;
                        }
                        else
                        {
                            Hit_father = hit.collider.gameObject.name;
                        }

                        // From here JiGuangNumber indexes the new segment that starts at this hit;
                        // the previous index keeps the segment that was just cut to length.
                        JiGuangNumber++;

                        // Extension and normal-line counters advance only for incidence above 1°,
                        // while the drawing blocks below require more than 2°, so between 1° and
                        // 2° an index is used up without anything being drawn at it.
                        if (Angle_R > 1f)
                        {
                            YCXNumber++;
                            FZXNumber++;
                        }

                        // The outgoing ray is cast now so its hit is known when sizing the
                        // outgoing arc and arrow; the return value is not checked here, and the
                        // next pass casts the same ray again and handles a miss.
                        ray = new Ray(Ray_star, inDirection);
                        Physics.Raycast(ray, out hit, 1000F, (int)Mask);

                        // Rotating toStart toward the normal by half the angle between them gives
                        // their bisector, which carries the middle control point of the incidence
                        // arc.
                        AngleRay_R = Vector3.RotateTowards(toStart, OldNomal, Vector3.Angle(toStart, OldNomal) * Mathf.Deg2Rad / 2f, 0.0F);

                        // The outgoing bisector turns inDirection by half of Angle_Z: toward the
                        // normal for a reflection, which stays on the incoming side, or toward the
                        // inward normal for a refraction, which crosses the face.
                        if (IsQuanFanShe)
                        {
                            AngleRay_F = Vector3.RotateTowards(inDirection, OldNomal, Angle_Z / 2f * Mathf.Deg2Rad, 0.0F);//角度旋转
                        }
                        else
                        {
                            AngleRay_F = Vector3.RotateTowards(inDirection, -OldNomal, Angle_Z / 2f * Mathf.Deg2Rad, 0.0F);//角度旋转
                        }

                        // Every helper ray starts at the hit, so GetPoint(d) returns the point at
                        // distance d along the normal, along either bisector, or along either beam
                        // direction.
                        Normal_Ray = new Ray(Hit_Point, OldNomal);
                        R_Half_Ray = new Ray(Hit_Point, AngleRay_R);
                        R_Ray = new Ray(Hit_Point, toStart);
                        F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
                        F_Ray = new Ray(Hit_Point, inDirection);

                        // hitDistance is the length of the next segment, up to the hit just cast,
                        // and sizes the outgoing arc so it fits inside that segment.
                        float hitDistance = Vector3.Distance(Hit_Point, hit.point);

                        // The incoming arc scales with the incoming segment: length 0.3 puts the
                        // end points 0.06 out and the middle point 0.075 out, with clamps of
                        // 0.02–0.1 for the ends and 0.022–0.11 for the middle.
                        Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 4f, 0.022f, 0.11f));
                        Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));

                        // A reflected ray stays on the normal's side, so its arc starts on
                        // +normal; a refracted ray crosses the face, so Pos0_F uses a negative
                        // distance and lies on the far side. Example: hitDistance 0.15 gives 0.05,
                        // and 0.15 / 2.5 = 0.06 for the middle.
                        if (IsQuanFanShe)
                        {
                            Pos0_F = Normal_Ray.GetPoint(Mathf.Clamp(hitDistance / 3f, 0.02f, 0.1f));
                        }
                        else
                        {
                            Pos0_F = Normal_Ray.GetPoint(-Mathf.Clamp(hitDistance / 3f, 0.02f, 0.1f));
                        }
                        Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(hitDistance / 2.5f, 0.022f, 0.11f));
                        Pos2_F = F_Ray.GetPoint(Mathf.Clamp(hitDistance / 3f, 0.02f, 0.1f));

                        //法线
                        if (FZXBool && Angle_R > 2f)
                        {
                            // The normal line is drawn only with FZXBool on and incidence above
                            // 2°, at index FZXNumber; it is placed at the hit, aimed at Pos0_R on
                            // the normal, and given a fixed z scale of 15.
                            NormalLine[FZXNumber] = GameObject.Find(gmeObjMain.name + "" + FZXNumber);
                            if (NormalLine[FZXNumber] == null)
                            {
                                NormalLine[FZXNumber] = Instantiate(Resources.Load("")) as GameObject;
                                NormalLine[FZXNumber].name = gmeObjMain.name + "" + FZXNumber;
                                NormalLine[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            NormalLine[FZXNumber].transform.position = Hit_Point;//位置
                            NormalLine[FZXNumber].transform.LookAt(Pos0_R);
                            NormalLine[FZXNumber].transform.localScale = new Vector3(scale, scale, 15f);
                        }

                        //折射角度的标示线
                        if (AngBool && Angle_R > 2f)
                        {
                            // The incidence arc is drawn only with AngBool on and incidence above
                            // 2°; its object is found by name or created, like the other markers,
                            // at index FZXNumber.
                            AngleLine_R[FZXNumber] = GameObject.Find(gmeObjMain.name + "" + FZXNumber);
                            if (AngleLine_R[FZXNumber] == null)
                            {
                                AngleLine_R[FZXNumber] = Instantiate(Resources.Load("")) as GameObject;
                                AngleLine_R[FZXNumber].name = gmeObjMain.name + "" + FZXNumber;
                                AngleLine_R[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            // The arc is a LineRenderer with 21 vertices; its three control points
                            // are written before Subline_R is called, and the width is scale/100
                            // at both ends.
                            AngleLineRenderer_R[FZXNumber] = AngleLine_R[FZXNumber].GetComponent<LineRenderer>();
                            AngleLineRenderer_R[FZXNumber].SetVertexCount(21);
                            controlPoints_R[0] = Pos0_R;
                            controlPoints_R[1] = Pos1_R;
                            controlPoints_R[2] = Pos2_R;
                            Subline_R();
                            AngleLineRenderer_R[FZXNumber].SetWidth(scale / 100f, scale / 100f);

                            // The label's TextMesh is fetched from the child whose name starts
                            // with TMD only when the label is created; a label found by name
                            // relies on R_text[FZXNumber] still holding that TextMesh from an
                            // earlier call.
                            R_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "" + FZXNumber);
                            if (R_Text[FZXNumber] == null)
                            {
                                R_Text[FZXNumber] = Instantiate(Resources.Load("")) as GameObject;
                                R_Text[FZXNumber].name = gmeObjMain.name + "" + FZXNumber;
                                R_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(R_Text[FZXNumber], "TMD").GetComponent<TextMesh>();//将标记文字对象赋值
                            }
                            // The label sits on the arc's middle control point; it is re-parented
                            // only when it has no parent, and LookAt toward Camera.main turns it
                            // to the viewer on every call.
                            R_Text[FZXNumber].transform.position = controlPoints_R[1];
                            if (R_Text[FZXNumber].transform.parent == null)
                            {
                                R_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            R_Text[FZXNumber].transform.LookAt(Camera.main.transform);//朝向相机
                            // F2 formats two decimals, so an angle of 30 shows as 30.00 followed
                            // by `text`.
                            R_text[FZXNumber].text = Angle_R.ToString("F2") + text;

                            AngleLine_F[FZXNumber] = GameObject.Find(gmeObjMain.name + "" + FZXNumber);
                            if (AngleLine_F[FZXNumber] == null)
                            {
                                AngleLine_F[FZXNumber] = Instantiate(Resources.Load("")) as GameObject;
                                AngleLine_F[FZXNumber].name = gmeObjMain.name + "" + FZXNumber;
                                AngleLine_F[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            AngleLineRenderer_F[FZXNumber] = AngleLine_F[FZXNumber].GetComponent<LineRenderer>();
                            AngleLineRenderer_F[FZXNumber].SetVertexCount(21);
                            controlPoints_F[0] = Pos0_F;
                            controlPoints_F[1] = Pos1_F;
                            controlPoints_F[2] = Pos2_F;
                            Subline_F();
                            AngleLineRenderer_F[FZXNumber].SetWidth(scale / 100f, scale / 100f);

                            // The outgoing arc takes Color_F after a total reflection and Color_Z
                            // after a refraction; on this pass the outgoing label text below is
                            // always coloured Color_Z.
                            if (IsQuanFanShe)
                            {
                                AngleLineRenderer_F[FZXNumber].material.color = Color_F;
                            }
                            else
                            {
                                AngleLineRenderer_F[FZXNumber].material.color = Color_Z;
                            }

                            //创建标示文字
                            F_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "" + FZXNumber);
                            if (F_Text[FZXNumber] == null)
                            {
                                F_Text[FZXNumber] = Instantiate(Resources.Load("")) as GameObject;
                                F_Text[FZXNumber].name = gmeObjMain.name + "" + FZXNumber;
                                F_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(F_Text[FZXNumber], "TMD").GetComponent<TextMesh>();//将标记文字对象赋值
                            }
                            F_Text[FZXNumber].transform.position = controlPoints_F[1];//设置位置
                            if (F_Text[FZXNumber].transform.parent == null)
                            {
                                F_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            F_Text[FZXNumber].transform.LookAt(Camera.main.transform);//朝向相机
                            F_text[FZXNumber].text = Angle_Z.ToString("F2") + text;
                            F_text[FZXNumber].GetComponent<MeshRenderer>().material.color = Color_Z;
                        }

                        // The new segment's beam object is found or created at index
                        // JiGuangNumber, then placed at the hit, aimed one unit along the new ray
                        // and given z scale 1000; the next pass cuts it to the distance it really
                        // travels.
                        JiGuangClone[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "" + JiGuangNumber);
                        if (JiGuangClone[JiGuangNumber] == null)
                        {
                            JiGuangClone[JiGuangNumber] = Instantiate(Resources.Load("")) as GameObject;
                            JiGuangClone[JiGuangNumber].name = gmeObjMain.name + "" + JiGuangNumber;
                            JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                        }

                        // With IsFuSe the whole material is replaced by FuSeMat; otherwise
                        // transparency goes into the material colour's alpha, GuangXianTMD when
                        // attenuating or 1 otherwise, and JGColor goes into _TintColor.
                        if (IsFuSe)
                        {
                            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material = FuSeMat;
                        }
                        else
                        {
                            if (ShuaiJian)
                            {
                                JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0, 0, 0, GuangXianTMD);
                            }
                            else
                            {
                                JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0, 0, 0, 1f);
                            }
                            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_TintColor", JGColor);
                        }

                        JiGuangClone[JiGuangNumber].transform.position = Hit_Point;
                        JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1f));
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);

                        //反射射线
                        if (CreatFS && ZheShe_FanShe)
                        {
                            // The reflected beam is spawned only when CreatFS and ZheShe_FanShe
                            // both hold; FSJiGuangNum was advanced above under the same two
                            // conditions, so each spawning hit gets its own holder named with
                            // FanSheJiGChild and that index.
                            FanSheObj[FSJiGuangNum] = GameObject.Find(gmeObjMain.name + "FanSheJiGChild" + FSJiGuangNum);
                            if (FanSheObj[FSJiGuangNum] == null)
                            {
                                // On creation a bare holder is made under ParentGamobj and the
                                // beam prefab is placed inside it; ChuShiHua receives the holder
                                // only this once, when both are created.
                                FanSheObj[FSJiGuangNum] = new GameObject();
                                FanSheObj[FSJiGuangNum].name = gmeObjMain.name + "FanSheJiGChild" + FSJiGuangNum;
                                FanSheObj[FSJiGuangNum].transform.SetParent(ParentGamobj.transform);
                                NewObj[FSJiGuangNum] = Instantiate(Resources.Load("")) as GameObject;
                                NewObj[FSJiGuangNum].transform.SetParent(FanSheObj[FSJiGuangNum].transform);
                                NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>().ChuShiHua(FanSheObj[FSJiGuangNum]);
                            }

                            // On every call position, direction FSIndirection, colours, scale and
                            // display flags are copied into the child script, so an existing
                            // reflected beam follows the current settings rather than those from
                            // when it was created.
                            NewObj[FSJiGuangNum].transform.position = Hit_Point;
                            NewObj[FSJiGuangNum].transform.forward = FSIndirection;
                            NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>().JGColor = JGColor;
                            NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>().JTColor = JTColor;
                            NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>().scale = scale;
                            NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>().FZXBool = FZXBool;
                            NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>().AngBool = AngBool;
                            NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>().JTBool = JTBool;
                            NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>().YCXInt = YCXInt;
                            NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>().ShuaiJian = ShuaiJian;
                            NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>().YCXSetBool = YCXSetBool;
                            NewObj[FSJiGuangNum].transform.localScale = new Vector3(scale, scale, 1000f);

                            if (ShuaiJian)
                            {
                                // With attenuation the reflected beam receives the remaining
                                // share, 1 − GuangXianTMD; without it both beams are fully opaque.
                                NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>().GuangXianTMD = 1f - GuangXianTMD;
                            }
                            else
                            {
                                NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>().GuangXianTMD = 1f;
                            }

                            // RayDetection is called only after every field above has been copied,
                            // so the reflected beam traces with the current values.
                            NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>().RayDetection();
                        }

                        //折射主干
                        if (JTBool)
                        {
                            // The new segment's arrow is found by the JianTou suffix and index or
                            // created, then given FuSeMat or the JTColor tint in the same way as
                            // the beam.
                            JianTou[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "JianTou" + JiGuangNumber);
                            if (JianTou[JiGuangNumber] == null)
                            {
                                JianTou[JiGuangNumber] = Instantiate(Resources.Load("")) as GameObject;
                                JianTou[JiGuangNumber].name = gmeObjMain.name + "JianTou" + JiGuangNumber;
                                JianTou[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                            }

                            if (IsFuSe)
                            {
                                JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material = FuSeMat;
                            }
                            else
                            {
                                JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_TintColor", JTColor);
                            }

                            // On the first pass the new arrow goes a quarter of the way to the
                            // next hit: a hit 0.8 away puts it at 0.2. A zero distance places it
                            // 0.1 along the ray instead.
                            float jianTouDistance = Vector3.Distance(Hit_Point, hit.point);
                            if (jianTouDistance != 0f)
                            {
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(jianTouDistance / 4f);
                            }
                            else
                            {
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(0.1f);
                            }

                            // Size uses the same 0.006–0.016 clamp as the incoming arrow, and
                            // looking at a point 10 units along the ray aims the arrow along the
                            // beam.
                            float q = Mathf.Clamp(jianTouDistance / 25f, 0.006f, 0.016f);//判断主干宽度
                            JianTou[JiGuangNumber].transform.localScale = new Vector3(q, q, q);
                            JianTou[JiGuangNumber].transform.LookAt(ray.GetPoint(10f));
                        }

                        //反向延长线
                        if ((YCXInt == YCXNumber || YCXSetBool) && Angle_R > 2f)
                        {
                            // A reverse extension is drawn at index YCXNumber when it equals
                            // YCXInt or YCXSetBool is on, and here only above 2°; IsFuSe chooses
                            // between the res_FanXiangXian_P and res_FanXiangXian_H resource
                            // paths.
                            JiGuangFanXiang[YCXNumber] = GameObject.Find(gmeObjMain.name + FanXiang_Name + YCXNumber);
                            if (JiGuangFanXiang[YCXNumber] == null)
                            {
                                if (IsFuSe)
                                {
                                    JiGuangFanXiang[YCXNumber] = Instantiate(Resources.Load(res_FanXiangXian_P)) as GameObject;//折线物体
                                }
                                else
                                {
                                    JiGuangFanXiang[YCXNumber] = Instantiate(Resources.Load(res_FanXiangXian_H)) as GameObject;//折线物体
                                }
                                JiGuangFanXiang[YCXNumber].name = gmeObjMain.name + FanXiang_Name + YCXNumber;
                                JiGuangFanXiang[YCXNumber].transform.SetParent(ParentGamobj.transform);
                            }

                            // FanXiangRay starts at the new segment's start and points along
                            // −inDirection, so the extension runs backward from the face, opposite
                            // to the outgoing beam.
                            FanXiangRay = new Ray(Ray_star, -inDirection);

                            // Every child renderer of the extension is recoloured: FuSeMat with
                            // IsFuSe, otherwise JGColor's RGB with alpha forced to 1, whatever
                            // GuangXianTMD is.
                            foreach (Transform child in JiGuangFanXiang[YCXNumber].transform)
                            {
                                if (IsFuSe)
                                {
                                    child.GetComponent<MeshRenderer>().material = FuSeMat;
                                }
                                else
                                {
                                    child.GetComponent<MeshRenderer>().material.color = new Color(JGColor.r, JGColor.g, JGColor.b, 1.0f);
                                }
                            }

                            JiGuangFanXiang[YCXNumber].transform.position = Ray_star;
                            JiGuangFanXiang[YCXNumber].transform.LookAt(FanXiangRay.GetPoint(1));//朝向
                            // Width is three times scale, and the z scale FanXiangLength sets how
                            // far back the extension reaches.
                            JiGuangFanXiang[YCXNumber].transform.localScale = new Vector3(scale * 3, scale * 3, FanXiangLength);//线宽度设置
                        }

                        // A handled flat face raises the bound by one, so the loop makes another
                        // pass to trace the segment just started.
                        nReflections++;
                    }
                    else if (hit.collider.name == "" || hit.collider.name == "")
                    {
                        //曲面
                        QuMianFather = Lab3D.GetRootGameObjectFormChild(hit.collider.gameObject, 1).name.Substring(0, 2);

                        // QuMianFather holds the first two characters of the root object's name
                        // and selects both the radius divisor and the sense of EqualLine, either
                        // from the segment start toward the hit or the reverse. The collider must
                        // have a parent and a grandparent, since r is read from the grandparent's
                        // x scale.
                        if (QuMianFather == "")
                        {
                            // Example: a grandparent x scale of 5 with divisor 2.5 gives r 2; the
                            // other case divides by 10.
                            r = hit.collider.gameObject.transform.parent.parent.localScale.x / 2.5f;
                            EqualLine = Vector3.Normalize(hit.point - JiGuangClone[JiGuangNumber].transform.position);
                        }
                        else if (QuMianFather == "")
                        {
                            r = hit.collider.gameObject.transform.parent.parent.localScale.x / 10f;
                            EqualLine = Vector3.Normalize(JiGuangClone[JiGuangNumber].transform.position - hit.point);
                        }

                        //射线与球面的交点
                        a = hit.collider.gameObject.transform.position.x;
                        // The sphere centre (a, b, c) is the collider's own position, and the line
                        // passes through the physical hit point in direction EqualLine.
                        b = hit.collider.gameObject.transform.position.y;
                        c = hit.collider.gameObject.transform.position.z;
                        X_0 = hit.point.x;
                        Y_0 = hit.point.y;
                        Z_0 = hit.point.z;
                        m = EqualLine.x;
                        n = EqualLine.y;
                        p = EqualLine.z;
                        // Substituting X = X_0 + t·(m, n, p) into |X − (a, b, c)|² = r² gives a
                        // quadratic in t with A = m² + n² + p²; B_2A is B/(2A) and C_A is C/A, so
                        // the roots are t = −B_2A ± √(B_2A² − C_A).
                        B_2A = (2f * X_0 * m - 2f * a * m + 2f * Y_0 * n - 2f * n * b + 2f * Z_0 * p - 2f * p * c) / (2f * (m * m + n * n + p * p));
                        C_A = (X_0 * X_0 + Y_0 * Y_0 + Z_0 * Z_0 + a * a + b * b + c * c - 2f * X_0 * a - 2f * Y_0 * b - 2f * Z_0 * c - r * r) / (m * m + n * n + p * p);
                        // Mathf.Abs keeps the argument of the square root non-negative, so a
                        // negative discriminant still yields two finite roots instead of NaN.
                        t_1 = -B_2A + Mathf.Sqrt(Mathf.Abs(B_2A * B_2A - C_A));
                        t_2 = -B_2A - Mathf.Sqrt(Mathf.Abs(B_2A * B_2A - C_A));
                        // Example: centre at the origin, r 1, hit (0, 0, −1.2) and EqualLine (0,
                        // 0, 1) give B_2A −1.2 and C_A 0.44, roots 2.2 and 0.2, and points at z 1
                        // and z −1; the second lies nearer the hit.
                        X1 = X_0 + m * t_1;
                        Y1 = Y_0 + n * t_1;
                        Z1 = Z_0 + p * t_1;
                        X2 = X_0 + m * t_2;
                        Y2 = Y_0 + n * t_2;
                        Z2 = Z_0 + p * t_2;
                        Dis_1 = Vector3.Distance(hit.point, new Vector3(X1, Y1, Z1));
                        Dis_2 = Vector3.Distance(hit.point, new Vector3(X2, Y2, Z2));

                        // The point nearer the physical hit becomes HitPoint; on a tie the first
                        // root is kept. In the example above HitPoint is (0, 0, −1).
                        if (Dis_1 <= Dis_2)
                        {
                            HitPoint = new Vector3(X1, Y1, Z1);
                        }
                        else if (Dis_1 > Dis_2)
                        {
                            HitPoint = new Vector3(X2, Y2, Z2);
                        }

                        // The current segment is still cut at the physical hit point; the computed
                        // HitPoint only feeds the incidence vector and the sphere normal.
                        length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);

                        // The incoming arrow is handled as on flat faces: 0.1 before the hit, or a
                        // quarter of a segment shorter than 0.1, with size clamped to 0.006–0.016.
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

                            float qq = Mathf.Clamp(length / 25f, 0.006f, 0.016f);
                            JianTou[JiGuangNumber].transform.localScale = new Vector3(qq, qq, qq);
                            JianTou[JiGuangNumber].transform.LookAt(hit.point);
                            JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_TintColor", JTColor);
                        }

                        HJPointNum++;
                        // The probe is placed and read as on flat faces: 0.01 past the hit,
                        // HuanJinJianCe run there, then ZSL read, with the same IsFuSe and Value_
                        // scaling.
                        HuanJingPoint[HJPointNum] = GameObject.Find(gmeObjMain.name + "" + HJPointNum);
                        if (HuanJingPoint[HJPointNum] == null)
                        {
                            HuanJingPoint[HJPointNum] = Instantiate(Resources.Load("")) as GameObject;
                            HuanJingPoint[HJPointNum].name = gmeObjMain.name + "" + HJPointNum;
                            HuanJingPoint[HJPointNum].transform.SetParent(ParentGamobj.transform);
                        }
                        HuanJingPoint[HJPointNum].transform.position = ray.GetPoint(Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point) + 0.01f);
                        HuanJingPoint[HJPointNum].GetComponent<ZSLSphere>().HuanJinJianCe(HuanJingPoint[HJPointNum].transform.position, HuanJingPoint[HJPointNum].transform.right);

                        if (IsFuSe)
                        {
                            N = HuanJingPoint[HJPointNum].GetComponent<ZSLSphere>().ZSL * Mathf.Sqrt(Mathf.Sqrt(589.3f / BoChang));
                        }
                        else
                        {
                            N = HuanJingPoint[HJPointNum].GetComponent<ZSLSphere>().ZSL * Value_;
                        }

                        // Incidence on a curved face is measured from StarPos to the computed
                        // sphere point HitPoint rather than to hit.point.
                        Vector3 co = StarPos - HitPoint;

                        // Normal runs from HitPoint to the sphere centre or from the centre to
                        // HitPoint depending on QuMianFather, so the same angle formulas serve
                        // both orientations.
                        if (QuMianFather == "")
                        {
                            Normal = hit.collider.gameObject.transform.position - HitPoint;
                        }
                        else if (QuMianFather == "")
                        {
                            Normal = HitPoint - hit.collider.gameObject.transform.position;
                        }

                        float cx = Mathf.Sin(Vector3.Angle(co, Normal) * Mathf.Deg2Rad);//射线和法线夹角的Sin值
                        // Snell's law as on a flat face: sin r = sin i · N_Pie / N.
                        float cy = Mathf.Asin(cx * (N_Pie / N)) * Mathf.Rad2Deg;//射线从折射率为n的物体内折射后与垂直线的夹角的度
                        // This branch has no total-reflection test and no IsBanYuanBoLi override;
                        // the ray is always bent by i − r.
                        Angle_R = Vector3.Angle(co, Normal);//射线和法线的夹角以度为单位
                        Angle_Z = cy;

                        // Same bend rule as on flat faces but against the sphere normal: i 30°,
                        // N_Pie 1 and N 1.5 turn −co 10.53° toward −Normal.
                        angle = Vector3.Angle(co, Normal) - cy;//须要折射的角度
                        inDirection = Vector3.RotateTowards(-co, -Normal, angle * Mathf.Deg2Rad, 0.0F);//旋转射线
                        N_Pie = N;

                        // The new ray starts 0.0001 past the hit along the old ray, slightly
                        // further than the 1e-7 used after flat refractions.
                        Ray_star = ray.GetPoint(Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point) + 0.0001f);
                        // Markers use the collider's hit.normal stored in OldNomal, while the bend
                        // itself used the sphere Normal, so the drawn normal line follows the
                        // collider surface.
                        Hit_Point = hit.point;
                        OldNomal = hit.normal;
                        Hit_name = hit.collider.name;

                        if (hit.collider.gameObject.transform.parent != null)
                        {
                            Hit_father = Lab3D.GetRootGameObjectFormChild(hit.collider.gameObject, 1).name;
                        }
                        else
                        {
                            Hit_father = hit.collider.gameObject.name;
                        }

                        // On curved faces the segment, extension and normal-line counters all
                        // advance on every hit, with no angle gate.
                        JiGuangNumber++;
                        YCXNumber++;
                        FZXNumber++;

                        // The outgoing ray is cast now so its first hit is available when the next
                        // pass starts.
                        ray = new Ray(Ray_star, inDirection);
                        Physics.Raycast(ray, out hit, 1000F, (int)Mask);

                        // AngleRay_R bisects co and the collider normal, and AngleRay_F turns the
                        // refracted ray by half of cy toward the inward normal.
                        AngleRay_R = Vector3.RotateTowards(co, OldNomal, Vector3.Angle(co, OldNomal) * Mathf.Deg2Rad / 2f, 0.0F);
                        AngleRay_F = Vector3.RotateTowards(inDirection, -OldNomal, cy / 2f * Mathf.Deg2Rad, 0.0F);//角度旋转

                        Normal_Ray = new Ray(Hit_Point, OldNomal);
                        R_Half_Ray = new Ray(Hit_Point, AngleRay_R);
                        R_Ray = new Ray(Hit_Point, co);
                        F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
                        F_Ray = new Ray(Hit_Point, inDirection);

                        // Both arcs here are sized from the incoming segment length: length 0.3
                        // puts end points at 0.06 and middle points at 0.075. Pos0_F always lies
                        // on the inner side because this branch never reflects.
                        Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 4f, 0.022f, 0.11f));
                        Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos0_F = Normal_Ray.GetPoint(-Mathf.Clamp(length / 5f, 0.02f, 0.1f));
                        Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(length / 4f, 0.022f, 0.11f));
                        Pos2_F = F_Ray.GetPoint(Mathf.Clamp(length / 5f, 0.02f, 0.1f));

                        // Without an angle gate, the normal line is drawn whenever FZXBool is on,
                        // even for a nearly perpendicular hit.
                        if (FZXBool)
                        {
                            NormalLine[FZXNumber] = GameObject.Find(gmeObjMain.name + "" + FZXNumber);
                            if (NormalLine[FZXNumber] == null)
                            {
                                NormalLine[FZXNumber] = Instantiate(Resources.Load("")) as GameObject;
                                NormalLine[FZXNumber].name = gmeObjMain.name + "" + FZXNumber;
                                NormalLine[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            NormalLine[FZXNumber].transform.position = Hit_Point;
                            NormalLine[FZXNumber].transform.LookAt(Pos0_R);
                            NormalLine[FZXNumber].transform.localScale = new Vector3(scale, scale, 15f);
                        }

                        // The arcs and labels follow the flat-face pattern: 21-vertex
                        // LineRenderers, control points written before Subline_R or Subline_F,
                        // labels on the middle points facing Camera.main.
                        if (AngBool)
                        {
                            AngleLine_R[FZXNumber] = GameObject.Find(gmeObjMain.name + "" + FZXNumber);
                            if (AngleLine_R[FZXNumber] == null)
                            {
                                AngleLine_R[FZXNumber] = Instantiate(Resources.Load("")) as GameObject;
                                AngleLine_R[FZXNumber].name = gmeObjMain.name + "" + FZXNumber;
                                AngleLine_R[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            AngleLineRenderer_R[FZXNumber] = AngleLine_R[FZXNumber].GetComponent<LineRenderer>();
                            AngleLineRenderer_R[FZXNumber].SetVertexCount(21);
                            controlPoints_R[0] = Pos0_R;
                            controlPoints_R[1] = Pos1_R;
                            controlPoints_R[2] = Pos2_R;
                            Subline_R();
                            AngleLineRenderer_R[FZXNumber].SetWidth(scale / 100f, scale / 100f);

                            R_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "" + FZXNumber);
                            if (R_Text[FZXNumber] == null)
                            {
                                R_Text[FZXNumber] = Instantiate(Resources.Load("")) as GameObject;
                                R_Text[FZXNumber].name = gmeObjMain.name + "" + FZXNumber;
                                // As on flat faces, the TextMesh is looked up only for a newly
                                // created label; a reused label depends on R_text already holding
                                // it.
                                R_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(R_Text[FZXNumber], "TMD").GetComponent<TextMesh>();
                            }
                            R_Text[FZXNumber].transform.position = controlPoints_R[1];
                            if (R_Text[FZXNumber].transform.parent == null)
                            {
                                R_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            R_Text[FZXNumber].transform.LookAt(Camera.main.transform);
                            R_text[FZXNumber].text = Angle_R.ToString("F2") + text;

                            AngleLine_F[FZXNumber] = GameObject.Find(gmeObjMain.name + "" + FZXNumber);
                            if (AngleLine_F[FZXNumber] == null)
                            {
                                AngleLine_F[FZXNumber] = Instantiate(Resources.Load("")) as GameObject;
                                AngleLine_F[FZXNumber].name = gmeObjMain.name + "" + FZXNumber;
                                AngleLine_F[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            AngleLineRenderer_F[FZXNumber] = AngleLine_F[FZXNumber].GetComponent<LineRenderer>();
                            AngleLineRenderer_F[FZXNumber].SetVertexCount(21);
                            controlPoints_F[0] = Pos0_F;
                            controlPoints_F[1] = Pos1_F;
                            controlPoints_F[2] = Pos2_F;
                            Subline_F();
                            AngleLineRenderer_F[FZXNumber].SetWidth(scale / 100f, scale / 100f);
                            // The outgoing arc is always Color_Z here, since a curved face never
                            // takes the total-reflection path.
                            AngleLineRenderer_F[FZXNumber].material.color = Color_Z;

                            F_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "" + FZXNumber);
                            if (F_Text[FZXNumber] == null)
                            {
                                F_Text[FZXNumber] = Instantiate(Resources.Load("")) as GameObject;
                                F_Text[FZXNumber].name = gmeObjMain.name + "" + FZXNumber;
                                F_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(F_Text[FZXNumber], "TMD").GetComponent<TextMesh>();
                            }
                            F_Text[FZXNumber].transform.position = controlPoints_F[1];
                            if (F_Text[FZXNumber].transform.parent == null)
                            {
                                F_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            F_Text[FZXNumber].transform.LookAt(Camera.main.transform);
                            F_text[FZXNumber].text = Angle_Z.ToString("F2") + text;
                            F_text[FZXNumber].GetComponent<MeshRenderer>().material.color = Color_Z;
                        }

                        // A newly created beam is first parked at (1000, 1000, 1000) while it is
                        // named and parented, then moved to Hit_Point below like an existing one.
                        JiGuangClone[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "" + JiGuangNumber);
                        if (JiGuangClone[JiGuangNumber] == null)
                        {
                            JiGuangClone[JiGuangNumber] = Instantiate(Resources.Load("")) as GameObject;
                            JiGuangClone[JiGuangNumber].transform.position = new Vector3(1000f, 1000f, 1000f);
                            JiGuangClone[JiGuangNumber].name = gmeObjMain.name + "" + JiGuangNumber;
                            JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                        }

                        // Unlike on flat faces the colour alpha is not written here, and
                        // GuangXianTMD is not changed anywhere in the curved branch.
                        if (IsFuSe)
                        {
                            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material = FuSeMat;
                        }
                        else
                        {
                            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_TintColor", JGColor);
                        }

                        JiGuangClone[JiGuangNumber].transform.position = Hit_Point;
                        JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1f));
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);

                        if (JTBool)
                        {
                            JianTou[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "JianTou" + JiGuangNumber);
                            if (JianTou[JiGuangNumber] == null)
                            {
                                JianTou[JiGuangNumber] = Instantiate(Resources.Load("")) as GameObject;
                                JianTou[JiGuangNumber].name = gmeObjMain.name + "JianTou" + JiGuangNumber;
                                JianTou[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                            }

                            if (IsFuSe)
                            {
                                JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material = FuSeMat;
                            }
                            else
                            {
                                JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_TintColor", JTColor);
                            }

                            // After a curved face the arrow goes halfway to the next hit: a hit
                            // 0.8 away puts it at 0.4. A zero distance places it at 0.1.
                            float jianTouDistance = Vector3.Distance(Hit_Point, hit.point);
                            if (jianTouDistance != 0f)
                            {
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(jianTouDistance / 2f);
                            }
                            else
                            {
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(0.1f);
                            }

                            float q = Mathf.Clamp(jianTouDistance / 25f, 0.006f, 0.016f);
                            JianTou[JiGuangNumber].transform.localScale = new Vector3(q, q, q);
                            JianTou[JiGuangNumber].transform.LookAt(ray.GetPoint(10f));
                        }

                        // The reverse extension has no angle gate here; it still needs YCXNumber
                        // to equal YCXInt or YCXSetBool to be on.
                        if (YCXInt == YCXNumber || YCXSetBool)
                        {
                            JiGuangFanXiang[YCXNumber] = GameObject.Find(gmeObjMain.name + FanXiang_Name + YCXNumber);
                            if (JiGuangFanXiang[YCXNumber] == null)
                            {
                                if (IsFuSe)
                                {
                                    JiGuangFanXiang[YCXNumber] = Instantiate(Resources.Load(res_FanXiangXian_P)) as GameObject;//折线物体
                                }
                                else
                                {
                                    JiGuangFanXiang[YCXNumber] = Instantiate(Resources.Load(res_FanXiangXian_H)) as GameObject;//折线物体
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
                                    child.GetComponent<MeshRenderer>().material.color = new Color(JGColor.r, JGColor.g, JGColor.b, 1.0f);
                                }
                            }

                            JiGuangFanXiang[YCXNumber].transform.position = Ray_star;
                            JiGuangFanXiang[YCXNumber].transform.LookAt(FanXiangRay.GetPoint(1));//朝向
                            JiGuangFanXiang[YCXNumber].transform.localScale = new Vector3(scale * 3, scale * 3, FanXiangLength);//线宽度设置
                        }

                        // A curved face raises the bound, so the next pass traces the refracted
                        // segment.
                        nReflections++;
                    }
                    else if (hit.collider.name == "")
                    {
                        // The third collider kind is not handled by Snell's law: the beam is cut
                        // at the hit and then redirected through a point derived from child
                        // markers of the collider's parent.
                        length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);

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

                            float qq = Mathf.Clamp(length / 25f, 0.006f, 0.016f);
                            JianTou[JiGuangNumber].transform.localScale = new Vector3(qq, qq, qq);
                            JianTou[JiGuangNumber].transform.LookAt(hit.point);
                            JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_TintColor", JTColor);
                        }

                        // ip is the incoming segment as a vector; the sign of its dot product with
                        // the collider's up axis chooses which of two children of the parent
                        // becomes JiaoDianSphere. The collider must have a parent.
                        Vector3 ip = hit.point - JiGuangClone[JiGuangNumber].transform.position;
                        float upDot = Vector3.Dot(hit.collider.gameObject.transform.up, ip);
                        GameObject lensObj = hit.collider.gameObject.transform.parent.gameObject;

                        // A zero dot product leaves no side to choose, so the method returns
                        // before any outgoing segment is created.
                        if (upDot == 0f)
                        {
                            return;
                        }

                        if (upDot < 0f)
                        {
                            JiaoDianSphere = Lab3D.GetChildGameObjectByName(lensObj, "");
                        }
                        else if (upDot > 0f)
                        {
                            JiaoDianSphere = Lab3D.GetChildGameObjectByName(lensObj, "");
                        }

                        // FaXian runs from lensObj to the chosen child; CrossPointOfLineAndPlane
                        // receives lensObj's position with −ip and the child's position with
                        // FaXian, and the returned crossPoint fixes the new direction.
                        FaXian = JiaoDianSphere.transform.position - lensObj.transform.position;
                        Vector3 crossPoint = Math3D.CrossPointOfLineAndPlane(lensObj.transform.position, -ip, JiaoDianSphere.transform.position, FaXian);

                        QuMianFather = Lab3D.GetRootGameObjectFormChild(hit.collider.gameObject, 1).name.Substring(0, 2);

                        // Depending on QuMianFather, the outgoing direction runs from crossPoint
                        // through the hit or from the hit toward crossPoint; N, N_Pie, OldNomal
                        // and the angle values are not changed in this branch.
                        if (QuMianFather == "")
                        {
                            inDirection = hit.point - crossPoint;
                        }
                        else if (QuMianFather == "")
                        {
                            inDirection = crossPoint - hit.point;
                        }

                        // The new segment starts exactly at the hit with no offset along the ray.
                        Hit_Point = hit.point;
                        Ray_star = hit.point;
                        Hit_name = hit.collider.name;

                        if (hit.collider.gameObject.transform.parent != null)
                        {
                            Hit_father = Lab3D.GetRootGameObjectFormChild(hit.collider.gameObject, 1).name;
                        }
                        else
                        {
                            Hit_father = hit.collider.gameObject.name;
                        }

                        // The segment and extension counters advance but FZXNumber does not, since
                        // this branch draws no normal line or arcs.
                        JiGuangNumber++;
                        YCXNumber++;

                        ray = new Ray(Ray_star, inDirection);
                        // The outgoing ray is cast now so the new arrow can be placed relative to
                        // its hit.
                        Physics.Raycast(ray, out hit, 1000F, (int)Mask);

                        JiGuangClone[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "" + JiGuangNumber);
                        if (JiGuangClone[JiGuangNumber] == null)
                        {
                            JiGuangClone[JiGuangNumber] = Instantiate(Resources.Load("")) as GameObject;
                            JiGuangClone[JiGuangNumber].transform.position = new Vector3(1000f, 1000f, 1000f);
                            JiGuangClone[JiGuangNumber].name = gmeObjMain.name + "" + JiGuangNumber;
                            JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                        }

                        if (IsFuSe)
                        {
                            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material = FuSeMat;
                        }
                        else
                        {
                            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_TintColor", JGColor);
                        }

                        JiGuangClone[JiGuangNumber].transform.position = Hit_Point;
                        JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1f));
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);

                        if (JTBool)
                        {
                            JianTou[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "JianTou" + JiGuangNumber);
                            if (JianTou[JiGuangNumber] == null)
                            {
                                JianTou[JiGuangNumber] = Instantiate(Resources.Load("")) as GameObject;
                                JianTou[JiGuangNumber].name = gmeObjMain.name + "JianTou" + JiGuangNumber;
                                JianTou[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                            }

                            if (IsFuSe)
                            {
                                JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material = FuSeMat;
                            }
                            else
                            {
                                JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_TintColor", JTColor);
                            }

                            // The arrow goes halfway to the next hit, or 0.1 along the ray when
                            // that distance is zero.
                            float jianTouDistance = Vector3.Distance(Hit_Point, hit.point);
                            if (jianTouDistance != 0f)
                            {
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(jianTouDistance / 2f);
                            }
                            else
                            {
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(0.1f);
                            }

                            float q = Mathf.Clamp(jianTouDistance / 25f, 0.006f, 0.016f);
                            JianTou[JiGuangNumber].transform.localScale = new Vector3(q, q, q);
                            JianTou[JiGuangNumber].transform.LookAt(ray.GetPoint(10f));
                        }

                        // The reverse extension here depends only on YCXInt or YCXSetBool, with no
                        // angle gate.
                        if (YCXInt == YCXNumber || YCXSetBool)
                        {
                            JiGuangFanXiang[YCXNumber] = GameObject.Find(gmeObjMain.name + FanXiang_Name + YCXNumber);
                            if (JiGuangFanXiang[YCXNumber] == null)
                            {
                                if (IsFuSe)
                                {
                                    JiGuangFanXiang[YCXNumber] = Instantiate(Resources.Load(res_FanXiangXian_P)) as GameObject;//折线物体
                                }
                                else
                                {
                                    JiGuangFanXiang[YCXNumber] = Instantiate(Resources.Load(res_FanXiangXian_H)) as GameObject;//折线物体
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
                                    child.GetComponent<MeshRenderer>().material.color = new Color(JGColor.r, JGColor.g, JGColor.b, 1.0f);
                                }
                            }

                            JiGuangFanXiang[YCXNumber].transform.position = Ray_star;
                            JiGuangFanXiang[YCXNumber].transform.LookAt(FanXiangRay.GetPoint(1));//朝向
                            JiGuangFanXiang[YCXNumber].transform.localScale = new Vector3(scale * 3, scale * 3, FanXiangLength);//线宽度设置
                        }

                        // With LaZhu_Bool, the hit name, start point and outgoing direction are
                        // stored at JiGuangNumber − 1, the index the incoming segment had before
                        // the increment.
                        if (LaZhu_Bool)
                        {
                            LaZhu_HitName[JiGuangNumber - 1] = Hit_name;
                            LaZhu_LinePoint[JiGuangNumber - 1] = Ray_star;
                            LaZhu_LineXiangLiang[JiGuangNumber - 1] = inDirection;
                        }

                        // Raising the bound lets the next pass trace the redirected segment.
                        nReflections++;
                    }
                }
            }
            else
            {
                //后续射线
                if (Physics.Raycast(ray, out hit, 1000F, (int)Mask))
                {
                    // Later passes recognise the same flat-face names as the first pass, but take
                    // the incidence direction from inDirection instead of from StarPos.
                    if (hit.collider.name == "" || hit.collider.name == "" || hit.collider.name == "" || hit.collider.name == "" || hit.collider.name == "" || hit.collider.name == "" || hit.collider.name.Substring(0, 3) == "BLZ")
                    {
                        //判断最外层对象的名是否改变
                        if (hit.collider.gameObject.transform.parent != null)
                        {
                            // A hit whose root object differs from Hit_father ends this trace:
                            // FatherChangedRay runs and the method returns without cutting the
                            // current segment or drawing outgoing parts.
                            if (Hit_father != Lab3D.GetRootGameObjectFormChild(hit.collider.gameObject, 1).name)
                            {
                                FatherChangedRay();
                                return;
                            }
                            Hit_father = Lab3D.GetRootGameObjectFormChild(hit.collider.gameObject, 1).name;
                        }
                        else
                        {
                            if (Hit_father != hit.collider.gameObject.name)
                            {
                                FatherChangedRay();
                                return;
                            }
                            Hit_father = hit.collider.gameObject.name;
                        }

                        // On later passes the segment length runs from Hit_Point, the previous
                        // hit, to this one.
                        length = Vector3.Distance(Hit_Point, hit.point);
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);

                        if (ShuaiJian)
                        {
                            GuangXianTMD -= length / 2f;
                        }

                        // This Ray_star is overwritten by the reflection test further down before
                        // it is used.
                        Ray_star = ray.GetPoint(Vector3.Distance(Hit_Point, hit.point) + 1e-07f);

                        HJPointNum++;
                        HuanJingPoint[HJPointNum] = GameObject.Find(gmeObjMain.name + "" + HJPointNum);
                        if (HuanJingPoint[HJPointNum] == null)
                        {
                            HuanJingPoint[HJPointNum] = Instantiate(Resources.Load("")) as GameObject;
                            HuanJingPoint[HJPointNum].transform.position = new Vector3(1000f, 1000f, 1000f);
                            HuanJingPoint[HJPointNum].name = gmeObjMain.name + "" + HJPointNum;
                            HuanJingPoint[HJPointNum].transform.SetParent(ParentGamobj.transform);
                        }
                        // The probe offset is measured from the clone's position, which the
                        // previous pass set to Hit_Point, so it again lands 0.01 past this hit.
                        HuanJingPoint[HJPointNum].transform.position = ray.GetPoint(Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point) + 0.01f);
                        HuanJingPoint[HJPointNum].GetComponent<ZSLSphere>().HuanJinJianCe(HuanJingPoint[HJPointNum].transform.position, HuanJingPoint[HJPointNum].transform.right);

                        // On later flat faces N is the raw ZSL, without the Value_ or BoChang
                        // factor applied on the first pass and on curved faces, and without the
                        // BLZ override.
                        N = HuanJingPoint[HJPointNum].GetComponent<ZSLSphere>().ZSL;

                        // Vector3.Angle can return more than 90° here, so taking Asin of the sine
                        // folds the angle back into 0–90°: 150° gives sin 0.5 and nbAngle 30°.
                        float nb = Mathf.Sin(Vector3.Angle(-inDirection, hit.normal) * Mathf.Deg2Rad);
                        float nbAngle = Mathf.Asin(nb) * Mathf.Rad2Deg;
                        // angle = r − i is the turn applied toward hit.normal; when r is smaller
                        // than i it is negative, and RotateTowards with a negative step turns away
                        // from the normal. Example: i 30°, N_Pie 1.5, N 1 give r 48.59° and a turn
                        // of 18.59°.
                        float refractAngle = Mathf.Asin(nb * (N_Pie / N)) * Mathf.Rad2Deg;
                        angle = refractAngle - nbAngle;
                        // R_Ray points back along the incoming segment and supplies the outer end
                        // point of the incidence arc.
                        R_Ray = new Ray(hit.point, -inDirection);

                        // The exact critical case ends the method immediately, as on the first
                        // pass.
                        if (nb * (N_Pie / N) == 1f)
                        {
                            return;
                        }

                        // Above 1 the beam is mirrored about the normal using the same 180° − 2θ
                        // turn as on the first pass, applied to inDirection.
                        if (nb * (N_Pie / N) > 1f)
                        {
                            //全反射
                            IsQuanFanShe = true;
                            inDirection = Vector3.RotateTowards(inDirection, hit.normal, (180f - 2f * Vector3.Angle(-inDirection, hit.normal)) * Mathf.Deg2Rad, 0.0F);
                            FSIndirection = inDirection;

                            // The attenuation taken for this segment is given back, so a total
                            // reflection does not reduce GuangXianTMD.
                            if (ShuaiJian)
                            {
                                GuangXianTMD += length / 2f;
                            }

                            CreatFS = false;
                            // For a reflection the bisectors are built from the reflected
                            // inDirection: nbAngle 60° gives a turn of 2 × 30° + 30° = 90° for the
                            // incoming one and 30° for the outgoing one.
                            AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, (2f * (90f - nbAngle) + nbAngle / 2f) * Mathf.Deg2Rad, 0.0F);
                            AngleRay_F = Vector3.RotateTowards(inDirection, hit.normal, nbAngle / 2f * Mathf.Deg2Rad, 0.0F);
                        }
                        else
                        {
                            // On later passes the reflected-beam index advances only when
                            // incidence also exceeds 2°, matching the gate on the spawn block
                            // below.
                            if (N_Pie > N)
                            {
                                if (ShuaiJian)
                                {
                                    // Same attenuation rule as on the first pass: sin i 0.5, ratio
                                    // 1.5 and GuangXianTMD 0.8 give 0.6.
                                    GuangXianTMD = (1f - nb * N_Pie / N) * GuangXianTMD * 3f;
                                }

                                if (ZheShe_FanShe && nbAngle > 2f)
                                {
                                    FSJiGuangNum++;
                                }

                                CreatFS = true;
                            }
                            else
                            {
                                CreatFS = false;
                            }

                            IsQuanFanShe = false;
                            // FSIndirection is computed from the incoming inDirection before the
                            // next line overwrites it, so these two lines must stay in this order.
                            FSIndirection = Vector3.RotateTowards(inDirection, hit.normal, (180f - 2f * Vector3.Angle(-inDirection, hit.normal)) * Mathf.Deg2Rad, 0.0F);
                            inDirection = Vector3.RotateTowards(inDirection, hit.normal, angle * Mathf.Deg2Rad, 0.0F);
                            // The incidence bisector uses the refracted direction reversed, turned
                            // toward the normal by nbAngle/2 + angle; the outgoing bisector turns
                            // the refracted ray by half of refractAngle toward the inward normal.
                            AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, (nbAngle / 2f + angle) * Mathf.Deg2Rad, 0.0F);
                            AngleRay_F = Vector3.RotateTowards(inDirection, -hit.normal, refractAngle / 2f * Mathf.Deg2Rad, 0.0F);
                            // N_Pie takes this face's N only when the beam refracts; after a total
                            // reflection it keeps its previous value.
                            N_Pie = N;
                        }

                        if (IsQuanFanShe)
                        {
                            Ray startRay = new Ray(hit.point, inDirection);
                            Ray_star = startRay.GetPoint(0.001f);
                        }
                        else
                        {
                            // A refracted beam restarts 1e-7 past the hit along the old ray; a
                            // reflected one restarts 0.001 along its new direction.
                            Ray_star = ray.GetPoint(Vector3.Distance(Hit_Point, hit.point) + 1e-07f);
                        }

                        Hit_name = hit.collider.name;
                        Hit_Point = hit.point;
                        OldNomal = hit.normal;

                        // JiGuangNumber now indexes the segment leaving this face.
                        JiGuangNumber++;

                        // Extension and normal-line indices advance only above 2° on later passes,
                        // the same threshold the drawing blocks use.
                        if (nbAngle > 2f)
                        {
                            YCXNumber++;
                            FZXNumber++;
                        }

                        ray = new Ray(Ray_star, inDirection);
                        // The outgoing ray is cast now; its hit sizes the outgoing arc and places
                        // the new arrow.
                        Physics.Raycast(ray, out hit, 1000F, (int)Mask);

                        Normal_Ray = new Ray(Hit_Point, OldNomal);
                        R_Half_Ray = new Ray(Hit_Point, AngleRay_R);
                        F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
                        F_Ray = new Ray(Hit_Point, inDirection);

                        // A zero distance to the next hit is replaced by 0.5, which clamps the
                        // outgoing arc to its largest sizes: 0.5 / 5 and 0.5 / 4 become 0.1 and
                        // 0.11.
                        float nextDistance = Vector3.Distance(Hit_Point, hit.point);
                        if (nextDistance == 0f)
                        {
                            nextDistance = 0.5f;
                        }

                        // The incoming arc on later passes allows smaller sizes, clamped to
                        // 0.001–0.1 and 0.011–0.11: a segment of 0.15 gives 0.05 for the ends and
                        // 0.06 for the middle.
                        Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 3f, 0.001f, 0.1f));
                        Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 2.5f, 0.011f, 0.11f));
                        Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 3f, 0.001f, 0.1f));

                        if (IsQuanFanShe)
                        {
                            Pos0_F = Normal_Ray.GetPoint(Mathf.Clamp(nextDistance / 5f, 0.02f, 0.1f));
                        }
                        else
                        {
                            Pos0_F = Normal_Ray.GetPoint(-Mathf.Clamp(nextDistance / 5f, 0.02f, 0.1f));
                        }
                        Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(nextDistance / 4f, 0.022f, 0.11f));
                        Pos2_F = F_Ray.GetPoint(Mathf.Clamp(nextDistance / 5f, 0.02f, 0.1f));

                        // The normal line at index FZXNumber is drawn only with FZXBool on and
                        // incidence above 2°.
                        if (FZXBool && nbAngle > 2f)
                        {
                            NormalLine[FZXNumber] = GameObject.Find(gmeObjMain.name + "" + FZXNumber);
                            if (NormalLine[FZXNumber] == null)
                            {
                                NormalLine[FZXNumber] = Instantiate(Resources.Load("")) as GameObject;
                                NormalLine[FZXNumber].name = gmeObjMain.name + "" + FZXNumber;
                                NormalLine[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            NormalLine[FZXNumber].transform.position = Hit_Point;
                            NormalLine[FZXNumber].transform.LookAt(Pos0_R);
                            NormalLine[FZXNumber].transform.localScale = new Vector3(scale, scale, 15f);
                        }

                        // Arcs and labels are drawn only with AngBool on and incidence above 2°,
                        // using the folded nbAngle for the incidence label.
                        if (AngBool && nbAngle > 2f)
                        {
                            AngleLine_R[FZXNumber] = GameObject.Find(gmeObjMain.name + "" + FZXNumber);
                            if (AngleLine_R[FZXNumber] == null)
                            {
                                AngleLine_R[FZXNumber] = Instantiate(Resources.Load("")) as GameObject;
                                AngleLine_R[FZXNumber].name = gmeObjMain.name + "" + FZXNumber;
                                AngleLine_R[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            AngleLineRenderer_R[FZXNumber] = AngleLine_R[FZXNumber].GetComponent<LineRenderer>();
                            AngleLineRenderer_R[FZXNumber].SetVertexCount(21);
                            controlPoints_R[0] = Pos0_R;
                            controlPoints_R[1] = Pos1_R;
                            controlPoints_R[2] = Pos2_R;
                            Subline_R();
                            AngleLineRenderer_R[FZXNumber].SetWidth(scale / 100f, scale / 100f);

                            R_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "" + FZXNumber);
                            if (R_Text[FZXNumber] == null)
                            {
                                R_Text[FZXNumber] = Instantiate(Resources.Load("")) as GameObject;
                                R_Text[FZXNumber].name = gmeObjMain.name + "" + FZXNumber;
                                // The TextMesh is looked up only when the label is newly created;
                                // a reused label needs R_text[FZXNumber] already set.
                                R_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(R_Text[FZXNumber], "TMD").GetComponent<TextMesh>();
                            }
                            R_Text[FZXNumber].transform.position = controlPoints_R[1];
                            if (R_Text[FZXNumber].transform.parent == null)
                            {
                                R_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            R_Text[FZXNumber].transform.LookAt(Camera.main.transform);
                            // The incidence label shows nbAngle, already folded into 0–90°, with
                            // two decimals.
                            R_text[FZXNumber].text = nbAngle.ToString("F2") + text;

                            AngleLine_F[FZXNumber] = GameObject.Find(gmeObjMain.name + "" + FZXNumber);
                            if (AngleLine_F[FZXNumber] == null)
                            {
                                AngleLine_F[FZXNumber] = Instantiate(Resources.Load("")) as GameObject;
                                AngleLine_F[FZXNumber].name = gmeObjMain.name + "" + FZXNumber;
                                AngleLine_F[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            AngleLineRenderer_F[FZXNumber] = AngleLine_F[FZXNumber].GetComponent<LineRenderer>();
                            AngleLineRenderer_F[FZXNumber].SetVertexCount(21);
                            controlPoints_F[0] = Pos0_F;
                            controlPoints_F[1] = Pos1_F;
                            controlPoints_F[2] = Pos2_F;
                            Subline_F();
                            AngleLineRenderer_F[FZXNumber].SetWidth(scale / 100f, scale / 100f);

                            // The outgoing arc colour follows the outcome: Color_F for a total
                            // reflection, Color_Z for a refraction.
                            if (IsQuanFanShe)
                            {
                                AngleLineRenderer_F[FZXNumber].material.color = Color_F;
                            }
                            else
                            {
                                AngleLineRenderer_F[FZXNumber].material.color = Color_Z;
                            }

                            F_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "" + FZXNumber);
                            if (F_Text[FZXNumber] == null)
                            {
                                F_Text[FZXNumber] = Instantiate(Resources.Load("")) as GameObject;
                                F_Text[FZXNumber].name = gmeObjMain.name + "" + FZXNumber;
                                F_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(F_Text[FZXNumber], "TMD").GetComponent<TextMesh>();
                            }
                            F_Text[FZXNumber].transform.position = controlPoints_F[1];
                            if (F_Text[FZXNumber].transform.parent == null)
                            {
                                F_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                            }
                            F_Text[FZXNumber].transform.LookAt(Camera.main.transform);

                            // For a reflection the outgoing label repeats nbAngle, since the
                            // mirror turn leaves the ray at the incidence angle; for a refraction
                            // it shows refractAngle. The text colour matches the arc.
                            if (IsQuanFanShe)
                            {
                                F_text[FZXNumber].text = nbAngle.ToString("F2") + text;
                                F_text[FZXNumber].GetComponent<MeshRenderer>().material.color = Color_F;
                            }
                            else
                            {
                                F_text[FZXNumber].text = refractAngle.ToString("F2") + text;
                                F_text[FZXNumber].GetComponent<MeshRenderer>().material.color = Color_Z;
                            }
                        }

                        // The new segment's beam is found or created at index JiGuangNumber,
                        // placed at the hit and stretched to 1000 until the next pass cuts it.
                        JiGuangClone[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "" + JiGuangNumber);
                        if (JiGuangClone[JiGuangNumber] == null)
                        {
                            JiGuangClone[JiGuangNumber] = Instantiate(Resources.Load("")) as GameObject;
                            JiGuangClone[JiGuangNumber].name = gmeObjMain.name + "" + JiGuangNumber;
                            JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                        }

                        if (IsFuSe)
                        {
                            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material = FuSeMat;
                        }
                        else
                        {
                            // The colour alpha carries GuangXianTMD when attenuating and 1
                            // otherwise; JGColor goes into _TintColor.
                            if (ShuaiJian)
                            {
                                JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0, 0, 0, GuangXianTMD);
                            }
                            else
                            {
                                JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0, 0, 0, 1f);
                            }
                            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_TintColor", JGColor);
                        }

                        JiGuangClone[JiGuangNumber].transform.position = Hit_Point;
                        JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1f));
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);

                        //反射射线
                        if (CreatFS && ZheShe_FanShe && nbAngle > 2f)
                        {
                            // The reflected beam is spawned only when CreatFS, ZheShe_FanShe and
                            // incidence above 2° all hold, the same conditions under which
                            // FSJiGuangNum was advanced.
                            FanSheObj[FSJiGuangNum] = GameObject.Find(gmeObjMain.name + "FanSheJiGChild" + FSJiGuangNum);
                            if (FanSheObj[FSJiGuangNum] == null)
                            {
                                // The holder and prefab are created together; ChuShiHua receives
                                // the holder only at creation.
                                FanSheObj[FSJiGuangNum] = new GameObject();
                                FanSheObj[FSJiGuangNum].name = gmeObjMain.name + "FanSheJiGChild" + FSJiGuangNum;
                                FanSheObj[FSJiGuangNum].transform.SetParent(ParentGamobj.transform);
                                NewObj[FSJiGuangNum] = Instantiate(Resources.Load("")) as GameObject;
                                NewObj[FSJiGuangNum].transform.SetParent(FanSheObj[FSJiGuangNum].transform);
                                NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>().ChuShiHua(FanSheObj[FSJiGuangNum]);
                            }

                            // Settings are copied into the child script on every call so an
                            // existing reflected beam follows the current colours, scale and
                            // flags.
                            NewObj[FSJiGuangNum].transform.position = Hit_Point;
                            NewObj[FSJiGuangNum].transform.forward = FSIndirection;
                            NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>().JGColor = JGColor;
                            NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>().JTColor = JTColor;
                            NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>().scale = scale;
                            NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>().FZXBool = FZXBool;
                            NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>().AngBool = AngBool;
                            NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>().JTBool = JTBool;
                            NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>().YCXInt = YCXInt;
                            NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>().ShuaiJian = ShuaiJian;
                            NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>().YCXSetBool = YCXSetBool;
                            NewObj[FSJiGuangNum].transform.localScale = new Vector3(scale, scale, 1000f);

                            // The reflected beam receives 1 − GuangXianTMD with attenuation, or
                            // full opacity without it.
                            if (ShuaiJian)
                            {
                                NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>().GuangXianTMD = 1f - GuangXianTMD;
                            }
                            else
                            {
                                NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>().GuangXianTMD = 1f;
                            }

                            // RayDetection runs after every field has been copied.
                            NewObj[FSJiGuangNum].GetComponent<_FanSheGuangXian_S>().RayDetection();
                        }

                        if (JTBool)
                        {
                            JianTou[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "JianTou" + JiGuangNumber);
                            if (JianTou[JiGuangNumber] == null)
                            {
                                JianTou[JiGuangNumber] = Instantiate(Resources.Load("")) as GameObject;
                                JianTou[JiGuangNumber].name = gmeObjMain.name + "JianTou" + JiGuangNumber;
                                JianTou[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                            }

                            if (IsFuSe)
                            {
                                JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material = FuSeMat;
                            }
                            else
                            {
                                JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_TintColor", JTColor);
                            }

                            // The new arrow sits halfway to the next hit, or 0.1 along the ray
                            // when that distance is zero, with size clamped to 0.006–0.016.
                            float jianTouDistance = Vector3.Distance(Hit_Point, hit.point);
                            if (jianTouDistance != 0f)
                            {
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(jianTouDistance / 2f);
                            }
                            else
                            {
                                JianTou[JiGuangNumber].transform.position = ray.GetPoint(0.1f);
                            }

                            float q = Mathf.Clamp(jianTouDistance / 25f, 0.006f, 0.016f);
                            JianTou[JiGuangNumber].transform.localScale = new Vector3(q, q, q);
                            JianTou[JiGuangNumber].transform.LookAt(ray.GetPoint(10f));
                        }

                        // The reverse extension needs YCXNumber equal to YCXInt or YCXSetBool on,
                        // and incidence above 2°.
                        if ((YCXInt == YCXNumber || YCXSetBool) && nbAngle > 2f)
                        {
                            JiGuangFanXiang[YCXNumber] = GameObject.Find(gmeObjMain.name + FanXiang_Name + YCXNumber);
                            if (JiGuangFanXiang[YCXNumber] == null)
                            {
                                if (IsFuSe)
                                {
                                    JiGuangFanXiang[YCXNumber] = Instantiate(Resources.Load(res_FanXiangXian_P)) as GameObject;//折线物体
                                }
                                else
                                {
                                    JiGuangFanXiang[YCXNumber] = Instantiate(Resources.Load(res_FanXiangXian_H)) as GameObject;//折线物体
                                }
                                JiGuangFanXiang[YCXNumber].name = gmeObjMain.name + FanXiang_Name + YCXNumber;
                                JiGuangFanXiang[YCXNumber].transform.SetParent(ParentGamobj.transform);
                            }

                            // The extension runs backward from the new start along −inDirection.
                            FanXiangRay = new Ray(Ray_star, -inDirection);

                            foreach (Transform child in JiGuangFanXiang[YCXNumber].transform)
                            {
                                if (IsFuSe)
                                {
                                    child.GetComponent<MeshRenderer>().material = FuSeMat;
                                }
                                else
                                {
                                    child.GetComponent<MeshRenderer>().material.color = new Color(JGColor.r, JGColor.g, JGColor.b, 1.0f);
                                }
                            }

                            JiGuangFanXiang[YCXNumber].transform.position = Ray_star;
                            JiGuangFanXiang[YCXNumber].transform.LookAt(FanXiangRay.GetPoint(1));//朝向
                            JiGuangFanXiang[YCXNumber].transform.localScale = new Vector3(scale * 3, scale * 3, FanXiangLength);//线宽度设置
                        }

                        // IsQuanFanShe is cleared once this face has been drawn; the next pass
                        // sets it again only if it meets another total reflection.
                        IsQuanFanShe = false;
                        // A handled flat face adds one more pass.
                        nReflections++;
                    }
                    else if (hit.collider.name == "" || hit.collider.name == "")
                    {
                        //曲面
                        if (hit.collider.gameObject.transform.parent != null)
                        {
                            // As on flat faces, reaching a different root object hands off to
                            // FatherChangedRay and ends the method.
                            if (Hit_father != Lab3D.GetRootGameObjectFormChild(hit.collider.gameObject, 1).name)
                            {
                                FatherChangedRay();
                                return;
                            }
                            Hit_father = Lab3D.GetRootGameObjectFormChild(hit.collider.gameObject, 1).name;
                        }
                        else
                        {
                            if (Hit_father != hit.collider.gameObject.name)
                            {
                                FatherChangedRay();
                                return;
                            }
                            Hit_father = hit.collider.gameObject.name;
                        }

                        // A curved face is processed only when its collider name differs from the
                        // previous hit's; a repeated hit on the same collider draws nothing and,
                        // with the bound not raised, ends the loop.
                        if (Hit_name != hit.collider.name)
                        {
                            // QuMianFather again selects the radius divisor and the sense of
                            // EqualLine; on later passes the second case divides the grandparent's
                            // x scale by 5.
                            QuMianFather = Lab3D.GetRootGameObjectFormChild(hit.collider.gameObject, 1).name.Substring(0, 2);

                            if (QuMianFather == "")
                            {
                                r = hit.collider.gameObject.transform.parent.parent.localScale.x / 2.5f;
                                EqualLine = Vector3.Normalize(hit.point - JiGuangClone[JiGuangNumber].transform.position);
                            }
                            else if (QuMianFather == "")
                            {
                                r = hit.collider.gameObject.transform.parent.parent.localScale.x / 5f;
                                EqualLine = Vector3.Normalize(JiGuangClone[JiGuangNumber].transform.position - hit.point);
                            }

                            //射线与球面的交点
                            a = hit.collider.gameObject.transform.position.x;
                            b = hit.collider.gameObject.transform.position.y;
                            c = hit.collider.gameObject.transform.position.z;
                            X_0 = hit.point.x;
                            Y_0 = hit.point.y;
                            Z_0 = hit.point.z;
                            m = EqualLine.x;
                            n = EqualLine.y;
                            p = EqualLine.z;
                            // The same quadratic as on the first pass: B_2A is B/(2A) and C_A is
                            // C/A for the line through the hit along EqualLine against the sphere
                            // of radius r around the collider's position.
                            B_2A = (2f * X_0 * m - 2f * a * m + 2f * Y_0 * n - 2f * n * b + 2f * Z_0 * p - 2f * p * c) / (2f * (m * m + n * n + p * p));
                            C_A = (X_0 * X_0 + Y_0 * Y_0 + Z_0 * Z_0 + a * a + b * b + c * c - 2f * X_0 * a - 2f * Y_0 * b - 2f * Z_0 * c - r * r) / (m * m + n * n + p * p);
                            t_1 = -B_2A + Mathf.Sqrt(Mathf.Abs(B_2A * B_2A - C_A));
                            t_2 = -B_2A - Mathf.Sqrt(Mathf.Abs(B_2A * B_2A - C_A));
                            X1 = X_0 + m * t_1;
                            Y1 = Y_0 + n * t_1;
                            Z1 = Z_0 + p * t_1;
                            X2 = X_0 + m * t_2;
                            Y2 = Y_0 + n * t_2;
                            Z2 = Z_0 + p * t_2;
                            Dis_1 = Vector3.Distance(hit.point, new Vector3(X1, Y1, Z1));
                            Dis_2 = Vector3.Distance(hit.point, new Vector3(X2, Y2, Z2));

                            // The root nearer the physical hit becomes HitPoint; on a tie the
                            // first root is kept.
                            if (Dis_1 <= Dis_2)
                            {
                                HitPoint = new Vector3(X1, Y1, Z1);
                            }
                            else if (Dis_1 > Dis_2)
                            {
                                HitPoint = new Vector3(X2, Y2, Z2);
                            }

                            // The current segment is cut from Hit_Point to the physical hit point.
                            length = Vector3.Distance(Hit_Point, hit.point);
                            JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);

                            // On later passes each QuMianFather case uses the opposite normal
                            // sense from the first pass: here the matching case points from the
                            // centre to HitPoint.
                            if (QuMianFather == "")
                            {
                                Normal = HitPoint - hit.collider.gameObject.transform.position;
                            }
                            else if (QuMianFather == "")
                            {
                                Normal = hit.collider.gameObject.transform.position - HitPoint;
                            }

                            // A new probe is placed 0.01 past the hit and read after
                            // HuanJinJianCe, with the same IsFuSe and Value_ scaling as the first
                            // pass.
                            HJPointNum++;
                            HuanJingPoint[HJPointNum] = GameObject.Find(gmeObjMain.name + "" + HJPointNum);
                            if (HuanJingPoint[HJPointNum] == null)
                            {
                                HuanJingPoint[HJPointNum] = Instantiate(Resources.Load("")) as GameObject;
                                HuanJingPoint[HJPointNum].name = gmeObjMain.name + "" + HJPointNum;
                                HuanJingPoint[HJPointNum].transform.SetParent(ParentGamobj.transform);
                            }
                            HuanJingPoint[HJPointNum].transform.position = ray.GetPoint(Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point) + 0.01f);
                            HuanJingPoint[HJPointNum].GetComponent<ZSLSphere>().HuanJinJianCe(HuanJingPoint[HJPointNum].transform.position, HuanJingPoint[HJPointNum].transform.right);

                            if (IsFuSe)
                            {
                                N = HuanJingPoint[HJPointNum].GetComponent<ZSLSphere>().ZSL * Mathf.Sqrt(Mathf.Sqrt(589.3f / BoChang));
                            }
                            else
                            {
                                N = HuanJingPoint[HJPointNum].GetComponent<ZSLSphere>().ZSL * Value_;
                            }

                            // The angle between −inDirection and the sphere normal is folded into
                            // 0–90° through Asin of its sine, as on later flat faces.
                            float nu = Mathf.Sin(Vector3.Angle(-inDirection, Normal) * Mathf.Deg2Rad);
                            float nuAngle = Mathf.Asin(nu) * Mathf.Rad2Deg;
                            float refractAngle = Mathf.Asin(nu * (N_Pie / N)) * Mathf.Rad2Deg;
                            angle = refractAngle - nuAngle;
                            // R_Ray starts at the computed HitPoint, while the other marker rays
                            // below start at the physical Hit_Point.
                            R_Ray = new Ray(HitPoint, -inDirection);

                            // The exact critical case ends the method.
                            if (nu * (N_Pie / N) == 1f)
                            {
                                return;
                            }

                            // A total reflection here only mirrors inDirection: no reflected beam
                            // is spawned, GuangXianTMD is not touched and N_Pie keeps its previous
                            // value.
                            if (nu * (N_Pie / N) > 1f)
                            {
                                //全反射
                                IsQuanFanShe = true;
                                inDirection = Vector3.RotateTowards(inDirection, Normal, (180f - 2f * Vector3.Angle(-inDirection, Normal)) * Mathf.Deg2Rad, 0.0F);
                            }
                            else
                            {
                                IsQuanFanShe = false;
                                // A refraction turns inDirection by r − i toward the sphere
                                // normal, or away from it when the value is negative, and N_Pie
                                // takes the new N.
                                inDirection = Vector3.RotateTowards(inDirection, Normal, angle * Mathf.Deg2Rad, 0.0F);
                                N_Pie = N;
                            }

                            // The new start is 0.0001 past the hit along the old ray, even after a
                            // total reflection.
                            Ray_star = ray.GetPoint(Vector3.Distance(Hit_Point, hit.point) + 0.0001f);
                            Hit_name = hit.collider.name;
                            Hit_Point = hit.point;
                            OldNomal = hit.normal;

                            // All three counters advance on every curved hit processed here.
                            JiGuangNumber++;
                            YCXNumber++;
                            FZXNumber++;

                            ray = new Ray(Ray_star, inDirection);
                            Physics.Raycast(ray, out hit, 1000F, (int)Mask);

                            // The bisectors are built from the new inDirection and the collider
                            // normal OldNomal.
                            AngleRay_R = Vector3.RotateTowards(-inDirection, OldNomal, (nuAngle / 2f + angle) * Mathf.Deg2Rad, 0.0F);
                            AngleRay_F = Vector3.RotateTowards(inDirection, -OldNomal, refractAngle / 2f * Mathf.Deg2Rad, 0.0F);

                            Normal_Ray = new Ray(Hit_Point, OldNomal);
                            R_Half_Ray = new Ray(Hit_Point, AngleRay_R);
                            F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
                            F_Ray = new Ray(Hit_Point, inDirection);

                            // Arcs after later curved faces use fixed sizes, 0.05 from the hit for
                            // end points and 0.06 for middle points, not values scaled by segment
                            // length.
                            Pos0_R = Normal_Ray.GetPoint(0.05f);
                            Pos1_R = R_Half_Ray.GetPoint(0.06f);
                            Pos2_R = R_Ray.GetPoint(0.05f);
                            Pos0_F = Normal_Ray.GetPoint(-0.05f);
                            Pos1_F = F_Half_Ray.GetPoint(0.06f);
                            Pos2_F = F_Ray.GetPoint(0.05f);

                            // The normal line has no angle gate here.
                            if (FZXBool)
                            {
                                NormalLine[FZXNumber] = GameObject.Find(gmeObjMain.name + "" + FZXNumber);
                                if (NormalLine[FZXNumber] == null)
                                {
                                    NormalLine[FZXNumber] = Instantiate(Resources.Load("")) as GameObject;
                                    NormalLine[FZXNumber].name = gmeObjMain.name + "" + FZXNumber;
                                    NormalLine[FZXNumber].transform.SetParent(ParentGamobj.transform);
                                }
                                NormalLine[FZXNumber].transform.position = Hit_Point;
                                NormalLine[FZXNumber].transform.LookAt(Pos0_R);
                                NormalLine[FZXNumber].transform.localScale = new Vector3(scale, scale, 15f);
                            }

                            // Arcs and labels have no angle gate here; the incidence label shows
                            // nuAngle.
                            if (AngBool)
                            {
                                AngleLine_R[FZXNumber] = GameObject.Find(gmeObjMain.name + "" + FZXNumber);
                                if (AngleLine_R[FZXNumber] == null)
                                {
                                    AngleLine_R[FZXNumber] = Instantiate(Resources.Load("")) as GameObject;
                                    AngleLine_R[FZXNumber].name = gmeObjMain.name + "" + FZXNumber;
                                    AngleLine_R[FZXNumber].transform.SetParent(ParentGamobj.transform);
                                }
                                AngleLineRenderer_R[FZXNumber] = AngleLine_R[FZXNumber].GetComponent<LineRenderer>();
                                AngleLineRenderer_R[FZXNumber].SetVertexCount(21);
                                controlPoints_R[0] = Pos0_R;
                                controlPoints_R[1] = Pos1_R;
                                controlPoints_R[2] = Pos2_R;
                                Subline_R();
                                AngleLineRenderer_R[FZXNumber].SetWidth(scale / 100f, scale / 100f);

                                R_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "" + FZXNumber);
                                if (R_Text[FZXNumber] == null)
                                {
                                    R_Text[FZXNumber] = Instantiate(Resources.Load("")) as GameObject;
                                    R_Text[FZXNumber].name = gmeObjMain.name + "" + FZXNumber;
                                    // The TextMesh is looked up only for a newly created label.
                                    R_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(R_Text[FZXNumber], "TMD").GetComponent<TextMesh>();
                                }
                                R_Text[FZXNumber].transform.position = controlPoints_R[1];
                                if (R_Text[FZXNumber].transform.parent == null)
                                {
                                    R_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                                }
                                R_Text[FZXNumber].transform.LookAt(Camera.main.transform);
                                R_text[FZXNumber].text = nuAngle.ToString("F2") + text;

                                AngleLine_F[FZXNumber] = GameObject.Find(gmeObjMain.name + "" + FZXNumber);
                                if (AngleLine_F[FZXNumber] == null)
                                {
                                    AngleLine_F[FZXNumber] = Instantiate(Resources.Load("")) as GameObject;
                                    AngleLine_F[FZXNumber].name = gmeObjMain.name + "" + FZXNumber;
                                    AngleLine_F[FZXNumber].transform.SetParent(ParentGamobj.transform);
                                }
                                AngleLineRenderer_F[FZXNumber] = AngleLine_F[FZXNumber].GetComponent<LineRenderer>();
                                AngleLineRenderer_F[FZXNumber].SetVertexCount(21);
                                controlPoints_F[0] = Pos0_F;
                                controlPoints_F[1] = Pos1_F;
                                controlPoints_F[2] = Pos2_F;
                                Subline_F();
                                AngleLineRenderer_F[FZXNumber].SetWidth(scale / 100f, scale / 100f);

                                // The outgoing arc takes Color_F after a total reflection and
                                // Color_Z after a refraction.
                                if (IsQuanFanShe)
                                {
                                    AngleLineRenderer_F[FZXNumber].material.color = Color_F;
                                }
                                else
                                {
                                    AngleLineRenderer_F[FZXNumber].material.color = Color_Z;
                                }

                                F_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "" + FZXNumber);
                                if (F_Text[FZXNumber] == null)
                                {
                                    F_Text[FZXNumber] = Instantiate(Resources.Load("")) as GameObject;
                                    F_Text[FZXNumber].name = gmeObjMain.name + "" + FZXNumber;
                                    F_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(F_Text[FZXNumber], "TMD").GetComponent<TextMesh>();
                                }
                                F_Text[FZXNumber].transform.position = controlPoints_F[1];
                                if (F_Text[FZXNumber].transform.parent == null)
                                {
                                    F_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                                }
                                F_Text[FZXNumber].transform.LookAt(Camera.main.transform);

                                // The outgoing label shows nuAngle after a reflection and
                                // refractAngle after a refraction, coloured to match the arc.
                                if (IsQuanFanShe)
                                {
                                    F_text[FZXNumber].text = nuAngle.ToString("F2") + text;
                                    F_text[FZXNumber].GetComponent<MeshRenderer>().material.color = Color_F;
                                }
                                else
                                {
                                    F_text[FZXNumber].text = refractAngle.ToString("F2") + text;
                                    F_text[FZXNumber].GetComponent<MeshRenderer>().material.color = Color_Z;
                                }
                            }

                            // A new beam is parked at (1000, 1000, 1000) while being set up, then
                            // moved to Hit_Point and stretched to 1000.
                            JiGuangClone[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "" + JiGuangNumber);
                            if (JiGuangClone[JiGuangNumber] == null)
                            {
                                JiGuangClone[JiGuangNumber] = Instantiate(Resources.Load("")) as GameObject;
                                JiGuangClone[JiGuangNumber].transform.position = new Vector3(1000f, 1000f, 1000f);
                                JiGuangClone[JiGuangNumber].name = gmeObjMain.name + "" + JiGuangNumber;
                                JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                            }

                            // No alpha is written here, so GuangXianTMD does not affect segments
                            // leaving a later curved face.
                            if (IsFuSe)
                            {
                                JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material = FuSeMat;
                            }
                            else
                            {
                                JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_TintColor", JGColor);
                            }

                            JiGuangClone[JiGuangNumber].transform.position = Hit_Point;
                            JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1f));
                            JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);

                            if (JTBool)
                            {
                                JianTou[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "JianTou" + JiGuangNumber);
                                if (JianTou[JiGuangNumber] == null)
                                {
                                    JianTou[JiGuangNumber] = Instantiate(Resources.Load("")) as GameObject;
                                    JianTou[JiGuangNumber].name = gmeObjMain.name + "JianTou" + JiGuangNumber;
                                    JianTou[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                                }

                                if (IsFuSe)
                                {
                                    JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material = FuSeMat;
                                }
                                else
                                {
                                    JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_TintColor", JTColor);
                                }

                                // The arrow goes halfway to the next hit, or 0.1 along the ray
                                // when that distance is zero.
                                float jianTouDistance = Vector3.Distance(Hit_Point, hit.point);
                                if (jianTouDistance != 0f)
                                {
                                    JianTou[JiGuangNumber].transform.position = ray.GetPoint(jianTouDistance / 2f);
                                }
                                else
                                {
                                    JianTou[JiGuangNumber].transform.position = ray.GetPoint(0.1f);
                                }

                                float q = Mathf.Clamp(jianTouDistance / 25f, 0.006f, 0.016f);
                                JianTou[JiGuangNumber].transform.localScale = new Vector3(q, q, q);
                                JianTou[JiGuangNumber].transform.LookAt(ray.GetPoint(10f));
                            }

                            // The reverse extension has no angle gate here.
                            if (YCXInt == YCXNumber || YCXSetBool)
                            {
                                JiGuangFanXiang[YCXNumber] = GameObject.Find(gmeObjMain.name + FanXiang_Name + YCXNumber);
                                if (JiGuangFanXiang[YCXNumber] == null)
                                {
                                    if (IsFuSe)
                                    {
                                        JiGuangFanXiang[YCXNumber] = Instantiate(Resources.Load(res_FanXiangXian_P)) as GameObject;//折线物体
                                    }
                                    else
                                    {
                                        JiGuangFanXiang[YCXNumber] = Instantiate(Resources.Load(res_FanXiangXian_H)) as GameObject;//折线物体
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
                                        child.GetComponent<MeshRenderer>().material.color = new Color(JGColor.r, JGColor.g, JGColor.b, 1.0f);
                                    }
                                }

                                JiGuangFanXiang[YCXNumber].transform.position = Ray_star;
                                JiGuangFanXiang[YCXNumber].transform.LookAt(FanXiangRay.GetPoint(1));//朝向
                                JiGuangFanXiang[YCXNumber].transform.localScale = new Vector3(scale * 3, scale * 3, FanXiangLength);//线宽度设置
                            }

                            // A processed curved face raises the bound so the next pass traces the
                            // new segment.
                            nReflections++;
                        }
                    }
                    else if (hit.collider.name == "")
                    {
                        // On later passes the third collider kind only gets the root check: a
                        // different root hands off to FatherChangedRay, and otherwise nothing is
                        // drawn and, with the bound unchanged, the loop ends.
                        if (hit.collider.gameObject.transform.parent != null && Hit_father != Lab3D.GetRootGameObjectFormChild(hit.collider.gameObject, 1).name)
                        {
                            FatherChangedRay();
                            return;
                        }
                    }
                    else if (hit.collider.name == "" || hit.collider.name == "" || hit.collider.name == "")
                    {
                        // The names listed here pass control to FanSheLine; this method does not
                        // raise nReflections in this case.
                        FanSheLine();
                    }
                    else
                    {
                        // Any other collider stops the beam: the current segment is cut at the
                        // hit, measured from its clone's position. With JTBool on, the arrow is
                        // only rescaled, not moved.
                        length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);

                        float qq = Mathf.Clamp(length / 25f, 0.006f, 0.016f);
                        if (JTBool)
                        {
                            JianTou[JiGuangNumber].transform.localScale = new Vector3(qq, qq, qq);
                        }
                    }
                }
                else
                {
                    // A miss leaves the current segment at full length 1000 and gives the arrow a
                    // fixed size of 0.015.
                    JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);

                    if (JTBool)
                    {
                        JianTou[JiGuangNumber].transform.localScale = new Vector3(0.015f, 0.015f, 0.015f);
                    }
                }
            }

            // The clamp caps the loop: nReflections never exceeds 30, so d runs at most from 0 to
            // 29 however many faces are hit.
            nReflections = Mathf.Clamp(nReflections, 1, 30);
            // d advances after every pass, including passes that draw nothing, so such a pass ends
            // the loop.
            d++;
        }
    }
#pragma warning restore
}
