/*
 * Adjusts a body's velocity for a connection object of Newton type 602 or 702 that joins labObj to
 * a second body named in strDates. For 602 the straight or pulley-routed distance between the two
 * bodies is compared with dNewtonDatas[0]. Once that length is exceeded, each body's velocity
 * along its rope segment is replaced by one mass-weighted common speed, and the sideways parts are
 * kept. For 702, and for 602 without pulleys, the pair goes to Velocity_TanHuang_Sub1 with factor
 * 0.5.
 */
using UnityEngine;

public partial class _MovingObject : MonoBehaviour
{
///Velocity_Position_ShengZiGangXingGan_Type 2
 public void Velocity_Position_ShengZiGangXingGan_Type2(LabObjectNewton labObjNewtonOther)
 {
  if (labObjNewtonOther==null)   return;
  int iType=0;
  // Any other type leaves iType at 0, so the method does nothing.
  if (labObjNewtonOther.iNewtonType==602)   iType=1;
  else if (labObjNewtonOther.iNewtonType==702)   iType=2;
  LabObjectNewton other=null;

  if (iType==1)
   {
    bool bFirst;
    // strDates[0] and [1] hold the names of the two joined bodies, and the one that is not labObj
    // is looked up; if labObj is neither, the method returns.
    if (labObjNewtonOther.strDates[0]==labObj.name)
     {
      bFirst=true;
      other=Lab3D.FindLabObjectByName(labObjNewtonOther.strDates[1]) as LabObjectNewton;
     }
    else if (labObjNewtonOther.strDates[1]==labObj.name)
     {
      bFirst=false;
      other=Lab3D.FindLabObjectByName(labObjNewtonOther.strDates[0]) as LabObjectNewton;
     }
    else   return;
    if (other==null)   return;

    //无滑轮
    if ((labObjNewtonOther.labObjHuaLun1==null)&&(labObjNewtonOther.labObjHuaLun2==null))
     {
      double dx=other.x-labObj.x;
      double dy=other.y-labObj.y;
      double dz=other.z-labObj.z;
      double distance=System.Math.Sqrt(dx*dx+dy*dy+dz*dz);
      // The rope acts only when the gap exceeds its length dNewtonDatas[0], so a slack rope leaves
      // both velocities untouched.
      if (distance>labObjNewtonOther.dNewtonDatas[0])   Velocity_TanHuang_Sub1(0.5,other,distance,dx,dy,dz);
      return;
     }

    // Each body uses the pulley on its own end and falls back to the only pulley when one is null,
    // so with a single pulley hlSelf and hlOther are the same object.
    var hlSelf=bFirst
     ?((labObjNewtonOther.labObjHuaLun1!=null)?labObjNewtonOther.labObjHuaLun1:labObjNewtonOther.labObjHuaLun2)
     :((labObjNewtonOther.labObjHuaLun2!=null)?labObjNewtonOther.labObjHuaLun2:labObjNewtonOther.labObjHuaLun1);
    var hlOther=bFirst
     ?((labObjNewtonOther.labObjHuaLun2!=null)?labObjNewtonOther.labObjHuaLun2:labObjNewtonOther.labObjHuaLun1)
     :((labObjNewtonOther.labObjHuaLun1!=null)?labObjNewtonOther.labObjHuaLun1:labObjNewtonOther.labObjHuaLun2);

    double toPulleyX=hlSelf.x-labObj.x;
    double toPulleyY=hlSelf.y-labObj.y;
    double toPulleyZ=hlSelf.z-labObj.z;
    double toPulleyLength=System.Math.Sqrt(toPulleyX*toPulleyX+toPulleyY*toPulleyY+toPulleyZ*toPulleyZ);
    // Negated so the vector points from the pulley to the other body, the way that end moves when
    // the rope is drawn toward labObj's pulley.
    double pulleyToOtherX=-(hlOther.x-other.x);
    double pulleyToOtherY=-(hlOther.y-other.y);
    double pulleyToOtherZ=-(hlOther.z-other.z);
    double pulleyToOtherLength=System.Math.Sqrt(pulleyToOtherX*pulleyToOtherX+pulleyToOtherY*pulleyToOtherY+pulleyToOtherZ*pulleyToOtherZ);
    double dLength;
    if ((labObjNewtonOther.labObjHuaLun1!=null)&&(labObjNewtonOther.labObjHuaLun2!=null))
     {
      double pulleyGapX=labObjNewtonOther.labObjHuaLun2.x-labObjNewtonOther.labObjHuaLun1.x;
      double pulleyGapY=labObjNewtonOther.labObjHuaLun2.y-labObjNewtonOther.labObjHuaLun1.y;
      double pulleyGapZ=labObjNewtonOther.labObjHuaLun2.z-labObjNewtonOther.labObjHuaLun1.z;
      double pulleyGap=System.Math.Sqrt(pulleyGapX*pulleyGapX+pulleyGapY*pulleyGapY+pulleyGapZ*pulleyGapZ);
      // The rope path runs body, pulley, pulley, body; for example, 3 + 1 + 2 = 6 against a length
      // of 5 makes it taut.
      dLength=toPulleyLength+pulleyToOtherLength+pulleyGap;
     }
    else   dLength=toPulleyLength+pulleyToOtherLength;
    // Written as a negation so that a NaN length also returns.
    if (!(dLength>labObjNewtonOther.dNewtonDatas[0]))   return;

    //沿绳方向的速度
    double vx1=labObj.vx;
    double vy1=labObj.vy;
    double vz1=labObj.vz;
    double px1,py1,pz1;
    // Splits the velocity into a part p along the segment toward the pulley and a sideways part q,
    // which is added back unchanged.
    Math3D.ProjectionAinB(out px1,out py1,out pz1,vx1,vy1,vz1,toPulleyX,toPulleyY,toPulleyZ);
    double qx1=vx1-px1;
    double qy1=vy1-py1;
    double qz1=vz1-pz1;
    double v1=System.Math.Sqrt(px1*px1+py1*py1+pz1*pz1);
    // The projection's magnitude gets a sign: it is negative when labObj moves away from its
    // pulley.
    if (Math3D.CosWithProjectionAB(toPulleyX,toPulleyY,toPulleyZ,px1,py1,pz1)<0)   v1=-v1;

    double vx2=other.vx;
    double vy2=other.vy;
    double vz2=other.vz;
    double px2,py2,pz2;
    Math3D.ProjectionAinB(out px2,out py2,out pz2,vx2,vy2,vz2,pulleyToOtherX,pulleyToOtherY,pulleyToOtherZ);
    double qx2=vx2-px2;
    double qy2=vy2-py2;
    double qz2=vz2-pz2;
    double v2=System.Math.Sqrt(px2*px2+py2*py2+pz2*pz2);
    // v2 is positive when the other body moves away from its pulley, so v1 and v2 measure rope
    // travel in the same sense.
    if (Math3D.CosWithProjectionAB(pulleyToOtherX,pulleyToOtherY,pulleyToOtherZ,px2,py2,pz2)<0)   v2=-v2;

    //共同速度
    double u=(labObj.dMass*v1+other.dMass*v2)/(labObj.dMass+other.dMass);
    // toPulleyLength and pulleyToOtherLength are never checked for zero, so a body sitting
    // exactly on its pulley gives a division by zero here.
    px1=u*toPulleyX/toPulleyLength;
    py1=u*toPulleyY/toPulleyLength;
    pz1=u*toPulleyZ/toPulleyLength;
    px2=u*pulleyToOtherX/pulleyToOtherLength;
    py2=u*pulleyToOtherY/pulleyToOtherLength;
    pz2=u*pulleyToOtherZ/pulleyToOtherLength;
    double k=0.001f;
    double ex=u*toPulleyX/toPulleyLength, ey=u*toPulleyY/toPulleyLength, ez=u*toPulleyZ/toPulleyLength;
    labObj.vx=px1+(ex-px1)*k+qx1;
    labObj.vy=py1+(ey-py1)*k+qy1;
    labObj.vz=pz1+(ez-pz1)*k+qz1;
    ex=u*pulleyToOtherX/pulleyToOtherLength;
    ey=u*pulleyToOtherY/pulleyToOtherLength;
    ez=u*pulleyToOtherZ/pulleyToOtherLength;
    other.vx=px2+(ex-px2)*k+qx2;
    other.vy=py2+(ey-py2)*k+qy2;
    other.vz=pz2+(ez-pz2)*k+qz2;
    // The other body's Unity rigidbody is synced with its new velocity, scaled by
    // __NewtonCommon_dScale.
    other.rigidbody.velocity = new Vector3((float)(other.vx * __NewtonCommon_dScale), (float)(other.vy * __NewtonCommon_dScale), (float)(other.vz * __NewtonCommon_dScale));
    return;
   }

  if (iType==2)
   {
    if (labObjNewtonOther.strDates[0]==labObj.name)
      other=Lab3D.FindLabObjectByName(labObjNewtonOther.strDates[1]) as LabObjectNewton;
    else if (labObjNewtonOther.strDates[1]==labObj.name)
      other=Lab3D.FindLabObjectByName(labObjNewtonOther.strDates[0]) as LabObjectNewton;
    if (other==null)   return;
    double dx=other.x-labObj.x;
    double dy=other.y-labObj.y;
    double dz=other.z-labObj.z;
    double distance=System.Math.Sqrt(dx*dx+dy*dy+dz*dz);
    // The 702 connection calls Velocity_TanHuang_Sub1 at every distance, not only when stretched
    // past a length.
    Velocity_TanHuang_Sub1(0.5,other,distance,dx,dy,dz);
   }
 }
}
