using UnityEngine;

public partial class _MovingObject : MonoBehaviour
{
///Velocity_Position_ShengZiGangXingGan_Type 2
 public void Velocity_Position_ShengZiGangXingGan_Type2(LabObjectNewton labObjNewtonOther)
 {
  if (labObjNewtonOther==null)   return;
  // 602 marks a rope and 702 a rod; any other type does nothing.
  int iType=0;
  if (labObjNewtonOther.iNewtonType==602)   iType=1;
  else if (labObjNewtonOther.iNewtonType==702)   iType=2;
  LabObjectNewton other=null;

  if (iType==1)
   {
    bool bFirst;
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
      double c=other.x-labObj.x;
      double g=other.y-labObj.y;
      double h=other.z-labObj.z;
      double i=System.Math.Sqrt(c*c+g*g+h*h);
      // Without a pulley, a rope pulls only when stretched past its rest length, using the shared
      // spring routine.
      if (i>labObjNewtonOther.dNewtonDatas[0])   Velocity_TanHuang_Sub1(0.5,other,i,c,g,h);
      return;
     }

    // With one pulley, hlSelf and hlOther are the same pulley; with two, each body takes the
    // pulley on its own side.
    var hlSelf=bFirst
     ?((labObjNewtonOther.labObjHuaLun1!=null)?labObjNewtonOther.labObjHuaLun1:labObjNewtonOther.labObjHuaLun2)
     :((labObjNewtonOther.labObjHuaLun2!=null)?labObjNewtonOther.labObjHuaLun2:labObjNewtonOther.labObjHuaLun1);
    var hlOther=bFirst
     ?((labObjNewtonOther.labObjHuaLun2!=null)?labObjNewtonOther.labObjHuaLun2:labObjNewtonOther.labObjHuaLun1)
     :((labObjNewtonOther.labObjHuaLun1!=null)?labObjNewtonOther.labObjHuaLun1:labObjNewtonOther.labObjHuaLun2);

    double m=hlSelf.x-labObj.x;
    double n=hlSelf.y-labObj.y;
    double o=hlSelf.z-labObj.z;
    double p=System.Math.Sqrt(m*m+n*n+o*o);
    // Vector from the other pulley to the other body, reversed so a positive speed points toward
    // this side.
    double r=-(hlOther.x-other.x);
    double s=-(hlOther.y-other.y);
    double t=-(hlOther.z-other.z);
    double w=System.Math.Sqrt(r*r+s*s+t*t);
    double dLength;
    if ((labObjNewtonOther.labObjHuaLun1!=null)&&(labObjNewtonOther.labObjHuaLun2!=null))
     {
      double y=labObjNewtonOther.labObjHuaLun2.x-labObjNewtonOther.labObjHuaLun1.x;
      double z=labObjNewtonOther.labObjHuaLun2.y-labObjNewtonOther.labObjHuaLun1.y;
      double zz=labObjNewtonOther.labObjHuaLun2.z-labObjNewtonOther.labObjHuaLun1.z;
      double ax=System.Math.Sqrt(y*y+z*z+zz*zz);
      dLength=p+w+ax;
     }
    else   dLength=p+w;
    // A slack rope (total length not above dNewtonDatas[0]) leaves both velocities unchanged.
    if (!(dLength>labObjNewtonOther.dNewtonDatas[0]))   return;

    //沿绳方向的速度
    double vx1=labObj.vx;
    double vy1=labObj.vy;
    double vz1=labObj.vz;
    double px1,py1,pz1;
    Math3D.ProjectionAinB(out px1,out py1,out pz1,vx1,vy1,vz1,m,n,o);
    double qx1=vx1-px1;
    double qy1=vy1-py1;
    double qz1=vz1-pz1;
    double v1=System.Math.Sqrt(px1*px1+py1*py1+pz1*pz1);
    // Signs the speed by direction: positive means moving toward the pulley on this side.
    if (Math3D.CosWithProjectionAB(m,n,o,px1,py1,pz1)<0)   v1=-v1;

    double vx2=other.vx;
    double vy2=other.vy;
    double vz2=other.vz;
    double px2,py2,pz2;
    Math3D.ProjectionAinB(out px2,out py2,out pz2,vx2,vy2,vz2,r,s,t);
    double qx2=vx2-px2;
    double qy2=vy2-py2;
    double qz2=vz2-pz2;
    double v2=System.Math.Sqrt(px2*px2+py2*py2+pz2*pz2);
    if (Math3D.CosWithProjectionAB(r,s,t,px2,py2,pz2)<0)   v2=-v2;

    //共同速度
    double u=(labObj.dMass*v1+other.dMass*v2)/(labObj.dMass+other.dMass);
    // p and w are never checked for zero, so a body sitting exactly on its pulley gives a division
    // by zero here.
    px1=u*m/p;
    py1=u*n/p;
    pz1=u*o/p;
    px2=u*r/w;
    py2=u*s/w;
    pz2=u*t/w;
    // ex equals px1 here, so the k blend adds nothing; the result is the common speed plus the
    // untouched perpendicular part.
    double k=0.001f;
    double ex=u*m/p, ey=u*n/p, ez=u*o/p;
    labObj.vx=px1+(ex-px1)*k+qx1;
    labObj.vy=py1+(ey-py1)*k+qy1;
    labObj.vz=pz1+(ez-pz1)*k+qz1;
    ex=u*r/w;
    ey=u*s/w;
    ez=u*t/w;
    other.vx=px2+(ex-px2)*k+qx2;
    other.vy=py2+(ey-py2)*k+qy2;
    other.vz=pz2+(ez-pz2)*k+qz2;
    // Only the other body's rigidbody is set here; this body keeps only its vx, vy and vz.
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
    double c=other.x-labObj.x;
    double g=other.y-labObj.y;
    double h=other.z-labObj.z;
    double dd=System.Math.Sqrt(c*c+g*g+h*h);
    // A rod always applies the spring correction, whether stretched or compressed.
    Velocity_TanHuang_Sub1(0.5,other,dd,c,g,h);
   }
 }
}
