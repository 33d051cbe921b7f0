/*
 * Traces a light beam through the scene one segment at a time, bending it at refracting surfaces
 * with Snell's law and drawing each segment with its arrows, normal line, angle arcs and labels.
 * ZheSheLine runs the loop. Each pass raycasts the shared field ray, sorts the collider by name,
 * computes the new direction and updates shared state such as hit, inDirection, N_Pie, Hit_Point,
 * GuangXianTMD and the index counters. The private helpers read most of their inputs from that
 * state, so order matters. UpdateSegmentArrow must run while ray still describes the incoming
 * segment, while PlaceLightBeam, ShowScaleArrow and ShowReverseRay expect the new ray and hit.
 * FindOrCreate names every drawn object by kind and index, so retracing moves existing objects
 * instead of adding more, and QuMianJiaoDian replaces collider hit points on curved faces with an
 * analytic sphere intersection.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

using LitJson;

public partial class _FanSheGuangXian_S : MonoBehaviour
{
    /// <summary>
    /// StarPos is the point the incoming light came from and is used only on the first pass, to
    /// form the incidence vector. The loop bound nReflections is reset to 1 and raised by one
    /// whenever a segment ends on a handled surface. That grants one more pass for the segment just
    /// started, and the loop stops on the first pass that does not raise it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ZheSheLine(Vector3 StarPos)
    {
        nReflections = 1;
        for (int d = 0; d < nReflections; d++)
        {
            // The first pass works on the beam already stored at JiGuangClone[JiGuangNumber], so
            // that entry must exist; later passes work on segments this method started itself.
            if (d == 0)
            {
                // Casts up to 1000 units against Mask. A first-pass miss, or a hit on a collider
                // none of the three branches handles, leaves nReflections at 1, so the loop ends
                // without drawing anything new.
                if (Physics.Raycast(ray, out hit, 1000, Mask))
                {
                    string hitName = hit.collider.name;
                    // Planar surface: the normal comes straight from the raycast.
                    if (IsBoLiZhuan(hitName))
                    {
                        // Trims the current beam so its z scale equals the distance from its
                        // position to the hit.
                        length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);//获取光线长度
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                        // With ShuaiJian on, GuangXianTMD drops by one for each unit of path
                        // length; it later becomes the alpha of each new beam's material.
                        if (ShuaiJian)
                        {
                            GuangXianTMD -= length;
                        }
                        // Must run here, while ray is still the incoming ray, because it places
                        // and aims the arrow with ray and hit.
                        UpdateSegmentArrow();

                        HJPointNum++;
                        // A probe object is placed 0.01 beyond the hit along the incoming ray to
                        // sample what lies just past the surface. Its ZSLSphere reads the spot,
                        // and ZSL times Value_ becomes N, the index on the far side, while N_Pie
                        // holds the index of the medium the ray is in.
                        HuanJingPoint[HJPointNum] = FindOrCreate("_HuanJingPoint_", HJPointNum, "_Prefabs/_环境点");
                        HuanJingPoint[HJPointNum].transform.position = ray.GetPoint(Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point) + 0.01f);
                        EndPoint = HuanJingPoint[HJPointNum];
                        HuanJingPoint[HJPointNum].GetComponent<ZSLSphere>().HuanJinJianCe(HuanJingPoint[HJPointNum].transform.position, HuanJingPoint[HJPointNum].transform.right);
                        N = EndPoint.GetComponent<ZSLSphere>().ZSL * Value_;

                        // Snell's law: sin(out) = sin(in) · N_Pie / N. Example: incidence 30°,
                        // N_Pie 1 and N 1.5 give 0.5 × 0.667 = 0.333, an outAngle of about 19.5°.
                        Vector3 inVector = StarPos - hit.point;//计算入射向量
                        float sinIn = Mathf.Sin(Vector3.Angle(inVector, hit.normal) * Mathf.Deg2Rad);
                        float outAngle = Mathf.Asin(sinIn * (N_Pie / N)) * Mathf.Rad2Deg;
                        Angle_R = Vector3.Angle(inVector, hit.normal);

                        // A ratio of exactly 1 means a 90° exit angle; tracing stops here after
                        // trimming the beam and placing the probe, with no new segment.
                        if (sinIn * (N_Pie / N) == 1)
                        {
                            return;
                        }
                        // Above 1 no refraction angle exists, so the ray is mirrored. -inVector
                        // makes 180° − θ with the normal, and turning it toward the normal by 180°
                        // − 2θ leaves it at θ on the same side. Example: θ = 60° turns it by 60°,
                        // from 120° to 60°.
                        if (sinIn * (N_Pie / N) > 1)
                        {
                            IsQuanFanShe = true;
                            inDirection = Vector3.RotateTowards(-inVector, hit.normal, (180 - 2 * Vector3.Angle(inVector, hit.normal)) * Mathf.Deg2Rad, 0);
                            FSIndirection = inDirection;
                            // Gives back the length subtracted above, so the segment that led to a
                            // mirroring costs no attenuation.
                            if (ShuaiJian)
                            {
                                GuangXianTMD += length;
                            }
                            // For a mirrored ray the marked exit angle equals the incidence angle.
                            Angle_Z = Angle_R;
                            // The ray stays in its medium, so N_Pie is re-read from the last
                            // CollidObj entry of the previous probe. This expects index HJPointNum
                            // − 1 to hold a probe whose CollidObj is non-empty.
                            CollidNum = HuanJingPoint[HJPointNum - 1].GetComponent<ZSLSphere>().CollidObj.Count;
                            N_Pie = HuanJingPoint[HJPointNum - 1].GetComponent<ZSLSphere>().CollidObj[CollidNum - 1].GetComponent<ZSLSphere>().ZSL * Value_;
                        }
                        else
                        {
                            // Leaving a denser medium (N_Pie > N) scales GuangXianTMD by 1 minus
                            // the Snell ratio. Example: sinIn 0.5, N_Pie 1.5 and N 1 give a ratio
                            // of 0.75, so a quarter of the value is kept.
                            if (N_Pie > N && ShuaiJian)
                            {
                                GuangXianTMD = (1 - sinIn * N_Pie / N) * GuangXianTMD;
                            }
                            IsQuanFanShe = false;
                            // -inVector makes θ with -hit.normal and is turned toward it by θ
                            // minus the exit angle. When that difference is negative,
                            // RotateTowards turns away instead, which is how exit angles larger
                            // than the incidence angle come out.
                            angle = Vector3.Angle(inVector, hit.normal) - outAngle;
                            inDirection = Vector3.RotateTowards(-inVector, -hit.normal, angle * Mathf.Deg2Rad, 0);
                            // FSIndirection gets the mirrored direction even when the ray
                            // refracts.
                            FSIndirection = Vector3.RotateTowards(-inVector, hit.normal, (180 - 2 * Vector3.Angle(inVector, hit.normal)) * Mathf.Deg2Rad, 0);
                            Angle_Z = outAngle;
                            // After refraction the ray is in the far medium, so its index becomes
                            // the current one.
                            N_Pie = N;
                        }

                        // A mirrored ray restarts 0.001 along its new direction to step off the
                        // surface. A refracted one restarts just past the hit along the old ray,
                        // so the next raycast begins beyond the face it crossed.
                        if (IsQuanFanShe)
                        {
                            Ray_star = new Ray(hit.point, inDirection).GetPoint(0.001f);
                        }
                        else
                        {
                            Ray_star = ray.GetPoint(Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point) + 0.0000001f);//光线出射点
                        }
                        // These fields carry the hit into the next pass and into the helpers.
                        // Hit_Point anchors the new beam, the marks and the arrow distance, and
                        // Hit_father is compared on the next pass to detect a change of object.
                        Hit_Point = hit.point;
                        OldNomal = hit.normal;
                        Hit_name = hit.collider.name;
                        Hit_father = HitFatherName();
                        // JiGuangNumber indexes beams and arrows, YCXNumber indexes reverse rays,
                        // and FZXNumber indexes normals and angle marks. Each index picks the
                        // objects FindOrCreate reuses, so all three advance together here.
                        JiGuangNumber++;
                        YCXNumber++;
                        FZXNumber++;
                        // The new ray and its raycast must come before the marks and helpers
                        // below, which measure the new segment from Hit_Point to the fresh
                        // hit.point.
                        ray = new Ray(Ray_star, inDirection);
                        Physics.Raycast(ray, out hit, 1000, Mask);

                        // AngleRay_R is inVector turned halfway to the normal, the bisector of the
                        // incidence angle. AngleRay_F does the same between the new direction and
                        // the normal on its own side, which is -OldNomal for a refracted ray.
                        AngleRay_R = Vector3.RotateTowards(inVector, OldNomal, Vector3.Angle(inVector, OldNomal) * Mathf.Deg2Rad / 2, 0);
                        if (IsQuanFanShe)
                        {
                            AngleRay_F = Vector3.RotateTowards(inDirection, OldNomal, Angle_Z / 2 * Mathf.Deg2Rad, 0);
                        }
                        else
                        {
                            AngleRay_F = Vector3.RotateTowards(inDirection, -OldNomal, Angle_Z / 2 * Mathf.Deg2Rad, 0);
                        }
                        Normal_Ray = new Ray(Hit_Point, OldNomal);
                        R_Half_Ray = new Ray(Hit_Point, AngleRay_R);
                        R_Ray = new Ray(Hit_Point, inVector);
                        F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
                        F_Ray = new Ray(Hit_Point, inDirection);

                        // Arc control points sit on the normal, the bisector and the ray, at
                        // fractions of segment length clamped to ranges. The bisector point uses a
                        // slightly larger range so it lies outside the other two. Example: length
                        // 0.3 gives 0.06, 0.075 and 0.06; length 2 gives 0.1, 0.11 and 0.1.
                        float segment = Vector3.Distance(Hit_Point, hit.point);
                        Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 5, 0.02f, 0.1f));//设置控制点0
                        Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 4, 0.022f, 0.11f));//设置控制点1
                        Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 5, 0.02f, 0.1f));//设置控制点2
                        // The exit-side normal point uses a negative distance for refraction
                        // because the refracted ray travels on the far side of the surface, while
                        // a mirrored ray stays on the near side.
                        if (IsQuanFanShe)
                        {
                            Pos0_F = Normal_Ray.GetPoint(Mathf.Clamp(segment / 3, 0.02f, 0.1f));
                        }
                        else
                        {
                            Pos0_F = Normal_Ray.GetPoint(-Mathf.Clamp(segment / 3, 0.02f, 0.1f));
                        }
                        Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(segment / 2.5f, 0.022f, 0.11f));
                        Pos2_F = F_Ray.GetPoint(Mathf.Clamp(segment / 3, 0.02f, 0.1f));

                        // For a mirrored ray the exit arc uses Color_F, and both labels show the
                        // same angle because Angle_Z was set to Angle_R.
                        DrawAngleMarks(Angle_R, Angle_Z, IsQuanFanShe ? Color_F : Color_Z, Color_Z);
                        // Places the new beam at Hit_Point and stretches it to 1000; the next pass
                        // trims it to the real segment.
                        PlaceLightBeam(false);
                        // Divisor 4 puts the new segment's arrow a quarter of the way along it.
                        ShowScaleArrow(4);
                        ShowReverseRay();
                        // Raising the bound grants one more pass, which traces the segment just
                        // started.
                        nReflections++;
                    }
                    else if (hitName == "TouJing_1" || hitName == "TouJing_2")
                    {
                        // Curved face: HitPoint from the sphere intersection replaces hit.point
                        // for the angle, and the normal runs through the sphere centre.
                        QuMianJiaoDian();
                        length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                        if (ShuaiJian)
                        {
                            GuangXianTMD -= length;
                        }
                        UpdateSegmentArrow();

                        Vector3 toStart = StarPos - HitPoint;
                        // For a "TM" root the normal points from the sphere centre out through
                        // HitPoint, and for "AM" it points inward; any other prefix leaves Normal
                        // at its previous value.
                        if (QuMianFather == "TM")
                        {
                            Normal = HitPoint - hit.collider.gameObject.transform.position;
                        }
                        else if (QuMianFather == "AM")
                        {
                            Normal = hit.collider.gameObject.transform.position - HitPoint;
                        }
                        HJPointNum++;
                        HuanJingPoint[HJPointNum] = FindOrCreate("_HuanJingPoint_", HJPointNum, "_Prefabs/_环境点");
                        // The probe is placed relative to HitPoint rather than hit.point, since
                        // the sphere point may differ from where the collider was hit.
                        HuanJingPoint[HJPointNum].transform.position = ray.GetPoint(Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, HitPoint) + 0.01f);
                        EndPoint = HuanJingPoint[HJPointNum];
                        EndPoint.GetComponent<ZSLSphere>().HuanJinJianCe(EndPoint.transform.position, EndPoint.transform.right);
                        N = EndPoint.GetComponent<ZSLSphere>().ZSL * Value_;
                        // Same Snell relation as the planar case, applied to toStart and the
                        // sphere normal, with the turn toward -Normal by Angle_R − Angle_Z.
                        Angle_R = Vector3.Angle(toStart, Normal);
                        Angle_Z = Mathf.Asin(Mathf.Sin(Angle_R * Mathf.Deg2Rad) * (N_Pie / N)) * Mathf.Rad2Deg;
                        inDirection = Vector3.RotateTowards(-toStart, -Normal, (Angle_R - Angle_Z) * Mathf.Deg2Rad, 0);
                        N_Pie = N;
                        // The new ray restarts 0.0001 past HitPoint along the old ray.
                        Ray_star = ray.GetPoint(Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, HitPoint) + 0.0001f);
                        // Hit_Point becomes the sphere point, so the beam, marks and arrow anchor
                        // there.
                        Hit_Point = HitPoint;
                        OldNomal = Normal;
                        Hit_name = hit.collider.name;
                        Hit_father = HitFatherName();
                        JiGuangNumber++;
                        YCXNumber++;
                        FZXNumber++;
                        // The new ray starts just past the curved face and follows the refracted
                        // direction.
                        ray = new Ray(Ray_star, inDirection);
                        Physics.Raycast(ray, out hit, 1000, Mask);

                        AngleRay_R = Vector3.RotateTowards(toStart, OldNomal, Vector3.Angle(toStart, OldNomal) * Mathf.Deg2Rad / 2, 0);
                        // There is no bisector here: the exit arc's middle point lies on the
                        // refracted ray itself.
                        AngleRay_F = inDirection;
                        Normal_Ray = new Ray(Hit_Point, OldNomal);
                        R_Half_Ray = new Ray(Hit_Point, AngleRay_R);
                        R_Ray = new Ray(Hit_Point, toStart);
                        F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
                        F_Ray = new Ray(Hit_Point, inDirection);

                        Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 5, 0.02f, 0.1f));
                        Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 4, 0.022f, 0.11f));
                        Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 5, 0.02f, 0.1f));
                        // Exit-side points reuse the incoming length, not the new segment, and the
                        // normal point sits on the far side of the face.
                        Pos0_F = Normal_Ray.GetPoint(-Mathf.Clamp(length / 5, 0.02f, 0.1f));
                        Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(length / 4, 0.022f, 0.11f));
                        Pos2_F = F_Ray.GetPoint(Mathf.Clamp(length / 5, 0.02f, 0.1f));

                        DrawAngleMarks(Angle_R, Angle_Z, Color_Z, Color_Z);
                        // parkNew true parks a freshly created beam at (1000, 1000, 1000) before
                        // it is positioned.
                        PlaceLightBeam(true);
                        ShowScaleArrow(2);
                        ShowReverseRay();
                        nReflections++;
                    }
                    else if (hitName == "BaoTouJing")
                    {
                        // Like the other branches, this one trims the incoming beam and updates
                        // its arrow before working out the new direction.
                        length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                        if (ShuaiJian)
                        {
                            GuangXianTMD -= length;
                        }
                        UpdateSegmentArrow();

                        // toHit is the direction of the incoming segment. The sign of its dot
                        // product with the collider's up vector picks which child of the parent to
                        // use, and zero (a segment perpendicular to up) stops tracing.
                        Vector3 toHit = hit.point - JiGuangClone[JiGuangNumber].transform.position;
                        float side = Vector3.Dot(hit.collider.gameObject.transform.up, toHit);
                        GameObject lens = hit.collider.gameObject.transform.parent.gameObject;
                        if (side == 0)
                        {
                            return;
                        }
                        if (side < 0)
                        {
                            // JiaoDian_1 is used for a negative side value and JiaoDian_2 for a
                            // positive one; both are looked up among the children of the
                            // collider's parent.
                            JiaoDianSphere = Lab3D.GetChildGameObjectByName(lens, "JiaoDian_1");
                        }
                        else if (side > 0)
                        {
                            JiaoDianSphere = Lab3D.GetChildGameObjectByName(lens, "JiaoDian_2");
                        }
                        // FaXian runs from the lens centre to the chosen child. crossPoint is what
                        // Math3D.CrossPointOfLineAndPlane returns for the lens centre with toHit
                        // and the child's position with FaXian, and the outgoing ray heads from
                        // the hit toward it.
                        FaXian = JiaoDianSphere.transform.position - lens.transform.position;
                        Vector3 crossPoint = Math3D.CrossPointOfLineAndPlane(lens.transform.position, toHit, JiaoDianSphere.transform.position, FaXian);
                        // Here no probe, index change, normal or angle marks are made, N_Pie is
                        // left unchanged, and FZXNumber does not advance.
                        inDirection = crossPoint - hit.point;
                        Hit_Point = hit.point;
                        // The new segment starts exactly at the hit, with no offset.
                        Ray_star = hit.point;
                        Hit_name = hit.collider.name;
                        Hit_father = HitFatherName();
                        JiGuangNumber++;
                        YCXNumber++;
                        ray = new Ray(Ray_star, inDirection);
                        Physics.Raycast(ray, out hit, 1000, Mask);

                        // The new segment is created parked far away. The code below positions it.
                        JiGuangClone[JiGuangNumber] = FindOrCreate("_LightBeam_", JiGuangNumber, "_Prefabs/_光线", true);
                        if (ShuaiJian)
                        {
                            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, GuangXianTMD);
                        }
                        else
                        {
                            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, 1f);
                        }
                        JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", JGColor);
                        // The beam is aimed at crossPoint and stretched to 1000 until the next
                        // pass trims it.
                        JiGuangClone[JiGuangNumber].transform.position = Hit_Point;//设置光线中心位置
                        JiGuangClone[JiGuangNumber].transform.LookAt(crossPoint);//设置光线朝向
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);//设置光线长度
                        ShowScaleArrow(2);
                        ShowReverseRay();
                        // With LaZhu_Bool set, the hit name, start point and direction of the new
                        // segment are stored under JiGuangNumber − 1, the index of the beam that
                        // ended at this hit.
                        if (LaZhu_Bool)
                        {
                            LaZhu_HitName[JiGuangNumber - 1] = Hit_name;
                            LaZhu_LinePoint[JiGuangNumber - 1] = Ray_star;
                            LaZhu_LineXiangLiang[JiGuangNumber - 1] = inDirection;
                        }
                        nReflections++;
                    }
                }
            }
            else
            {
                // Later passes recast the ray set at the end of the previous pass. A miss leaves
                // the segment at full length 1000 with a fixed arrow scale, and since nReflections
                // is not raised the loop ends.
                if (!Physics.Raycast(ray, out hit, 1000, Mask))
                {
                    JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);
                    if (JTBool)
                    {
                        JianTou[JiGuangNumber].transform.localScale = new Vector3(0.015f, 0.015f, 0.015f);
                    }
                }
                else if (IsBoLiZhuan(hit.collider.name))
                {
                    // A root name different from Hit_father means the ray has reached another
                    // object; FatherChangedRay takes over and this trace returns.
                    if (Hit_father != HitFatherName())
                    {
                        FatherChangedRay();
                        return;
                    }
                    // Segment length is measured from Hit_Point, the start of the current segment.
                    length = Vector3.Distance(Hit_Point, hit.point);
                    JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                    if (ShuaiJian)
                    {
                        GuangXianTMD -= length;
                    }
                    Ray_star = ray.GetPoint(Vector3.Distance(Hit_Point, hit.point) + 0.0000001f);

                    HJPointNum++;
                    HuanJingPoint[HJPointNum] = FindOrCreate("_HuanJingPoint_", HJPointNum, "_Prefabs/_环境点");
                    HuanJingPoint[HJPointNum].transform.position = ray.GetPoint(Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point) + 0.01f);
                    EndPoint = HuanJingPoint[HJPointNum];
                    HuanJingPoint[HJPointNum].GetComponent<ZSLSphere>().HuanJinJianCe(HuanJingPoint[HJPointNum].transform.position, HuanJingPoint[HJPointNum].transform.right);
                    N = EndPoint.GetComponent<ZSLSphere>().ZSL * Value_;

                    // Incidence uses -inDirection, the reverse of the segment's travel. Sine is
                    // the same for θ and 180° − θ, so the orientation of hit.normal does not
                    // change sinIn.
                    float sinIn = Mathf.Sin(Vector3.Angle(-inDirection, hit.normal) * Mathf.Deg2Rad);
                    float outAngle = Mathf.Asin(sinIn * (N_Pie / N)) * Mathf.Rad2Deg;
                    // angle is the exit angle minus the incidence angle. The refracted direction
                    // below is turned toward hit.normal by it, and a negative value turns it away.
                    angle = outAngle - Mathf.Asin(sinIn) * Mathf.Rad2Deg;
                    // R_Ray is built before inDirection is overwritten, so it keeps the reverse of
                    // the incoming segment.
                    R_Ray = new Ray(hit.point, -inDirection);

                    if (sinIn * (N_Pie / N) == 1)
                    {
                        return;
                    }
                    if (sinIn * (N_Pie / N) > 1)
                    {
                        IsQuanFanShe = true;
                        // Mirrors inDirection with the same 180° − 2θ turn used on the first pass,
                        // measured against -inDirection.
                        inDirection = Vector3.RotateTowards(inDirection, hit.normal, (180 - 2 * Vector3.Angle(-inDirection, hit.normal)) * Mathf.Deg2Rad, 0);
                        if (ShuaiJian)
                        {
                            GuangXianTMD += length;
                        }
                        AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, (2 * (90 - Mathf.Asin(sinIn) * Mathf.Rad2Deg) + Mathf.Asin(sinIn) * Mathf.Rad2Deg / 2) * Mathf.Deg2Rad, 0);
                        AngleRay_F = Vector3.RotateTowards(inDirection, hit.normal, Mathf.Asin(sinIn) * Mathf.Rad2Deg / 2 * Mathf.Deg2Rad, 0);
                    }
                    else
                    {
                        if (N_Pie > N && ShuaiJian)
                        {
                            GuangXianTMD = (1 - sinIn * N_Pie / N) * GuangXianTMD;
                        }
                        IsQuanFanShe = false;
                        inDirection = Vector3.RotateTowards(inDirection, hit.normal, angle * Mathf.Deg2Rad, 0);
                        AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, (Mathf.Asin(sinIn) * Mathf.Rad2Deg / 2 + angle) * Mathf.Deg2Rad, 0);
                        AngleRay_F = Vector3.RotateTowards(inDirection, -hit.normal, outAngle / 2 * Mathf.Deg2Rad, 0);
                        N_Pie = N;
                    }

                    if (IsQuanFanShe)
                    {
                        Ray_star = new Ray(hit.point, inDirection).GetPoint(0.001f);
                    }
                    else
                    {
                        Ray_star = ray.GetPoint(Vector3.Distance(Hit_Point, hit.point) + 0.0000001f);
                    }
                    Hit_name = hit.collider.name;
                    Hit_Point = hit.point;
                    OldNomal = hit.normal;
                    JiGuangNumber++;
                    YCXNumber++;
                    FZXNumber++;
                    ray = new Ray(Ray_star, inDirection);
                    Physics.Raycast(ray, out hit, 1000, Mask);

                    Normal_Ray = new Ray(Hit_Point, OldNomal);
                    R_Half_Ray = new Ray(Hit_Point, AngleRay_R);
                    F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
                    F_Ray = new Ray(Hit_Point, inDirection);

                    float segment = Vector3.Distance(Hit_Point, hit.point);
                    // A zero-length next segment falls back to 0.5, which drives every exit-side
                    // distance to its clamp maximum: 0.1, 0.11 (0.125 clamped) and 0.1.
                    if (segment == 0)
                    {
                        segment = 0.5f;
                    }
                    // Incoming-side points use length / 3 and length / 2.5 with lower bounds of
                    // 0.001 and 0.011, so very short segments still get small arcs.
                    Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 3, 0.001f, 0.1f));
                    Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 2.5f, 0.011f, 0.11f));
                    Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 3, 0.001f, 0.1f));
                    if (IsQuanFanShe)
                    {
                        Pos0_F = Normal_Ray.GetPoint(Mathf.Clamp(segment / 5, 0.02f, 0.1f));
                    }
                    else
                    {
                        Pos0_F = Normal_Ray.GetPoint(-Mathf.Clamp(segment / 5, 0.02f, 0.1f));
                    }
                    Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(segment / 4, 0.022f, 0.11f));
                    Pos2_F = F_Ray.GetPoint(Mathf.Clamp(segment / 5, 0.02f, 0.1f));

                    // Labels show asin(sinIn), which lies in 0–90°. A mirrored ray shows that
                    // angle on both arcs, in Color_F.
                    float inAngle = Mathf.Asin(sinIn) * Mathf.Rad2Deg;
                    DrawAngleMarks(inAngle, IsQuanFanShe ? inAngle : outAngle, IsQuanFanShe ? Color_F : Color_Z, IsQuanFanShe ? Color_F : Color_Z);
                    PlaceLightBeam(false);
                    ShowScaleArrow(2);
                    ShowReverseRay();
                    // Cleared after drawing so the flag does not carry into the next pass.
                    IsQuanFanShe = false;
                    nReflections++;
                }
                else if (hit.collider.name == "TouJing_1" || hit.collider.name == "TouJing_2")
                {
                    // A change of root object hands over to FatherChangedRay exactly as in the
                    // planar branch.
                    if (Hit_father != HitFatherName())
                    {
                        FatherChangedRay();
                        return;
                    }
                    // Only a hit on the other curved face is handled. Hitting a collider with the
                    // same name again does nothing and, with nReflections unchanged, ends the
                    // loop.
                    if (Hit_name != hit.collider.name)
                    {
                        QuMianJiaoDian();
                        length = Vector3.Distance(Hit_Point, hit.point);
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                        if (ShuaiJian)
                        {
                            GuangXianTMD -= length;
                        }
                        // The same sign rule for the sphere normal as on the first pass, using the
                        // HitPoint just computed.
                        if (QuMianFather == "TM")
                        {
                            Normal = HitPoint - hit.collider.gameObject.transform.position;
                        }
                        else if (QuMianFather == "AM")
                        {
                            Normal = hit.collider.gameObject.transform.position - HitPoint;
                        }
                        HJPointNum++;
                        HuanJingPoint[HJPointNum] = FindOrCreate("_HuanJingPoint_", HJPointNum, "_Prefabs/_环境点");
                        HuanJingPoint[HJPointNum].transform.position = ray.GetPoint(Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point) + 0.01f);
                        EndPoint = HuanJingPoint[HJPointNum];
                        EndPoint.GetComponent<ZSLSphere>().HuanJinJianCe(EndPoint.transform.position, EndPoint.transform.right);
                        N = EndPoint.GetComponent<ZSLSphere>().ZSL * Value_;

                        float sinIn = Mathf.Sin(Vector3.Angle(-inDirection, Normal) * Mathf.Deg2Rad);
                        float outAngle = Mathf.Asin(sinIn * (N_Pie / N)) * Mathf.Rad2Deg;
                        angle = outAngle - Mathf.Asin(sinIn) * Mathf.Rad2Deg;
                        // R_Ray starts at the sphere point just computed and is built before
                        // inDirection changes.
                        R_Ray = new Ray(HitPoint, -inDirection);

                        if (sinIn * (N_Pie / N) == 1)
                        {
                            return;
                        }
                        // A ratio above 1 mirrors the ray and keeps N_Pie; otherwise N_Pie takes
                        // the far index.
                        if (sinIn * (N_Pie / N) > 1)
                        {
                            IsQuanFanShe = true;
                            inDirection = Vector3.RotateTowards(inDirection, Normal, (180 - 2 * Vector3.Angle(-inDirection, Normal)) * Mathf.Deg2Rad, 0);
                        }
                        else
                        {
                            IsQuanFanShe = false;
                            inDirection = Vector3.RotateTowards(inDirection, Normal, angle * Mathf.Deg2Rad, 0);
                            N_Pie = N;
                        }

                        // Ray_star steps 0.0001 past the hit along the old ray.
                        Ray_star = ray.GetPoint(Vector3.Distance(Hit_Point, hit.point) + 0.0001f);
                        Hit_name = hit.collider.name;
                        Hit_Point = hit.point;
                        OldNomal = hit.normal;
                        JiGuangNumber++;
                        YCXNumber++;
                        FZXNumber++;
                        ray = new Ray(Ray_star, inDirection);
                        Physics.Raycast(ray, out hit, 1000, Mask);

                        AngleRay_R = Vector3.RotateTowards(-inDirection, OldNomal, (Mathf.Asin(sinIn) * Mathf.Rad2Deg / 2 + angle) * Mathf.Deg2Rad, 0);
                        AngleRay_F = Vector3.RotateTowards(inDirection, -OldNomal, outAngle / 2 * Mathf.Deg2Rad, 0);
                        Normal_Ray = new Ray(Hit_Point, OldNomal);
                        R_Half_Ray = new Ray(Hit_Point, AngleRay_R);
                        F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
                        F_Ray = new Ray(Hit_Point, inDirection);

                        // Mark distances are fixed here: 0.05 on the normal and ray and 0.06 on
                        // the bisector, with the exit-side normal point behind the surface.
                        Pos0_R = Normal_Ray.GetPoint(0.05f);
                        Pos1_R = R_Half_Ray.GetPoint(0.06f);
                        Pos2_R = R_Ray.GetPoint(0.05f);
                        Pos0_F = Normal_Ray.GetPoint(-0.05f);
                        Pos1_F = F_Half_Ray.GetPoint(0.06f);
                        Pos2_F = F_Ray.GetPoint(0.05f);

                        float inAngle = Mathf.Asin(sinIn) * Mathf.Rad2Deg;
                        DrawAngleMarks(inAngle, IsQuanFanShe ? inAngle : outAngle, IsQuanFanShe ? Color_F : Color_Z, IsQuanFanShe ? Color_F : Color_Z);
                        PlaceLightBeam(true);
                        ShowScaleArrow(2);
                        ShowReverseRay();
                        nReflections++;
                    }
                }
                else if (hit.collider.name == "BaoTouJing")
                {
                    // Only a change of root object is handled here; otherwise nothing is drawn
                    // and, with nReflections unchanged, the loop ends.
                    if (hit.collider.gameObject.transform.parent != null
                        && Hit_father != Lab3D.GetRootGameObjectFormChild(hit.collider.gameObject, 1).name)
                    {
                        FatherChangedRay();
                        return;
                    }
                }
                else if (hit.collider.name == "PingMianJing_1" || hit.collider.name == "PingMianJing_2" || hit.collider.name == "PingMianJing_3")
                {
                    // Faces with these three names are handed to FanSheLine; this branch does not
                    // raise nReflections.
                    FanSheLine();
                }
                else
                {
                    // Any other collider ends the beam: it is trimmed to the hit, and its arrow is
                    // sized as length / 25 clamped to 0.006–0.016.
                    length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                    JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                    float arrowSize = Mathf.Clamp(length / 25, 0.006f, 0.016f);
                    if (JTBool)
                    {
                        JianTou[JiGuangNumber].transform.localScale = new Vector3(arrowSize, arrowSize, arrowSize);
                    }
                }
            }
            // Caps the loop at 30 passes; the lower bound keeps it at least 1.
            nReflections = Mathf.Clamp(nReflections, 1, 30);
        }
    }

    /// <summary>
    /// Matches the six listed names or any name starting with "BLZ". The exact matches are tested
    /// first, so only a name shorter than three characters that matches none of them makes
    /// Substring throw ArgumentOutOfRangeException.
    /// </summary>
    private static bool IsBoLiZhuan(string colliderName)
    {
        return colliderName == "BoLiZhuan_1" || colliderName == "BoLiZhuan_2" || colliderName == "BoLiZhuan_3"
            || colliderName == "BoLiZhuan_4" || colliderName == "BoLiZhuan_5" || colliderName == "BoLiZhuan_6"
            || colliderName.Substring(0, 3) == "BLZ";
    }

    /// <summary>
    /// Gives the name of the object Lab3D.GetRootGameObjectFormChild returns for a parented
    /// collider, or the collider's own name when it has no parent. Comparing it with Hit_father
    /// tells whether consecutive hits belong to the same object.
    /// </summary>
    private string HitFatherName()
    {
        GameObject hitObject = hit.collider.gameObject;
        if (hitObject.transform.parent != null)
        {
            return Lab3D.GetRootGameObjectFormChild(hitObject, 1).name;
        }
        return hitObject.name;
    }

    /// <summary>
    /// Looks objects up by gmeObjMain.name + nameSuffix + number, so each index maps to one
    /// reusable object per kind; for a main object named A, beam 3 is "A_LightBeam_3".
    /// GameObject.Find only sees active objects, so an inactive one with that name is not found and
    /// a new one is made. New objects are loaded from Resources, optionally parked at (1000, 1000,
    /// 1000), renamed and parented under ParentGamobj.
    /// </summary>
    private GameObject FindOrCreate(string nameSuffix, int number, string prefabPath, bool parkNew = false)
    {
        string objName = gmeObjMain.name + nameSuffix + number;
        GameObject obj = GameObject.Find(objName);
        if (obj == null)
        {
            obj = Instantiate(Resources.Load(prefabPath)) as GameObject;
            if (parkNew)
            {
                obj.transform.position = new Vector3(1000, 1000, 1000);
            }
            obj.name = objName;
            obj.transform.SetParent(ParentGamobj.transform);
        }
        return obj;
    }

    //曲面与光线的交点
    private void QuMianJiaoDian()
    {
        // Intersects the incoming line with a sphere centred on the hit surface's position and
        // writes the result to HitPoint. The radius is the x scale of the surface's grandparent
        // divided by 2.5 for "TM" or by 5 for "AM", and any other prefix leaves r and EqualLine as
        // they were. Substring(0, 2) expects a root name of at least two characters.
        Transform surface = hit.collider.gameObject.transform;
        QuMianFather = Lab3D.GetRootGameObjectFormChild(hit.collider.gameObject, 1).name.Substring(0, 2);
        if (QuMianFather == "TM")
        {
            r = surface.parent.parent.localScale.x / 2.5f;
            EqualLine = Vector3.Normalize(hit.point - JiGuangClone[JiGuangNumber].transform.position);
        }
        else if (QuMianFather == "AM")
        {
            r = surface.parent.parent.localScale.x / 5f;
            EqualLine = Vector3.Normalize(JiGuangClone[JiGuangNumber].transform.position - hit.point);
        }
        a = surface.position.x;
        b = surface.position.y;
        c = surface.position.z;
        X_0 = hit.point.x;
        Y_0 = hit.point.y;
        Z_0 = hit.point.z;
        // The line passes through hit.point with direction EqualLine. Reversing the direction for
        // "AM" flips the sign of t but describes the same line, so the same two points result.
        m = EqualLine.x;
        n = EqualLine.y;
        p = EqualLine.z;
        // These are the coefficients of |P0 + t·d − C|² = r² divided by d·d: B_2A is d·(P0 −
        // C)/(d·d) and C_A is (|P0 − C|² − r²)/(d·d), so t = −B_2A ± √(B_2A² − C_A). Example: C at
        // the origin, r 1, P0 (−2,0,0) and d (1,0,0) give B_2A −2, C_A 3, t 3 and 1, and points
        // (1,0,0) and (−1,0,0).
        B_2A = (2 * X_0 * m - 2 * a * m + 2 * Y_0 * n - 2 * n * b + 2 * Z_0 * p - 2 * p * c) / (2 * (m * m + n * n + p * p));
        C_A = (X_0 * X_0 + Y_0 * Y_0 + Z_0 * Z_0 + a * a + b * b + c * c - 2 * X_0 * a - 2 * Y_0 * b - 2 * Z_0 * c - r * r) / (m * m + n * n + p * p);
        // The absolute value keeps the root real when the line misses the sphere, so a point is
        // still produced.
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
        // The root nearer hit.point wins: in the example (−1,0,0), at distance 1 against 3. Ties
        // go to the first root.
        if (Dis_1 <= Dis_2)
        {
            HitPoint = new Vector3(X1, Y1, Z1);
        }
        else if (Dis_1 > Dis_2)
        {
            HitPoint = new Vector3(X2, Y2, Z2);
        }
    }

    //当前光线段上的箭头
    private void UpdateSegmentArrow()
    {
        // Moves the existing arrow of the segment that ends at the current hit, so it relies on
        // ray and hit still describing that segment. All arrow work is skipped when JTBool is off.
        if (!JTBool)
        {
            return;
        }
        if (!JianTou[JiGuangNumber].activeSelf)
        {
            JianTou[JiGuangNumber].SetActive(true);
        }
        // Segments shorter than 0.1 get the arrow a quarter of the way along, longer ones 0.1
        // before the hit. Scale is length / 25 clamped to 0.006–0.016; for example 0.25 gives
        // 0.01.
        if (length < 0.1f)
        {
            JianTou[JiGuangNumber].transform.position = ray.GetPoint(length / 4);
        }
        else
        {
            JianTou[JiGuangNumber].transform.position = ray.GetPoint(length - 0.1f);
        }
        float f = Mathf.Clamp(length / 25, 0.006f, 0.016f);
        JianTou[JiGuangNumber].transform.localScale = new Vector3(f, f, f);
        JianTou[JiGuangNumber].transform.LookAt(hit.point);
        JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", JTColor);
    }

    //设置标尺
    private void ShowScaleArrow(float divisor)
    {
        // Creates or reuses the arrow for the segment just started, so it must run after ray and
        // hit are updated. divisor sets how far along it sits (2 puts it at the midpoint), and a
        // zero-length segment places it 0.1 along the ray.
        if (!JTBool)
        {
            return;
        }
        JianTou[JiGuangNumber] = FindOrCreate("_LightRay_Scale_", JiGuangNumber, "_Prefabs/箭头Clone");
        JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", JTColor);
        float segment = Vector3.Distance(Hit_Point, hit.point);
        if (segment != 0)
        {
            JianTou[JiGuangNumber].transform.position = ray.GetPoint(segment / divisor);
        }
        else
        {
            JianTou[JiGuangNumber].transform.position = ray.GetPoint(0.1f);
        }
        float f = Mathf.Clamp(segment / 25, 0.006f, 0.016f);
        JianTou[JiGuangNumber].transform.localScale = new Vector3(f, f, f);
        // Aims along the ray by looking at a point 10 units ahead.
        JianTou[JiGuangNumber].transform.LookAt(ray.GetPoint(10));
    }

    private void PlaceLightBeam(bool parkNew)
    {
        // Sets up the beam for the new segment and must run after ray and Hit_Point are updated.
        // Its alpha is GuangXianTMD with ShuaiJian on and 1 otherwise, emission is JGColor, and it
        // sits at Hit_Point facing along the ray, with length 1000 until the next pass trims it.
        JiGuangClone[JiGuangNumber] = FindOrCreate("_LightBeam_", JiGuangNumber, "_Prefabs/_光线", parkNew);
        if (ShuaiJian)
        {
            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, GuangXianTMD);
        }
        else
        {
            JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, 1f);
        }
        JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", JGColor);
        JiGuangClone[JiGuangNumber].transform.position = Hit_Point;//设置光线中心位置
        JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1));//设置光线朝向
        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);//设置光线长度
    }

    private void ShowReverseRay()
    {
        // Runs only when YCXInt equals YCXNumber or YCXSetBool is set; otherwise no reverse ray is
        // drawn for this segment.
        if (YCXInt != YCXNumber && !YCXSetBool)
        {
            return;
        }
        JiGuangFanXiang[YCXNumber] = FindOrCreate("_Reflection_Ray_", YCXNumber, "_Prefabs/_激光反向");
        // The reverse ray starts at Ray_star and points along −inDirection, against the new
        // segment's travel, drawn in opaque JGColor at three times the beam width with
        // FanXiangLength as its length.
        FanXiangRay = new Ray(Ray_star, -inDirection);
        foreach (Transform child in JiGuangFanXiang[YCXNumber].transform)
        {
            child.GetComponent<MeshRenderer>().material.color = new Color(JGColor.r, JGColor.g, JGColor.b, 1f);
        }
        JiGuangFanXiang[YCXNumber].transform.position = Ray_star;//光线出射点
        JiGuangFanXiang[YCXNumber].transform.LookAt(FanXiangRay.GetPoint(1));//设置光线反射朝向
        JiGuangFanXiang[YCXNumber].transform.localScale = new Vector3(scale * 3, scale * 3, FanXiangLength);
    }

    //法线、偏角与角度文字
    private void DrawAngleMarks(float angleTextR, float angleTextF, Color lineColorF, Color textColorF)
    {
        // The normal line is anchored at Hit_Point and aimed at Pos0_R, which lies on Normal_Ray,
        // so it follows OldNomal; its z scale is fixed at 15.
        if (FZXBool)
        {
            NormalLine[FZXNumber] = FindOrCreate("_Normal_Line_", FZXNumber, "_Prefabs/_法线");
            NormalLine[FZXNumber].transform.position = Hit_Point;
            NormalLine[FZXNumber].transform.LookAt(Pos0_R);
            NormalLine[FZXNumber].transform.localScale = new Vector3(scale, scale, 15);
        }
        // With AngBool off, only the normal is drawn.
        if (!AngBool)
        {
            return;
        }

        // Each arc is a 21-vertex LineRenderer filled by Subline_R or Subline_F from the shared
        // control-point arrays, so the three points must be copied in before those calls.
        AngleLine_R[FZXNumber] = FindOrCreate("_Reflection_Ray_Angle_R", FZXNumber, "_Prefabs/_激光偏角R");
        AngleLineRenderer_R[FZXNumber] = AngleLine_R[FZXNumber].GetComponent<LineRenderer>();
        AngleLineRenderer_R[FZXNumber].SetVertexCount(21);
        controlPoints_R[0] = Pos0_R;
        controlPoints_R[1] = Pos1_R;
        controlPoints_R[2] = Pos2_R;
        Subline_R();
        AngleLineRenderer_R[FZXNumber].SetWidth(scale / 100, scale / 100);

        // Text objects are found by name or created from Resources. The TextMesh entry in R_text
        // is fetched only on creation, so a found object relies on the entry stored when it was
        // made.
        string textNameR = gmeObjMain.name + "_Angle_Text_R" + FZXNumber;
        R_Text[FZXNumber] = GameObject.Find(textNameR);
        if (R_Text[FZXNumber] == null)
        {
            R_Text[FZXNumber] = Instantiate(Resources.Load("_Prefabs/_角度文字R")) as GameObject;
            R_Text[FZXNumber].name = textNameR;
            R_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(R_Text[FZXNumber], "Text").GetComponent<TextMesh>();
        }
        R_Text[FZXNumber].transform.position = controlPoints_R[1];
        if (R_Text[FZXNumber].transform.parent == null)
        {
            R_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
        }
        // Labels face Camera.main and show the angle to one decimal plus the suffix in text; for
        // example 19.47 becomes "19.5" followed by text.
        R_Text[FZXNumber].transform.LookAt(Camera.main.transform);
        R_text[FZXNumber].text = angleTextR.ToString("0.0") + text;

        AngleLine_F[FZXNumber] = FindOrCreate("_Refraction_Ray_Angle_F", FZXNumber, "_Prefabs/_激光偏角F");
        AngleLineRenderer_F[FZXNumber] = AngleLine_F[FZXNumber].GetComponent<LineRenderer>();
        AngleLineRenderer_F[FZXNumber].SetVertexCount(21);
        controlPoints_F[0] = Pos0_F;
        controlPoints_F[1] = Pos1_F;
        controlPoints_F[2] = Pos2_F;
        Subline_F();
        AngleLineRenderer_F[FZXNumber].SetWidth(scale / 100, scale / 100);
        // Only the exit-side arc and label take the passed colours; the incoming-side arc keeps
        // its material colour.
        AngleLineRenderer_F[FZXNumber].material.color = lineColorF;

        string textNameF = gmeObjMain.name + "_Angle_Text_F" + FZXNumber;
        F_Text[FZXNumber] = GameObject.Find(textNameF);
        if (F_Text[FZXNumber] == null)
        {
            F_Text[FZXNumber] = Instantiate(Resources.Load("_Prefabs/_角度文字F")) as GameObject;
            F_Text[FZXNumber].name = textNameF;
            F_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(F_Text[FZXNumber], "Text").GetComponent<TextMesh>();
        }
        F_Text[FZXNumber].transform.position = controlPoints_F[1];
        if (F_Text[FZXNumber].transform.parent == null)
        {
            F_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
        }
        F_Text[FZXNumber].transform.LookAt(Camera.main.transform);
        F_text[FZXNumber].text = angleTextF.ToString("0.0") + text;
        F_text[FZXNumber].GetComponent<MeshRenderer>().material.color = textColorF;
    }
}
