using UnityEngine;
using UnityEngine.UI;
using System;
using System.Runtime.CompilerServices;
#pragma warning disable 168
#pragma warning disable 219
/// <summary>
/// A MonoBehaviour that builds one LabObjectOptics record for its game object and registers it in
/// Lab3D.labObjs in Awake. Start adds six LabProgram.BLs entries, and each frame copies the
/// transform back into the record's start values. SetPropertyPanel and ApplyPropertyPanel exchange
/// values through Lab3D.propertySets by row position.
/// </summary>
public class _WeiDeng_S:MonoBehaviour {
	
	/// <summary>
	/// Child found by name prefix in Awake. PreparObjDatasForRun keeps it active exactly when
	/// boolDates[0] is false, the opposite of JuBu.
	/// </summary>
	private GameObject WeiDeng;
	private GameObject JuBu;
	/// <summary>
	/// Both flags start true, so the first Update writes the limit types whatever the camera mode.
	/// After that, each flag lets Update rewrite them only once per switch between orthographic and
	/// perspective.
	/// </summary>
	private bool Is2D = true;
	private bool Is3D = true;
	/// <summary>
	/// Record describing this object to Lab3D. Awake fills it and adds it to Lab3D.labObjs, and
	/// every other method reads or writes it.
	/// </summary>
	private LabObjectOptics labObj;
	
	/// <summary>
	/// Runs before Start, so everything Start and PreparObjDatasForRun read is set here: the start
	/// pose, boolDates[0] and both child objects.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Awake(){
		WeiDeng=Lab3D.GetChildGameObjectStartsWith(gameObject,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32430));
		JuBu=Lab3D.GetChildGameObjectStartsWith(gameObject,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32448));
		// Hidden at first to match boolDates[0], which starts false when it is added below.
		JuBu.SetActive(false);

		labObj=new LabObjectOptics();
		labObj.gmeObj=gameObject;

		// The post-increment gives this object the current counter value and advances the shared
		// counter. Example: with Lab3D.ObjNameNO at 4, the object name ends in 4, the counter
		// becomes 5, and the showName search below starts at 5.
		gameObject.name=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32460)+Lab3D.ObjNameNO++;
		labObj.name=gameObject.name;

		int iNO=0;
		labObj.showName=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32482)+(Lab3D.ObjNameNO+iNO);
		int i=0;
		// Scans every registered record for the candidate showName. On a clash, iNO grows and the
		// scan restarts at index 0, so the final name is checked against all entries. Example:
		// with names ending in 5 and 6 taken, the candidates go 5, 6, 7 and the loop stops on 7.
		while(i<Lab3D.labObjs.Count){
			if(Lab3D.labObjs[i]!=labObj&&labObj.showName==Lab3D.labObjs[i].showName){
				iNO++;
				labObj.showName=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32482)+(Lab3D.ObjNameNO+iNO);
				i=0;
				continue;
			}
			i++;
		}

		labObj.parentName=string.Empty;
		labObj.prefabName=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32490);
		labObj.type=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32526);

		labObj.iSelectOrder=0;

		labObj.position0=transform.position;
		labObj.eulerAngles0=transform.eulerAngles;
		labObj.scale0=transform.localScale;

		labObj.isCastShadows=true;
		labObj.isRigidbody=false;

		// Position-limit type is 0 for an orthographic main camera and 2 for a perspective one,
		// and Update repeats this choice when the mode changes. Camera.main must exist at this
		// point.
		if(Camera.main.orthographic){
			labObj.limitPXType=0;
			labObj.limitPYType=0;
			labObj.limitPZType=0;
		}
		else{
			labObj.limitPXType=2;
			labObj.limitPYType=2;
			labObj.limitPZType=2;
		}

		// The allowed box is the scene desktop shrunk on each side: x by 1, z by 1.25, the floor
		// raised by 2.09 and the ceiling lowered by 1. Example: a desktop x range of -5 to 5 gives
		// -4 to 4.
		labObj.limitMinPosition=new Vector3(Lab3D.labScene.desktopMin.x+1f,
			Lab3D.labScene.desktopMin.y+2f+0.09f,
			Lab3D.labScene.desktopMin.z+1.25f);
		labObj.limitMaxPosition=new Vector3(Lab3D.labScene.desktopMax.x-1f,
			Lab3D.labScene.desktopMax.y-1f,
			Lab3D.labScene.desktopMax.z-1.25f);

		labObj.limitEXType=0;
		labObj.limitEYType=0;
		labObj.limitEZType=0;

		// Slot 0 is the one toggle this class uses. It chooses which child is shown and is the
		// panel's boolean row.
		labObj.boolDates.Add(false);

		// Start values. DealObjDatasInUpdate_RuningAndPause overwrites position and rotation every
		// frame, while the scale values below stay as captured here.
		labObj.x0=gameObject.transform.position.x;
		labObj.y0=gameObject.transform.position.y;
		labObj.z0=gameObject.transform.position.z;

		labObj.rx0=gameObject.transform.eulerAngles.x;
		labObj.ry0=gameObject.transform.eulerAngles.y;
		labObj.rz0=gameObject.transform.eulerAngles.z;

		labObj.dLength0=this.gameObject.transform.localScale.x;
		labObj.dWidth0=this.gameObject.transform.localScale.y;
		labObj.dHeight0=this.gameObject.transform.localScale.z;

		labObj.isMenuEnable=true;
		labObj.labMenu=new LabMenu();
		labObj.labMenu.menuPosition=new Vector3(0,0,0);
		// iCount and both arrays are sized 2, so adding a menu entry means growing all three
		// together.
		labObj.labMenu.iCount=2;
		labObj.labMenu.strMenu=new string[2];
		labObj.labMenu.iMenuState=new int[2];
		labObj.labMenu.isShowing=false;
		labObj.labMenu.strMenu[0]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18184);
		labObj.labMenu.iMenuState[0]=2;
		labObj.labMenu.strMenu[1]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18274);
		labObj.labMenu.iMenuState[1]=2;

		labObj.settingDialogName=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18362);

		// Added last, so the showName loop above compared only against other objects.
		Lab3D.labObjs.Add(labObj);
	}

	/// <summary>
	/// Resets the run values from the start values, then publishes one BL each for x, y, z, rx, ry
	/// and rz. Each is named showName plus a suffix, with its initial value formatted by default
	/// ToString.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start(){
		PreparObjDatasForRun();

		LabProgram.BL BL;
		BL=new LabProgram.BL();
		BL.name=labObj.showName+JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18492);
		BL.strType=string.Empty;
		BL.strNote=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18500);
		BL.strInitValue=labObj.x.ToString();
		BL.strValue=BL.strInitValue;
		LabProgram.BLs.Add(BL);

		BL=new LabProgram.BL();
		BL.name=labObj.showName+JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18514);
		BL.strType=string.Empty;
		BL.strNote=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18522);
		BL.strInitValue=labObj.y.ToString();
		BL.strValue=BL.strInitValue;
		LabProgram.BLs.Add(BL);

		BL=new LabProgram.BL();
		BL.name=labObj.showName+JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18536);
		BL.strType=string.Empty;
		BL.strNote=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18544);
		BL.strInitValue=labObj.z.ToString();
		BL.strValue=BL.strInitValue;
		LabProgram.BLs.Add(BL);

		BL=new LabProgram.BL();
		BL.name=labObj.showName+JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18558);
		BL.strType=string.Empty;
		BL.strNote=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18574);
		BL.strInitValue=labObj.rx.ToString();
		BL.strValue=BL.strInitValue;
		LabProgram.BLs.Add(BL);

		BL=new LabProgram.BL();
		BL.name=labObj.showName+JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18590);
		BL.strType=string.Empty;
		BL.strNote=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18606);
		BL.strInitValue=labObj.ry.ToString();
		BL.strValue=BL.strInitValue;
		LabProgram.BLs.Add(BL);

		BL=new LabProgram.BL();
		BL.name=labObj.showName+JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18622);
		BL.strType=string.Empty;
		BL.strNote=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18638);
		BL.strInitValue=labObj.rz.ToString();
		BL.strValue=BL.strInitValue;
		LabProgram.BLs.Add(BL);
	}

	/// <summary>
	/// Order matters. The transform is copied into the start values first, so any move made this
	/// frame is what later resets restore. The limit types then follow the camera, and only after
	/// that does Lab3D fix position and velocity.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update(){
		DealObjDatasInUpdate_RuningAndPause();

		// Trace: a perspective camera with Is3D true writes type 2 and flips to Is3D false, Is2D
		// true. Later perspective frames skip, and the first orthographic frame writes type 0 and
		// flips back.
		if(!Camera.main.orthographic){
			if(Is3D){
				labObj.limitPXType=2;
				labObj.limitPYType=2;
				labObj.limitPZType=2;
				Is3D=false;
				Is2D=true;
			}
		}
		else{
			if(Is2D){
				labObj.limitPXType=0;
				labObj.limitPYType=0;
				labObj.limitPZType=0;
				Is3D=true;
				Is2D=false;
			}
		}

		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
	}

	/// <summary>
	/// Copies each start value into its run value and pushes it to the transform, narrowing the
	/// doubles to float. A call returns the object to x0 through rz0, with scale dLength0, dWidth0,
	/// dHeight0. It is called from Start and after the panel is applied.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void PreparObjDatasForRun(){
		labObj.x=labObj.x0;
		labObj.y=labObj.y0;
		labObj.z=labObj.z0;

		labObj.rx=labObj.rx0;
		labObj.ry=labObj.ry0;
		labObj.rz=labObj.rz0;

		labObj.dLength=labObj.dLength0;
		labObj.dHeight=labObj.dHeight0;
		labObj.dWidth=labObj.dWidth0;

		gameObject.transform.position=new Vector3((float)labObj.x,(float)labObj.y,(float)labObj.z);
		gameObject.transform.eulerAngles=new Vector3((float)labObj.rx,(float)labObj.ry,(float)labObj.rz);
		// The y and z components come from dWidth and dHeight in that order.
		gameObject.transform.localScale=new Vector3((float)labObj.dLength,(float)labObj.dWidth,(float)labObj.dHeight);

		WeiDeng.SetActive(!labObj.boolDates[0]);
		JuBu.SetActive(labObj.boolDates[0]);

	}

	/// <summary>
	/// Records the current pose as the start pose every frame, but scale is not read back. Unity
	/// reports eulerAngles in 0 to 360, which lies inside the panel's -360 to 360 bounds.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void DealObjDatasInUpdate_RuningAndPause(){
		labObj.x0=gameObject.transform.position.x;
		labObj.y0=gameObject.transform.position.y;
		labObj.z0=gameObject.transform.position.z;

		labObj.rx0=gameObject.transform.eulerAngles.x;
		labObj.ry0=gameObject.transform.eulerAngles.y;
		labObj.rz0=gameObject.transform.eulerAngles.z;
	}

	/// <summary>
	/// Rebuilds Lab3D.propertySets as 16 rows: a header at 0, the name at 1, the boolDates[0]
	/// toggle at 2 and five type-only rows at 3 to 7. Then come a header at 8, x0, y0, z0 at 9 to
	/// 11, a header at 12, and rx0, ry0, rz0 at 13 to 15. ApplyPropertyPanel reads these by index,
	/// so any row inserted or moved here needs the same change there.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetPropertyPanel(){
		PropertySet PropertySet002;
	
		Lab3D.propertySets.Clear();

		Lab3D.rectPropertyRect=new Rect(0,0,450,256);
		Lab3D.PropertyContentHeight=200f;

		Lab3D.isPropertySetsFormHasInitButton=false;
		Lab3D.isPropertySetsFormHasBLButton=false;

		PropertySet002=new PropertySet();
		PropertySet002.strName=string.Empty;
		PropertySet002.strCenter=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18766);
		PropertySet002.strType=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
		Lab3D.propertySets.Add(PropertySet002);

		PropertySet002=new PropertySet();
		PropertySet002.strName=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18786);
		PropertySet002.strEnd=string.Empty;
		PropertySet002.strType=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12324);
		PropertySet002.strPlaceholder=string.Empty;
		PropertySet002.strProperty=labObj.showName;
		PropertySet002.isStrCannotEmpty=true;
		PropertySet002.isNameOrder=true;
		Lab3D.propertySets.Add(PropertySet002);

		PropertySet002=new PropertySet();
		PropertySet002.strName=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32546);
		PropertySet002.strEnd=string.Empty;
		PropertySet002.strType=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12380);
		PropertySet002.bProperty=labObj.boolDates[0];
		Lab3D.propertySets.Add(PropertySet002);

		PropertySet002=new PropertySet();
		PropertySet002.strType=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
		Lab3D.propertySets.Add(PropertySet002);

		PropertySet002=new PropertySet();
		PropertySet002.strType=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
		Lab3D.propertySets.Add(PropertySet002);

		PropertySet002=new PropertySet();
		PropertySet002.strType=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
		Lab3D.propertySets.Add(PropertySet002);

		PropertySet002=new PropertySet();
		PropertySet002.strType=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
		Lab3D.propertySets.Add(PropertySet002);

		PropertySet002=new PropertySet();
		PropertySet002.strType=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
		Lab3D.propertySets.Add(PropertySet002);

		PropertySet002=new PropertySet();
		PropertySet002.strName=string.Empty;
		PropertySet002.strCenter=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18880);
		PropertySet002.strType=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
		Lab3D.propertySets.Add(PropertySet002);

		PropertySet002=new PropertySet();
		PropertySet002.strName=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18900);
		PropertySet002.strEnd=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
		PropertySet002.strType=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
		PropertySet002.strPlaceholder=string.Empty;
		// The start value is formatted with Lab3D.strNumberRule and parsed back, so the field
		// shows the rounded number. Both steps use the current culture, so they agree on the
		// decimal separator.
		PropertySet002.dProperty=double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		PropertySet002.isStrCannotEmpty=true;
		// x0 is bounded to -1 to 1 inclusive. y0 and z0 below use 0 to 1 and -0.75 to 0.75, and
		// the rotations use -360 to 360.
		PropertySet002.isdMinMax=true;
		PropertySet002.dmin=-1;
		PropertySet002.isdminInclude=true;
		PropertySet002.dmax=1;
		PropertySet002.isdmaxInclude=true;
		Lab3D.propertySets.Add(PropertySet002);

		PropertySet002=new PropertySet();
		PropertySet002.strName=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18922);
		PropertySet002.strEnd=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
		PropertySet002.strType=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
		PropertySet002.strPlaceholder=string.Empty;
		PropertySet002.dProperty=double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
		PropertySet002.isStrCannotEmpty=true;
		PropertySet002.isdMinMax=true;
		PropertySet002.dmin=0;
		PropertySet002.isdminInclude=true;
		PropertySet002.dmax=1;
		PropertySet002.isdmaxInclude=true;
		Lab3D.propertySets.Add(PropertySet002);

		PropertySet002=new PropertySet();
		PropertySet002.strName=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18938);
		PropertySet002.strEnd=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
		PropertySet002.strType=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
		PropertySet002.strPlaceholder=string.Empty;
		PropertySet002.dProperty=double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
		PropertySet002.isStrCannotEmpty=true;
		PropertySet002.isdMinMax=true;
		PropertySet002.dmin=-0.75;
		PropertySet002.isdminInclude=true;
		PropertySet002.dmax=0.75;
		PropertySet002.isdmaxInclude=true;
		Lab3D.propertySets.Add(PropertySet002);

		PropertySet002=new PropertySet();
		PropertySet002.strName=string.Empty;
		PropertySet002.strCenter=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18954);
		PropertySet002.strType=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
		Lab3D.propertySets.Add(PropertySet002);

		PropertySet002=new PropertySet();
		PropertySet002.strName=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18974);
		PropertySet002.strEnd=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
		PropertySet002.strType=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
		PropertySet002.strPlaceholder=string.Empty;
		PropertySet002.dProperty=double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		PropertySet002.isStrCannotEmpty=true;
		PropertySet002.isdMinMax=true;
		PropertySet002.dmin=-360;
		PropertySet002.isdminInclude=true;
		PropertySet002.dmax=360;
		PropertySet002.isdmaxInclude=true;
		Lab3D.propertySets.Add(PropertySet002);

		PropertySet002=new PropertySet();
		PropertySet002.strName=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18994);
		PropertySet002.strEnd=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
		PropertySet002.strType=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
		PropertySet002.strPlaceholder=string.Empty;
		PropertySet002.dProperty=double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
		PropertySet002.isStrCannotEmpty=true;
		PropertySet002.isdMinMax=true;
		PropertySet002.dmin=-360;
		PropertySet002.isdminInclude=true;
		PropertySet002.dmax=360;
		PropertySet002.isdmaxInclude=true;
		Lab3D.propertySets.Add(PropertySet002);

		PropertySet002=new PropertySet();
		PropertySet002.strName=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19008);
		PropertySet002.strEnd=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
		PropertySet002.strType=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
		PropertySet002.strPlaceholder=string.Empty;
		PropertySet002.dProperty=double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
		PropertySet002.isStrCannotEmpty=true;
		PropertySet002.isdMinMax=true;
		PropertySet002.dmin=-360;
		PropertySet002.isdminInclude=true;
		PropertySet002.dmax=360;
		PropertySet002.isdmaxInclude=true;
		Lab3D.propertySets.Add(PropertySet002);
	}



	/// <summary>
	/// Reads the panel back by position. k skips the header at 0, takes rows 1 and 2, then skips 3
	/// to 8 to land on 9. It takes 9 to 11, skips 12 and takes 13 to 15, matching
	/// SetPropertyPanel's layout.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ApplyPropertyPanel(){
		int k=0;
		k++;
		// k++ inside the index reads the current row and then advances, so each read moves k on by
		// one.
		labObj.showName=Lab3D.propertySets[k++].strProperty;
		labObj.boolDates[0]=Lab3D.propertySets[k++].bProperty;
		k++;
		k++;
		k++;
		k++;
		k++;
		k++;
		labObj.x0=Lab3D.propertySets[k++].dProperty;
		labObj.y0=Lab3D.propertySets[k++].dProperty;
		labObj.z0=Lab3D.propertySets[k++].dProperty;
		k++;
		labObj.rx0=Lab3D.propertySets[k++].dProperty;
		labObj.ry0=Lab3D.propertySets[k++].dProperty;
		labObj.rz0=Lab3D.propertySets[k++].dProperty;

		// Applied at once, so the transform and child visibility take the new start values. The
		// next Update then copies this pose back into the start values.
		PreparObjDatasForRun();
	}
}
