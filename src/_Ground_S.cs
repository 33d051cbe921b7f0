/*
 * Runs one box-shaped scene object by keeping a LabObjectNewton record, the object's transform and
 * its box collider in step. Awake fills the record with defaults, picks a unique display name and
 * registers the record in Lab3D.labObjs. Start applies the material, resets the live fields from
 * the stored fields ending in 0, and publishes fourteen named values into LabProgram.BLs. Each
 * Update then, depending on Lab3D.iPlayStation, copies the transform either into the fields ending
 * in 0 or into the live fields, and republishes the live values through RefreshBL. WriteBLToObj is
 * the reverse path: it takes one named value from LabProgram.strValue_tmp into the record and the
 * transform. SetPropertyPanel and ApplyPropertyPanel share a positional list in
 * Lab3D.propertySets, so the order of entries built by one must match the order read by the other.
 */
using System.Collections.Generic;
using UnityEngine;

public class _Ground_S : _CubeArea_S {
/// <summary>
/// Record for this object. Fields ending in 0 hold the setup values, and their partners without the
/// 0 hold the live values. PreparObjDatasForRun copies the first set into the second.
/// </summary>
public LabObjectNewton labObj;  

/// <summary>
/// Lookup tables are static, so every instance shares them. Each one is built on the first call
/// that needs it and is reused afterwards.
/// </summary>
private static Dictionary<string,int> dicRefreshKeyWords;
private static Dictionary<string,int> dicWriteKeyWords;
private static Dictionary<string,int> dicMaterialNames;

/// <summary>
/// Fills every record field before the record is added to Lab3D.labObjs at the end. The size fields
/// are derived from gmeBody's scale, so gmeBody is read only after base.Awake has run.
/// </summary>
public override void Awake(){  
	int iNameAdd, i;

	base.Awake();
	labObj = new LabObjectNewton();  
	labObj.gmeObj = gameObject; 
	labObj.gmeBody = gmeBody; 
	// Post-increment: if ObjNameNO is 5, the name ends in 5 and the counter becomes 6.
	gameObject.name = "平面" + Lab3D.ObjNameNO++;
	labObj.name = gameObject.name; 

	//显示名称不能与其他物体重名
	iNameAdd = 0;
	// Starts from the same number used for the object name. Whenever a clash is found, the loop
	// sets i to -1 so that i++ restarts the scan at 0 and the new candidate is checked against
	// every entry again. Example: if names ending in 5 and 6 already exist, 5 clashes and becomes
	// 6, that clashes and becomes 7, and a full pass then finds no match.
	labObj.showName = "平面" + (Lab3D.ObjNameNO - 1 + iNameAdd);
	for(i=0;i<Lab3D.labObjs.Count;i++){
	    if(Lab3D.labObjs[i]==labObj) continue;
	    if(labObj.showName==Lab3D.labObjs[i].showName){
	        iNameAdd++;
	        labObj.showName = "平面" + (Lab3D.ObjNameNO - 1 + iNameAdd);
	        i = -1;
	    }
	}

	labObj.parentName = string.Empty;
	labObj.prefabName = "NewtonPrefabs/地面"; 
	labObj.type = "Ground";
	labObj.iNewtonType = 301; 
	labObj.iSelectOrder = 2;
	labObj.position0 = transform.position;
	labObj.eulerAngles0 = transform.eulerAngles;
    labObj.scale0 = transform.localScale;
	labObj.isCastShadows = true;
    labObj.isRigidbody = false;
	labObj.isSeparateXZ = false; 
	// All nine limit types start at 0 for this object.
	labObj.limitPXType = 0;
	labObj.limitPYType = 0;
	labObj.limitPZType = 0;
	labObj.limitEXType = 0;
	labObj.limitEYType = 0;
	labObj.limitEZType = 0;
	labObj.limitVXType = 0;
	labObj.limitVYType = 0;
	labObj.limitVZType = 0;

	// The three-argument Color constructor leaves alpha at 1, so SetMaterial starts this object in
	// Opaque mode.
	labObj.colObject = new Color(0.627451f,0.627451f,0.627451f);
	labObj.fMetallic = 0;
	labObj.fSmoothness = 0.5f;
    labObj.strAlbedo = "White";
	labObj.strNormalMap = string.Empty;
	labObj.strHeightMap = string.Empty;
	labObj.fHeightMapLevel = 0; 
	labObj.colEmission = new Color(0,0,0);
	labObj.fEmissionLevel = 0;

	labObj.InitNewtonObject(this.gameObject); 

	// Axis mapping: scale x gives length, scale y gives height and scale z gives width. Each one
	// is multiplied by dScale, which is the inverse of the division in PreparObjDatasForRun.
	// Example: scale x 10 with dScale 100 gives dLength0 1000.
	labObj.dLength0 = gmeBody.transform.localScale.x * NewtonCommon.dScale;
	labObj.dHeight0 = gmeBody.transform.localScale.y * NewtonCommon.dScale;
	labObj.dWidth0 = gmeBody.transform.localScale.z * NewtonCommon.dScale;
	// Starting values for the collider. SetPhysicalMaterial turns dTXXS into bounciness, dJFC into
	// static friction and dDFC into dynamic friction.
	labObj.dTXXS0 = 1;
	labObj.dJFC0 = 0;
	labObj.dDFC0 = 0;

    labObj.isMenuEnable = true; 
	labObj.labMenu = new LabMenu();
	labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
	// iCount and both arrays must agree at 2 entries. Entry 0 pairs with strMenu[0] and
	// iMenuState[0], and entry 1 pairs with index 1.
	labObj.labMenu.iCount = 2;
	labObj.labMenu.strMenu = new string[2];
	labObj.labMenu.iMenuState = new int[2];
    labObj.labMenu.isShowing = false;
	labObj.labMenu.strMenu[0] = "面板设置";
	labObj.labMenu.iMenuState[0] = 2; 
	labObj.labMenu.strMenu[1] = @"动画/演示";
    labObj.labMenu.iMenuState[1] = 2;  
    labObj.settingDialogName = "平面参数";

	// Added last, so the duplicate-name scan above never sees this record.
	Lab3D.labObjs.Add(labObj);   
}

public override void Start(){  
    LabProgram.BL bl;

    // SetMaterial and PreparObjDatasForRun run before the BL entries are built. As a result, every
    // strValue below is taken from live fields that were just reset from the fields ending in 0.
    base.Start();
    SetMaterial();
    PreparObjDatasForRun();

    //0
    bl = new LabProgram.BL();
    bl.name = labObj.showName + "_弹性";
    bl.strType = string.Empty;
    bl.strNote = "--弹性--";
    bl.strValue = labObj.dTXXS.ToString();
    bl.strInitValue = bl.strValue;
	LabProgram.BLs.Add(bl);
    //1
    bl = new LabProgram.BL();
    bl.name = labObj.showName + "_静摩擦";
    bl.strType = string.Empty;
    bl.strNote = "--静摩擦--";
    bl.strValue = labObj.dJFC.ToString();
    bl.strInitValue = bl.strValue;
	LabProgram.BLs.Add(bl);
    //2
    bl = new LabProgram.BL();
    bl.name = labObj.showName + "_动摩擦";
    bl.strType = string.Empty;
    bl.strNote = "--动摩擦--";
    bl.strValue = labObj.dDFC.ToString();
    bl.strInitValue = bl.strValue;
	LabProgram.BLs.Add(bl);
    //3
    bl = new LabProgram.BL();
    bl.name = labObj.showName + "_x";
    bl.strType = string.Empty;
    bl.strNote = "--位置X--"; 
    bl.strValue = labObj.x.ToString();
    bl.strInitValue = bl.strValue;
	LabProgram.BLs.Add(bl);
    //4
	bl = new LabProgram.BL();
    bl.name = labObj.showName + "_y";
    bl.strType = string.Empty;
    bl.strNote = "--位置Y--";
    bl.strValue = labObj.y.ToString();
    bl.strInitValue = bl.strValue;
	LabProgram.BLs.Add(bl);
    //5
    bl = new LabProgram.BL();
    bl.name = labObj.showName + "_z";
    bl.strType = string.Empty;
    bl.strNote = "--位置Z--"; 
    bl.strValue = labObj.z.ToString();
    bl.strInitValue = bl.strValue;
	LabProgram.BLs.Add(bl);
    //6
    bl = new LabProgram.BL();
    bl.name = labObj.showName + "_rx";
    bl.strType = string.Empty;
    bl.strNote = "--欧拉角X--";
    bl.strValue = labObj.rx.ToString();
    bl.strInitValue = bl.strValue;
	LabProgram.BLs.Add(bl);
    //7
    bl = new LabProgram.BL();
    bl.name = labObj.showName + "_ry";
    bl.strType = string.Empty;
    bl.strNote = "--欧拉角Y--";
    bl.strValue = labObj.ry.ToString();
    bl.strInitValue = bl.strValue;
	LabProgram.BLs.Add(bl);
    //8
    bl = new LabProgram.BL();
    bl.name = labObj.showName + "_rz";
    bl.strType = string.Empty;
    bl.strNote = "--欧拉角Z--";
    bl.strValue = labObj.rz.ToString();
    bl.strInitValue = bl.strValue;
	LabProgram.BLs.Add(bl);
	//9
    bl = new LabProgram.BL();
    bl.name = labObj.showName + "_长度";
    bl.strType = string.Empty;
    bl.strNote =  "--长度--"; 
    bl.strValue = labObj.dLength.ToString();
    bl.strInitValue = bl.strValue;
    LabProgram.BLs.Add(bl);
    //10
    bl = new LabProgram.BL();
    bl.name = labObj.showName + "_宽度";
    bl.strType = string.Empty;
    bl.strNote = "--宽度--"; 
    bl.strValue = labObj.dWidth.ToString();
    bl.strInitValue = bl.strValue;
	LabProgram.BLs.Add(bl);
    //11
    bl = new LabProgram.BL();
    bl.name = labObj.showName + "_高度属性";
    bl.strType = string.Empty;
    bl.strNote =  "--高度属性--"; 
    bl.strValue = labObj.dHeight.ToString();
    bl.strInitValue = bl.strValue;
	LabProgram.BLs.Add(bl);
    //12
    bl = new LabProgram.BL();
    bl.name = labObj.showName + "_可用";
    bl.strType = string.Empty;
    bl.strNote = @"--可用--"; 
    // Flags are encoded as text: an empty string means true and "0" means false. RefreshBL writes
    // the same encoding. WriteBLToObj treats parsed values of 0.5 or more as true.
    if(labObj.isEnable)
        bl.strInitValue = string.Empty;   
    else
        bl.strInitValue = "0";
    bl.strValue = bl.strInitValue;
    LabProgram.BLs.Add(bl);
    //13
    bl = new LabProgram.BL();
    bl.name = labObj.showName + "_隐藏";
    bl.strType = string.Empty;
    bl.strNote = "--隐藏--";
    if(labObj.isVisible)
        bl.strInitValue = string.Empty; 
    else
        bl.strInitValue = "0";
    bl.strValue = bl.strInitValue;
    LabProgram.BLs.Add(bl);

	// The renderer state follows isVisible from the first frame, before Update's own check runs.
	if(!labObj.isVisible) 
	    gmeBody.GetComponent<MeshRenderer>().enabled = false;	
	else
	    gmeBody.GetComponent<MeshRenderer>().enabled = true; 
}

/// <summary>
/// Order matters here. In state 0, DealObjDatasInUpdate_Stop first reads the transform into the
/// fields ending in 0, and PreparObjDatasForRun then copies them back into the live fields. Moving
/// the object in the scene while stopped therefore changes its setup values. In states 1 and 2 the
/// transform feeds the live fields directly. Other states skip both steps.
/// </summary>
public override void Update(){  
   base.Update();

   if(Lab3D.iPlayStation==0)
    DealObjDatasInUpdate_Stop();
   else if(Lab3D.iPlayStation==1 || Lab3D.iPlayStation==2) 
	DealObjDatasInUpdate_RuningAndPause();

   if(Lab3D.iPlayStation==0)
    PreparObjDatasForRun();

   // Runs in every state, so the BL entries show the live values for this frame.
   RefreshBL();

	if(!labObj.isVisible) 
	    gmeBody.GetComponent<MeshRenderer>().enabled = false;	
	else
	    gmeBody.GetComponent<MeshRenderer>().enabled = true; 

	// A disabled object keeps its collider but turns it into a trigger. Unity triggers report
	// overlaps but do not block other bodies.
	if(!labObj.isEnable) 
	    gmeBody.GetComponent<BoxCollider>().isTrigger = true;
	else
	    gmeBody.GetComponent<BoxCollider>().isTrigger = false; 
 }


/// <summary>
/// Scans every entry in LabProgram.BLs and keeps only those whose text before the first underscore
/// equals showName. The rest of the name, including the underscore, is looked up in
/// dicRefreshKeyWords. Example: the name "A_rx" gives IndexOf 1 and s = Substring(1, 3) = "_rx",
/// which maps to 6, so strValue becomes rx.
/// </summary>
void RefreshBL(){
   int t;
   string s;
   int i,l;

	//设置记录表
	if(dicRefreshKeyWords==null){ 
	    // Capacity 14 matches the fourteen suffixes that Start creates.
	    dicRefreshKeyWords = new Dictionary<string,int>(14); 
	    dicRefreshKeyWords.Add("_弹性",0);  
	    dicRefreshKeyWords.Add("_静摩擦",1);  
	    dicRefreshKeyWords.Add("_动摩擦",2); 
	    dicRefreshKeyWords.Add("_x",3); 
	    dicRefreshKeyWords.Add("_y",4);     
	    dicRefreshKeyWords.Add("_z",5);  
	    dicRefreshKeyWords.Add("_rx",6); 
	    dicRefreshKeyWords.Add("_ry",7);  
	    dicRefreshKeyWords.Add("_rz",8);   
	    dicRefreshKeyWords.Add("_长度",9); 
	    dicRefreshKeyWords.Add("_宽度",10);  
	    dicRefreshKeyWords.Add("_高度属性",11); 
	    dicRefreshKeyWords.Add("_可用",12);  
	    dicRefreshKeyWords.Add("_隐藏",13);  
	}

	    for(i=0;i<LabProgram.BLs.Count;i++){
	        // Names without an underscore are skipped before Substring runs. With no underscore,
	        // IndexOf would return -1 and Substring(0,-1) would throw.
	        if(!LabProgram.BLs[i].name.Contains("_"))continue;
	        if(LabProgram.BLs[i].name.Substring(0,LabProgram.BLs[i].name.IndexOf("_"))!=labObj.showName) continue;
	        l = LabProgram.BLs[i].name.IndexOf("_");
	        s = LabProgram.BLs[i].name.Substring(l,LabProgram.BLs[i].name.Length-l);
		// The time stamp is written before the suffix lookup, so every entry with this object's
		// prefix is stamped, even one whose suffix is not in the table.
		LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow;	 
	        if(!dicRefreshKeyWords.TryGetValue(s,out t))continue;   
	         switch (t){
	             case 0:
	                  LabProgram.BLs[i].strValue = labObj.dTXXS.ToString();
	                  break;
	             case 1:
	                  LabProgram.BLs[i].strValue = labObj.dJFC.ToString();
	                  break;
	             case 2:
	                  LabProgram.BLs[i].strValue = labObj.dDFC.ToString();
	                  break; 
	             case 3:
	                  LabProgram.BLs[i].strValue = labObj.x.ToString();
	                  break;
	             case 4:
	                  LabProgram.BLs[i].strValue = labObj.y.ToString();
	                  break; 
	             case 5:
	                  LabProgram.BLs[i].strValue = labObj.z.ToString();
	                  break;
	             case 6:
	                  LabProgram.BLs[i].strValue = labObj.rx.ToString();
	                  break;
	             case 7:
	                  LabProgram.BLs[i].strValue = labObj.ry.ToString();
	                  break;
	             case 8:
	                  LabProgram.BLs[i].strValue = labObj.rz.ToString();
	                  break;
	             case 9:
	                  LabProgram.BLs[i].strValue = labObj.dLength.ToString();
	                  break; 
	             case 10:
	                  LabProgram.BLs[i].strValue = labObj.dWidth.ToString();
	                  break; 
	             case 11:
	                  LabProgram.BLs[i].strValue = labObj.dHeight.ToString();
	                  break;
	             case 12:
		          if(labObj.isEnable)
		            LabProgram.BLs[i].strValue = string.Empty;
		          else
		            LabProgram.BLs[i].strValue = "0";  
	                  break; 
	             case 13:
		          if(labObj.isVisible)
		            LabProgram.BLs[i].strValue = string.Empty;
		          else
		            LabProgram.BLs[i].strValue = "0"; 
	                  break; 
	              default:
	                  break;
	       }
	   }   
}


/// <summary>
/// strSubBL is a suffix without its leading underscore. The value comes from the shared
/// LabProgram.strValue_tmp, which the caller must set before calling. The case numbers here are
/// independent of dicRefreshKeyWords. An unknown suffix changes nothing. Text that float.Parse or
/// double.Parse cannot read throws a FormatException before any field changes.
/// </summary>
public void WriteBLToObj(string strSubBL){
   int t;

	//设置记录表 
	if(dicWriteKeyWords==null){
	    dicWriteKeyWords = new Dictionary<string,int>(14); 
	    dicWriteKeyWords.Add("_可用",0);
	    dicWriteKeyWords.Add("_隐藏",1);
	    dicWriteKeyWords.Add("_弹性",2);  
	    dicWriteKeyWords.Add("_静摩擦",3);  
	    dicWriteKeyWords.Add("_动摩擦",4); 
	    dicWriteKeyWords.Add("_x",5); 
	    dicWriteKeyWords.Add("_y",6);     
	    dicWriteKeyWords.Add("_z",7);  
	    dicWriteKeyWords.Add("_rx",8); 
	    dicWriteKeyWords.Add("_ry",9);  
	    dicWriteKeyWords.Add("_rz",10);   
	    dicWriteKeyWords.Add("_长度",11); 
	    dicWriteKeyWords.Add("_宽度",12);  
	    dicWriteKeyWords.Add("_高度属性",13); 
	}
	
	// Adds the underscore so "x" becomes "_x" and matches the table keys.
	strSubBL = "_" + strSubBL;  
	if(dicWriteKeyWords.TryGetValue(strSubBL,out t)){
        switch (t){
	     case 0:   
		  // Threshold 0.5: "1" enables, while "0" and "0.3" disable.
		  if(float.Parse(LabProgram.strValue_tmp)>=0.5f)
		    labObj.isEnable = true;
		  else
		    labObj.isEnable = false; 
	          break; 
	     case 1:
		  if(float.Parse(LabProgram.strValue_tmp)>=0.5f) 
		    labObj.isVisible = true;
		  else
		    labObj.isVisible = false; 
	          break; 
	     case 2:
	          // In state 0 the field ending in 0 must be updated too. Otherwise the next Update's
	          // DealObjDatasInUpdate_Stop would copy dTXXS0 back over the new value.
	          labObj.dTXXS = double.Parse(LabProgram.strValue_tmp);
	          if(Lab3D.iPlayStation==0)
	              labObj.dTXXS0 = labObj.dTXXS;
                  break;
	     case 3:
	          labObj.dJFC = double.Parse(LabProgram.strValue_tmp);
	          if(Lab3D.iPlayStation==0)
	              labObj.dJFC0 = labObj.dJFC;
                  break;
	     case 4:
	          labObj.dDFC = double.Parse(LabProgram.strValue_tmp);
	          if(Lab3D.iPlayStation==0)
	              labObj.dDFC0 = labObj.dDFC;
                  break; 
	     case 5:
	          labObj.x = float.Parse(LabProgram.strValue_tmp);
	          // In state 0, Update reads the transform into x0 every frame. PreparObjDatasForRun
	          // is therefore called now so the transform already holds the new x and the value is
	          // not overwritten. In other states, Refresh moves the transform for the same reason,
	          // because DealObjDatasInUpdate_RuningAndPause reads x back from it.
	          if(Lab3D.iPlayStation==0){
	              labObj.x0 = labObj.x;
	              PreparObjDatasForRun(); 
	          }else
	              Refresh();
                  break;
	     case 6: 
	          labObj.y = float.Parse(LabProgram.strValue_tmp);
	          if(Lab3D.iPlayStation==0){
	              labObj.y0 = labObj.y;
	              PreparObjDatasForRun(); 
	          }else
	              Refresh();
                  break; 
	     case 7:
	          labObj.z = float.Parse(LabProgram.strValue_tmp);
	          if(Lab3D.iPlayStation==0){
	              labObj.z0 = labObj.z;
	              PreparObjDatasForRun(); 
	          }else
	              Refresh();
                  break;
	     case 8:
	          labObj.rx = float.Parse(LabProgram.strValue_tmp); 
	          if(Lab3D.iPlayStation==0){
	              labObj.rx0 = labObj.rx;
	              PreparObjDatasForRun(); 
	          }else
	              Refresh();
                  break;
	     case 9:
	          labObj.ry = float.Parse(LabProgram.strValue_tmp);
	          if(Lab3D.iPlayStation==0){
	              labObj.ry0 = labObj.ry;
	              PreparObjDatasForRun(); 
	          }else
	              Refresh();
                  break;
	     case 10:
	          labObj.rz = float.Parse(LabProgram.strValue_tmp);
	          if(Lab3D.iPlayStation==0){
	              labObj.rz0 = labObj.rz;
	              PreparObjDatasForRun(); 
	          }else
	              Refresh();
                  break;
	     case 11: 
	          labObj.dLength = float.Parse(LabProgram.strValue_tmp);
	          // Negative sizes are clamped. "-2" becomes 0, which gives a zero scale on the x axis
	          // in the next transform write.
	          if(labObj.dLength<0) labObj.dLength = 0;
	          if(Lab3D.iPlayStation==0){
	              labObj.dLength0 = labObj.dLength;
	              PreparObjDatasForRun(); 
	          }else
	              Refresh();
                  break; 
	     case 12:
	           labObj.dWidth = float.Parse(LabProgram.strValue_tmp);
	          if(labObj.dWidth<0) labObj.dWidth = 0;
	          if(Lab3D.iPlayStation==0){
	              labObj.dWidth0 = labObj.dWidth;
	              PreparObjDatasForRun(); 
	          }else
	              Refresh();
                  break; 
	     case 13:
	          labObj.dHeight = float.Parse(LabProgram.strValue_tmp);
	          if(labObj.dHeight<0) labObj.dHeight = 0;
	          if(Lab3D.iPlayStation==0){
	              labObj.dHeight0 = labObj.dHeight;
	              PreparObjDatasForRun(); 
	          }else
	              Refresh();
                  break;
	      default:
	            break;
	 }
  }
}


/// <summary>
/// Pushes the three record values onto the BoxCollider's material. Bounciness of 0 or less is
/// replaced with NewtonCommon.fTXXS_Min. Example: dTXXS 0.8 gives 0.8, while 0 or -1 gives
/// fTXXS_Min. Friction values are cast to float without any limit.
/// </summary>
public void SetPhysicalMaterial(){ 
    PhysicMaterial pm;
    pm = gmeBody.GetComponent<BoxCollider>().material;
    gmeBody.GetComponent<BoxCollider>().material.bounciness = (float)labObj.dTXXS;
    if(gmeBody.GetComponent<BoxCollider>().material.bounciness <= 0)
        gmeBody.GetComponent<BoxCollider>().material.bounciness = NewtonCommon.fTXXS_Min;
    pm.staticFriction = (float)labObj.dJFC;
    pm.dynamicFriction = (float)labObj.dDFC;
}


/// <summary>
/// Resets every live field from its setup partner, reapplies the collider material, and then places
/// the transform from the reset values. Velocities are multiplied by dTimeScale: vx0 2 with
/// dTimeScale 0.5 gives vx 1.
/// </summary>
public virtual void PreparObjDatasForRun(){
    labObj.x = labObj.x0; 
    labObj.y = labObj.y0; 
    labObj.z = labObj.z0; 
    labObj.rx = labObj.rx0; 
    labObj.ry = labObj.ry0; 
    labObj.rz = labObj.rz0;
    labObj.dLength = labObj.dLength0; 
    labObj.dHeight = labObj.dHeight0; 
    labObj.dWidth = labObj.dWidth0; 
    labObj.dTXXS = labObj.dTXXS0;
    labObj.dJFC = labObj.dJFC0;
    labObj.dDFC = labObj.dDFC0;
    SetPhysicalMaterial();

    labObj.vx = labObj.vx0*NewtonCommon.dTimeScale; 
    labObj.vy = labObj.vy0*NewtonCommon.dTimeScale;
    labObj.vz = labObj.vz0*NewtonCommon.dTimeScale;
    // Speed is the length of the scaled velocity vector. Example: (3, 4, 0) gives vR0 5.
    labObj.vR0 = new Vector3((float)labObj.vx,(float)labObj.vy,(float)labObj.vz).magnitude;//标量(模)
    labObj.vR = labObj.vR0;
    labObj.wx = labObj.wx0; 
    labObj.wy = labObj.wy0;
    labObj.wz = labObj.wz0;

    // Record units are divided by dScale to get scene units. This is the inverse of the
    // multiplication in DealObjDatasInUpdate_Stop.
    transform.position= new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
    transform.eulerAngles = new Vector3((float)labObj.rx,(float)labObj.ry,(float)labObj.rz);
    gmeBody.transform.localScale = new Vector3((float)(labObj.dLength / NewtonCommon.dScale), (float)(labObj.dHeight / NewtonCommon.dScale), (float)(labObj.dWidth / NewtonCommon.dScale));
 }

/// <summary>
/// Places the transform from the live fields without touching the fields ending in 0. WriteBLToObj
/// uses it outside state 0.
/// </summary>
public void Refresh(){
     transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
     transform.eulerAngles = new Vector3((float)labObj.rx,(float)labObj.ry,(float)labObj.rz);
     gmeBody.transform.localScale = new Vector3((float)(labObj.dLength / NewtonCommon.dScale), (float)(labObj.dHeight / NewtonCommon.dScale), (float)(labObj.dWidth / NewtonCommon.dScale));
}

/// <summary>
/// Reads the transform back into the setup fields. Unity returns eulerAngles in the range 0 to 360,
/// so a rotation entered as -90 reads back as 270. The three collider values are reset from their
/// setup values and reapplied every frame.
/// </summary>
public virtual void DealObjDatasInUpdate_Stop(){
    labObj.x0 = transform.position.x * NewtonCommon.dScale; 
    labObj.y0 = transform.position.y * NewtonCommon.dScale;
    labObj.z0 = transform.position.z * NewtonCommon.dScale;
    labObj.rx0 = transform.eulerAngles.x;
    labObj.ry0 = transform.eulerAngles.y;
    labObj.rz0 = transform.eulerAngles.z;
    labObj.dLength0 = gmeBody.transform.localScale.x * NewtonCommon.dScale; 
    labObj.dHeight0 = gmeBody.transform.localScale.y * NewtonCommon.dScale;
    labObj.dWidth0 = gmeBody.transform.localScale.z * NewtonCommon.dScale; 

    labObj.dTXXS = labObj.dTXXS0; 
    labObj.dJFC = labObj.dJFC0; 
    labObj.dDFC = labObj.dDFC0;

    SetPhysicalMaterial(); 
}

/// <summary>
/// Same read-back as the stopped case, but into the live fields, so values changed by the scene
/// while running reach RefreshBL. Collider values are reapplied from the live fields.
/// </summary>
public virtual void DealObjDatasInUpdate_RuningAndPause(){
    labObj.x = transform.position.x * NewtonCommon.dScale; 
    labObj.y = transform.position.y * NewtonCommon.dScale;
    labObj.z = transform.position.z * NewtonCommon.dScale;
    labObj.rx = gameObject.transform.eulerAngles.x;
    labObj.ry = gameObject.transform.eulerAngles.y;
    labObj.rz = gameObject.transform.eulerAngles.z;
    labObj.dLength = gmeBody.transform.localScale.x * NewtonCommon.dScale; 
    labObj.dHeight = gmeBody.transform.localScale.y * NewtonCommon.dScale;
    labObj.dWidth = gmeBody.transform.localScale.z * NewtonCommon.dScale; 

    SetPhysicalMaterial();
}

/// <summary>
/// Clears Lab3D.propertySets and rebuilds it as 24 entries, including labels and spaces.
/// ApplyPropertyPanel reads them by position. Any entry added, removed or reordered here must be
/// mirrored there.
/// </summary>
private void SetPropertyPanel(){
	PropertySet ps;

	Lab3D.propertySets.Clear();
	//规划组合面板后各控件的大小和位置信息
	Lab3D.rectPropertyRect = new Rect(0,0,430,356);
	Lab3D.PropertyContentHeight = 300;
	Lab3D.isPropertySetsFormHasBLButton = true;
	Lab3D.isPropertySetsFormHasEnable = true;
	Lab3D.isPropertySetsFormHasVisible = true;
	Lab3D.isPropertySetsFormHasLockPosition = true;

	//label-显示参数的说明文字
	ps = new PropertySet();
	ps.strName = string.Empty;
    ps.strCenter = "-平面参数-";
	ps.strType = "label";
	Lab3D.propertySets.Add(ps);
	//name-程序命名
	ps = new PropertySet();
	ps.strName = "程序命名:";
	ps.strEnd = string.Empty;
	ps.strType = "name";
    ps.strPlaceholder = string.Empty;
	// Edits the display name. ApplyPropertyPanel copies the result straight into showName.
	ps.strProperty = labObj.showName;
	ps.isStrCannotEmpty = true;
	ps.isNameOrder = true;
	Lab3D.propertySets.Add(ps);
	//double-静磨擦
	ps = new PropertySet();
	ps.strName = "静磨擦:";
	ps.strEnd = string.Empty;
    ps.strType = "double";
    ps.strPlaceholder = string.Empty;
	// The panel shows and edits the setup values (dJFC0, dDFC0, dTXXS0), not the live ones.
	ps.dProperty = labObj.dJFC0;
    ps.isStrCannotEmpty = true;
	ps.isdMinMax = true;
	ps.dmin = -float.MaxValue;
	ps.isdminInclude = true;
	ps.dmax = float.MaxValue;
	ps.isdmaxInclude = true;
	Lab3D.propertySets.Add(ps);
	//double-动磨擦
	ps = new PropertySet();
	ps.strName = "动磨擦:";
	ps.strEnd = string.Empty;
	ps.strType = "double";
    ps.strPlaceholder = string.Empty;
	ps.dProperty = labObj.dDFC0;
	ps.isStrCannotEmpty = true;
	ps.isdMinMax = true;
	ps.dmin = -float.MaxValue;
	ps.isdminInclude = true;
	ps.dmax = float.MaxValue;
	ps.isdmaxInclude = true;
	Lab3D.propertySets.Add(ps);  
    //double-弹性
	ps = new PropertySet();
	ps.strName = "弹性:";
	ps.strEnd = string.Empty;
    ps.strType = "double";
    ps.strPlaceholder = string.Empty;
	ps.dProperty = labObj.dTXXS0;
    ps.isStrCannotEmpty = true;
	ps.isdMinMax = true;
	ps.dmin = -float.MaxValue;
	ps.isdminInclude = true;
	ps.dmax = float.MaxValue;
	ps.isdmaxInclude = true;
	Lab3D.propertySets.Add(ps);
	//space-分隔
	ps = new PropertySet();
	ps.strType = "space";
	Lab3D.propertySets.Add(ps);
	//label-显示参数的说明文字
    ps = new PropertySet();
	ps.strName = string.Empty;
	ps.strCenter = "--材质参数--";
	ps.strType = "label";
	Lab3D.propertySets.Add(ps);
	//color-颜色器
	ps = new PropertySet();
	ps.strName = "颜色器:";
	ps.strEnd = string.Empty;
	ps.strType = "color";
	ps.colProperty = labObj.colObject;
	Lab3D.propertySets.Add(ps);
	//float-金属性强度
	ps = new PropertySet();
	ps.strName = "金属性强度:";
	ps.strEnd = string.Empty;
	ps.strType = "float";
	ps.fProperty = labObj.fMetallic;
	ps.dmin = 0;
	ps.dmax = 1;
	Lab3D.propertySets.Add(ps);
	//float-平滑度
	ps = new PropertySet();
	ps.strName = "平滑度:";
	ps.strEnd = string.Empty;
	ps.strType = "float";
	ps.fProperty = labObj.fSmoothness;
	ps.dmin = 0;
	ps.dmax = 1;
	Lab3D.propertySets.Add(ps);
	//string-贴图器
	ps = new PropertySet();
    ps.strName = "贴图器:";
	ps.strEnd = string.Empty;
	ps.strType = "string";
    ps.strPlaceholder = string.Empty;
    // These ten names must stay identical to the keys in dicMaterialNames. A name that is not
    // there leaves the texture unchanged in SetMaterial.
    ps.dropdownLists.Add("Wood"); 
    ps.dropdownLists.Add("White");
    ps.dropdownLists.Add("Bricks");
    ps.dropdownLists.Add("Dirt");
    ps.dropdownLists.Add("Grass"); 
    ps.dropdownLists.Add("Stone"); 
    ps.dropdownLists.Add("Black");
    ps.dropdownLists.Add("Gold");
    ps.dropdownLists.Add("Ice");
    ps.dropdownLists.Add("Marble");
	ps.strProperty = labObj.strAlbedo;
	Lab3D.propertySets.Add(ps);
	//space-分隔
	ps = new PropertySet();
	ps.strType = "space";
	Lab3D.propertySets.Add(ps);
	//label-显示参数的说明文字
    ps = new PropertySet();
	ps.strName = string.Empty;
	ps.strCenter = "--尺寸参数--";
	ps.strType = "label";
	Lab3D.propertySets.Add(ps);
    //double-长度
    ps = new PropertySet();
	ps.strName = "长度:";
	ps.strEnd = "(3位小数)";
    ps.strType = "double";
    ps.strPlaceholder = string.Empty;
	// Formatting with Lab3D.strNumberRule and parsing back rounds the shown value. If the rule
	// keeps three decimals, 1.23456 is shown as 1.235.
	ps.dProperty = (double.Parse(labObj.dLength0.ToString(Lab3D.strNumberRule)));
	ps.isStrCannotEmpty = true;
	ps.isdMinMax = true;
	ps.dmin = -float.MaxValue;
	ps.isdminInclude = true;
	ps.dmax = float.MaxValue;
	ps.isdmaxInclude = true;
	Lab3D.propertySets.Add(ps);
	//double-宽度
	ps = new PropertySet();
	ps.strName = "宽度:";
	ps.strEnd = "(3位小数)";
	ps.strType = "double";
    ps.strPlaceholder = string.Empty;
	ps.dProperty = (double.Parse(labObj.dWidth0.ToString(Lab3D.strNumberRule)));
    ps.isStrCannotEmpty = true;
	ps.isdMinMax = true;
	ps.dmin = -float.MaxValue;
	ps.isdminInclude = true;
	ps.dmax = float.MaxValue;
	ps.isdmaxInclude = true;
	Lab3D.propertySets.Add(ps);
	//double-高度属性
	ps = new PropertySet();
	ps.strName = "高度属性:";
	ps.strEnd = "(3位小数)";
	ps.strType = "double";
    ps.strPlaceholder = string.Empty;
	ps.dProperty = (double.Parse(labObj.dHeight0.ToString(Lab3D.strNumberRule)));
	ps.isStrCannotEmpty = true;
	ps.isdMinMax = true;
	ps.dmin = -float.MaxValue;
	ps.isdminInclude = true;
	ps.dmax = float.MaxValue;
	ps.isdmaxInclude = true;
	Lab3D.propertySets.Add(ps);
	//label-位置
	ps = new PropertySet();
	ps.strName = string.Empty;
	ps.strCenter = "--位置--";
	ps.strType = "label";  
    Lab3D.propertySets.Add(ps);
	//double-X
    ps = new PropertySet();
	ps.strName = "X:";
	ps.strEnd = "(3位小数)";
	ps.strType = "double";
    ps.strPlaceholder = string.Empty;
	ps.dProperty = (double.Parse(labObj.x0.ToString(Lab3D.strNumberRule)));
	ps.isStrCannotEmpty = true;
	ps.isdMinMax = true;
	ps.dmin = -float.MaxValue;
	ps.isdminInclude = true;
	ps.dmax = float.MaxValue;
	ps.isdmaxInclude = true;
	Lab3D.propertySets.Add(ps);
	//double-Y
	ps = new PropertySet();
	ps.strName = "Y:";
	ps.strEnd = "(3位小数)";
	ps.strType = "double";
    ps.strPlaceholder = string.Empty;
	ps.dProperty = (double.Parse(labObj.y0.ToString(Lab3D.strNumberRule)));
    ps.isStrCannotEmpty = true;
	ps.isdMinMax = true;
	ps.dmin = -float.MaxValue;
	ps.isdminInclude = true;
	ps.dmax = float.MaxValue;
	ps.isdmaxInclude = true;
	Lab3D.propertySets.Add(ps);
	//double-Z
	ps = new PropertySet();
	ps.strName = "Z:";
	ps.strEnd = "(3位小数)";
	ps.strType = "double";
    ps.strPlaceholder = string.Empty;
	ps.dProperty= (double.Parse(labObj.z0.ToString(Lab3D.strNumberRule)));
    ps.isStrCannotEmpty = true;
	ps.isdMinMax = true;
	ps.dmin = -float.MaxValue;
	ps.isdminInclude = true;
	ps.dmax = float.MaxValue;
	ps.isdmaxInclude = true;
	Lab3D.propertySets.Add(ps);
    //label-欧拉角
	ps = new PropertySet();
	ps.strName = string.Empty;
	ps.strCenter = "--欧拉角--";
	ps.strType = "label";
	Lab3D.propertySets.Add(ps);
    //double-X
    ps = new PropertySet();
	ps.strName = "X:";
	ps.strEnd = "(3位小数)";
    ps.strType = "double";
    ps.strPlaceholder = string.Empty;
	ps.dProperty = (double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule)));
	ps.isStrCannotEmpty = true;
	ps.isdMinMax = true;
	// Euler entries are limited to -360..360 inclusive, while positions and sizes accept any
	// float.
	ps.dmin = -360;
    ps.isdminInclude = true;
	ps.dmax = 360;
	ps.isdmaxInclude = true;
	Lab3D.propertySets.Add(ps);
	//double-Y
	ps = new PropertySet();
	ps.strName = "Y:";
	ps.strEnd = "(3位小数)";
    ps.strType = "double";
    ps.strPlaceholder = string.Empty;
	ps.dProperty = (double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule)));
	ps.isStrCannotEmpty = true;
	ps.isdMinMax = true;
	ps.dmin = -360;
    ps.isdminInclude = true;
	ps.dmax = 360;
	ps.isdmaxInclude = true;
	Lab3D.propertySets.Add(ps);
	//double-Z
	ps = new PropertySet();
	ps.strName = "Z:";
    ps.strEnd = "(3位小数)";
    ps.strType = "double";
    ps.strPlaceholder = string.Empty;
	ps.dProperty = (double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule)));
	ps.isStrCannotEmpty = true;
	ps.isdMinMax = true;
	ps.dmin = -360;
    ps.isdminInclude = true;
	ps.dmax = 360;
	ps.isdmaxInclude = true;
	Lab3D.propertySets.Add(ps);
}

/// <summary>
/// Reads the panel back by position. Index 0 is a label, 1 the name, 2 to 4 the collider values, 7
/// to 10 the material, 13 to 15 the sizes, 17 to 19 the position and 21 to 23 the angles. Skipped
/// indexes are labels or spaces. Only the setup fields are written. The transform is then moved
/// from those values, so the next Update reads them back unchanged.
/// </summary>
private void ApplyPropertyPanel(){
	int iIndex;

	iIndex = 0;
	iIndex++;//label
	labObj.showName = Lab3D.propertySets[iIndex++].strProperty;
	labObj.dJFC0 = Lab3D.propertySets[iIndex++].dProperty;
	labObj.dDFC0 = Lab3D.propertySets[iIndex++].dProperty;
	labObj.dTXXS0 = Lab3D.propertySets[iIndex++].dProperty;
	iIndex++;//space
	iIndex++;//label
	labObj.colObject = Lab3D.propertySets[iIndex++].colProperty;
	labObj.fMetallic = Lab3D.propertySets[iIndex++].fProperty;
	labObj.fSmoothness = Lab3D.propertySets[iIndex++].fProperty;
	labObj.strAlbedo = Lab3D.propertySets[iIndex++].strProperty;
	iIndex++;//space
	iIndex++;//label
	labObj.dLength0 = Lab3D.propertySets[iIndex++].dProperty;
	labObj.dWidth0 = Lab3D.propertySets[iIndex++].dProperty;
	labObj.dHeight0 = Lab3D.propertySets[iIndex++].dProperty;
	iIndex++;//label
	labObj.x0 = Lab3D.propertySets[iIndex++].dProperty;
	labObj.y0 = Lab3D.propertySets[iIndex++].dProperty;
	labObj.z0 = Lab3D.propertySets[iIndex++].dProperty;
	iIndex++;//label
	labObj.rx0 = Lab3D.propertySets[iIndex++].dProperty;
	labObj.ry0 = Lab3D.propertySets[iIndex++].dProperty;
	labObj.rz0 = Lab3D.propertySets[iIndex++].dProperty;

	gameObject.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
	gameObject.transform.eulerAngles = new Vector3((float)labObj.rx0,(float)labObj.ry0,(float)labObj.rz0);
	gmeBody.transform.localScale = new Vector3((float)(labObj.dLength0 / NewtonCommon.dScale), (float)(labObj.dHeight0 / NewtonCommon.dScale), (float)(labObj.dWidth0 / NewtonCommon.dScale));
	SetMaterial();
}

/// <summary>
/// Looks up strAlbedo in dicMaterialNames and sets the main, bump and occlusion textures for that
/// name. A null or unknown name leaves the textures as they are. Color, metallic, smoothness and
/// emission are applied in every case afterwards.
/// </summary>
public void SetMaterial(){
    string strMaterial;
    int iMealName;
    Material m;

    strMaterial = labObj.strAlbedo;
    if(strMaterial!=null){
          if(dicMaterialNames==null){
              dicMaterialNames = new Dictionary<string,int>(10); 
              dicMaterialNames.Add("Wood",0);  
              dicMaterialNames.Add("White",1);  
              dicMaterialNames.Add("Bricks",2);  
              dicMaterialNames.Add("Dirt",3);  
              dicMaterialNames.Add("Grass",4);  
              dicMaterialNames.Add("Stone",5);  
              dicMaterialNames.Add("Black",6);   
              dicMaterialNames.Add("Gold",7);  
              dicMaterialNames.Add("Ice",8); 
              dicMaterialNames.Add("Marble",9); 
          }
          if(dicMaterialNames.TryGetValue(strMaterial,out iMealName)){
              switch (iMealName){
                case 0:
    		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("NewtonPrefabs/Textures/Wood") as Texture);
    		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap",null);
    		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_OcclusionMap",null);
		    break;
	        case 1:
    		    // "White" clears the main texture, so only the color applies.
    		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", null);
    		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap",null);
    		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_OcclusionMap",null);
		    break;
	        case 2: 
    		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("NewtonPrefabs/Textures/Bricks") as Texture);
    		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap",null);
    		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_OcclusionMap",null);
		    break;
	        case 3:
    		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("NewtonPrefabs/Textures/Dirt") as Texture);
    		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap",null);
    		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_OcclusionMap",null);
		    break;
	        case 4:
		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("NewtonPrefabs/Textures/Grass") as Texture);
    		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap",null);
    		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_OcclusionMap",null);
		    break;
	        case 5:
    		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("NewtonPrefabs/Textures/Stone") as Texture);
    		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap",null);
    		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_OcclusionMap",null);
		    break;
	        case 6: 
		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("NewtonPrefabs/Textures/Black") as Texture);
    		    // Cases 6, 7 and 8 also set a bump map. Cases 7 and 8 load the same texture into
    		    // the occlusion slot as well.
    		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap",Resources.Load("NewtonPrefabs/Textures/SharpGlazeGreen") as Texture);
    		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_OcclusionMap",null);
		    break;
	         case 7: 
		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("NewtonPrefabs/Textures/Gold") as Texture);
    		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap",Resources.Load("NewtonPrefabs/Textures/SharpGlazeYellow") as Texture);
    		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_OcclusionMap",Resources.Load("NewtonPrefabs/Textures/SharpGlazeYellow") as Texture);
		    break;
	        case 8: 
		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("NewtonPrefabs/Textures/Ice") as Texture);
    		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap",Resources.Load("NewtonPrefabs/Textures/SharpGlazeBlue") as Texture);
    		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_OcclusionMap",Resources.Load("NewtonPrefabs/Textures/SharpGlazeBlue") as Texture);
		    break;
	        case 9: 
		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("NewtonPrefabs/Textures/Marble") as Texture);
    		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap",null);
    		    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_OcclusionMap",null);
		    break;
	       default:
		    break;
	      }     
	  }    
    }

    m = gmeBody.GetComponent<MeshRenderer>().material;
    m.color = labObj.colObject;//固有色
    m.SetFloat("_Metallic", labObj.fMetallic);//金属性
    m.SetFloat("_Glossiness", labObj.fSmoothness); //平滑度
    m.SetColor("_EmissionColor", labObj.colEmission);

    // Only an alpha of exactly 1 gives Opaque. Any other alpha, such as 0.99, switches the
    // material to Transparent.
    if(labObj.colObject.a==1)//物体不透明
          Lab3D.SetMaterialRenderingMode(gmeBody.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Opaque);
    else//物体透明        
          Lab3D.SetMaterialRenderingMode(gmeBody.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Transparent);
}

}  
