/*
 * Places arrow objects and publishes this object's values to named entries. Creat_Sub_Arrow walks
 * from a point in steps of 0.1 along a direction, then against it, until it reaches a point inside
 * the arc or leaves the Z/R bound. At the first point inside the arc it raycasts both ways against
 * the "Arrow" layer. If both rays hit, it spawns an arrow spanning the two hits, parents it here
 * and adds it to gmeArrows. RefreshBL finds the LabProgram.BLs entries that belong to
 * labObj.showName, stamps them with the current time and writes the matching labObj value as text.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public partial class _Arc_CiChang_S : MonoBehaviour {

	[MethodImpl(MethodImplOptions.NoInlining)]
	void Creat_Sub_Arrow(Vector3 worldPosition, Vector3 worldDirection){
		Vector3 vc_Position3;
		RaycastHit rch;
		int iLayerMask = 0;
		Vector3 HitPoint1,HitPoint2,HitPoint3,HitPoint4;
		// Marks "no hit"; a hit is only accepted when the ray's point differs from this value.
		Vector3 vcNone = new Vector3(9e+09f, 9e+09f, 9e+09f);
		GameObject gmeBasic1,gmeBasic2;
		float fLength1,fLength2;

		vc_Position3 = worldPosition;
		iLayerMask = 1 << LayerMask.NameToLayer("Arrow");

		while(true){
			// If the first point inside the arc is reached, the pass ends there whether or not an
			// arrow is made; it also ends as soon as a point falls outside the Z/R bound.
			vc_Position3 += worldDirection.normalized * 0.1f;
			if( IsInArc_Vector3(vc_Position3) ){
				HitPoint1 = vcNone;
				HitPoint2 = vcNone;
				// Both rays start from the same origin, nudged 0.00123 past the step point, so the
				// forward and backward hits lie on either side of it.
				if(Physics.Raycast( vc_Position3 + worldDirection.normalized * 0.00123f , worldDirection, out rch, 10000, iLayerMask)){
					HitPoint1 = rch.point;
				}
				if(Physics.Raycast( vc_Position3 + worldDirection.normalized * 0.00123f , -worldDirection, out rch, 10000, iLayerMask)){
					HitPoint2 = rch.point;
				}
				// The arrow starts at the backward hit and faces the forward hit, and its length
				// is their distance. For example, hits at z=2 and z=5 give a 3-unit arrow at z=2
				// pointing toward +z.
				if(HitPoint2 != vcNone && HitPoint1 != vcNone){
					gmeBasic1 = Instantiate(Resources.Load(NewtonCommon.sWorldPath+"Area_Other/Arrow"),HitPoint2,Quaternion.identity) as GameObject;
					gmeBasic1.transform.SetParent(gameObject.transform);
					gmeBasic1.transform.LookAt(HitPoint1);
					fLength1 = Vector3.Distance(HitPoint2,HitPoint1);
					gmeBasic1.GetComponent<_NewtonVector_S>().SetLength(fLength1);
					gmeBasic1.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);

					gmeArrows.Add(gmeBasic1);
				}
				break;
			}
			if( !IsInArc_OnlyWith_Z_R_Vector3(vc_Position3) ){
				break;
			}
		}

		// The second pass mirrors the first against the direction, with the origin nudged
		// backward.
		vc_Position3 = worldPosition;
		while(true){
			vc_Position3 -= worldDirection.normalized * 0.1f;
			if( IsInArc_Vector3(vc_Position3) ){
				HitPoint3 = vcNone;
				HitPoint4 = vcNone;
				if(Physics.Raycast( vc_Position3 - worldDirection.normalized * 0.00123f , worldDirection, out rch, 10000, iLayerMask)){
					HitPoint3 = rch.point;
				}
				if(Physics.Raycast( vc_Position3 - worldDirection.normalized * 0.00123f , -worldDirection, out rch, 10000, iLayerMask)){
					HitPoint4 = rch.point;
				}
				// Same spawning as the first pass, with this pass's two hits.
				if(HitPoint4 != vcNone && HitPoint3 != vcNone){
					gmeBasic2 = Instantiate(Resources.Load(NewtonCommon.sWorldPath+"Area_Other/Arrow"),HitPoint4,Quaternion.identity) as GameObject;
					gmeBasic2.transform.SetParent(gameObject.transform);
					gmeBasic2.transform.LookAt(HitPoint3);
					fLength2 = Vector3.Distance(HitPoint4,HitPoint3);
					gmeBasic2.GetComponent<_NewtonVector_S>().SetLength(fLength2);
					gmeBasic2.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);

					gmeArrows.Add(gmeBasic2);
				}
				break;
			}
			if( !IsInArc_OnlyWith_Z_R_Vector3(vc_Position3) ){
				break;
			}
		}

	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void RefreshBL(){

		int i,j;
		string stP;
		Dictionary<string, int> enumBLs;
		int iEff;

		for(i=0; i<LabProgram.BLs.Count; i++){
			if(!LabProgram.BLs[i].name.Contains(NewtonCommon.bl_mark)){continue;}
			j = LabProgram.BLs[i].name.IndexOf(NewtonCommon.bl_mark);
			// For a name P+mark+S, stP becomes mark+S, split at the mark's first occurrence; P
			// must equal labObj.showName.
			stP = LabProgram.BLs[i].name.Substring(LabProgram.BLs[i].name.IndexOf(NewtonCommon.bl_mark), LabProgram.BLs[i].name.Length-j);
			if(LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(NewtonCommon.bl_mark)) != labObj.showName){
				continue;
			}
			// The time is stamped before the suffix lookup, so a matching entry with an unknown
			// suffix still gets it.
			LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow;

			// The lookup is built once and cached in ef; Add throws if two enumBL entries are
			// equal.
			if(ef == null){
				enumBLs = new Dictionary<string, int>(16);
				enumBLs.Add(NewtonCommon.enumBL[0], 0);
				enumBLs.Add(NewtonCommon.enumBL[1], 1);
				enumBLs.Add(NewtonCommon.enumBL[2], 2);
				enumBLs.Add(NewtonCommon.enumBL[3], 3);
				enumBLs.Add(NewtonCommon.enumBL[4], 4);
				enumBLs.Add(NewtonCommon.enumBL[5], 5);
				enumBLs.Add(NewtonCommon.enumBL[6], 6);
				enumBLs.Add(NewtonCommon.enumBL[7], 7);
				enumBLs.Add(NewtonCommon.enumBL[8], 8);
				enumBLs.Add(NewtonCommon.enumBL[9], 9);
				enumBLs.Add(NewtonCommon.enumBL[10], 10);
				enumBLs.Add(NewtonCommon.enumBL[11], 11);
				enumBLs.Add(NewtonCommon.enumBL[12], 12);
				enumBLs.Add(NewtonCommon.enumBL[13], 13);
				enumBLs.Add(NewtonCommon.enumBL[14], 14);
				enumBLs.Add(NewtonCommon.enumBL[15], 15);
				ef = enumBLs;
			}
			// The suffix must equal an enumBL entry exactly, or the entry is skipped.
			if(ef.TryGetValue(stP,out iEff)==false){
				continue;
			}

			switch(iEff){
				case 0:LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].x.ToString();break;
				case 1:LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].y.ToString();break;
				case 2:LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].z.ToString();break;
				case 3:LabProgram.BLs[i].strValue = labObj.x.ToString();break;
				case 4:LabProgram.BLs[i].strValue = labObj.y.ToString();break;
				case 5:LabProgram.BLs[i].strValue = labObj.z.ToString();break;
				case 6:LabProgram.BLs[i].strValue = labObj.rx.ToString();break;
				case 7:LabProgram.BLs[i].strValue = labObj.ry.ToString();break;
				case 8:LabProgram.BLs[i].strValue = labObj.rz.ToString();break;
				case 9:LabProgram.BLs[i].strValue = labObj.dLength.ToString();break;
				case 10:LabProgram.BLs[i].strValue = labObj.dR.ToString();break;
				case 11:LabProgram.BLs[i].strValue = labObj.dWidth.ToString();break;
				case 12:LabProgram.BLs[i].strValue = labObj.dLeftDeg.ToString();break;
				case 13:LabProgram.BLs[i].strValue = labObj.dRightDeg.ToString();break;
				// The flags are written as Commitee when true and Nulls when false.
				case 14:
					if(labObj.isEnable){
						LabProgram.BLs[i].strValue = NewtonCommon.Commitee;
					}else{
						LabProgram.BLs[i].strValue = NewtonCommon.Nulls;
					}
				break;
				case 15:
					if(labObj.isVisible){
						LabProgram.BLs[i].strValue = NewtonCommon.Commitee;
					}else{
						LabProgram.BLs[i].strValue = NewtonCommon.Nulls;
					}
				break;
				// ef maps only to 0–15, so this branch is never reached.
				default:
					continue;
			}
		}
	}
}
