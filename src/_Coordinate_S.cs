/*
 * Draws a 3D coordinate frame from the shared settings in NewtonCommon.labCoordinate3D. Awake
 * copies those settings, calls Refresh, and shows the reference cube except when
 * NewtonCommon.iNewState is 1. Refresh clones template grid lines, rebuilds the XY and YZ grids as
 * rotated copies of the XZ grid, sets axis visibility and colors, and places TextMesh number
 * labels along each axis.
 */
using UnityEngine;

public class _Coordinate_S : MonoBehaviour {
	public LabCoordinate3D labCoordinate3D;

	public GameObject gmeAxisX;
	public GameObject gmeAxisY;
	public GameObject gmeAxisZ;

	public GameObject gmeXLine;//从Cube上面复制出来的一条Line 
	public GameObject gmeZLine;//从Cube上面复制出来的一条Line 
	public GameObject gmeXZ;

	public GameObject gmeXY;
	public GameObject gmeYZ;

	public GameObject gme3DText0;

	public GameObject gmeCube;  //~一个100*100*100的立方体

	public Material materialXZ;
	public Material materialXY;
	public Material materialYZ;

	void Awake() {
		labCoordinate3D = NewtonCommon.labCoordinate3D;
		Refresh();
		if (NewtonCommon.iNewState == 1) {
			gmeCube.SetActive(false);
		} else {
			gmeCube.SetActive(true);
		}
	}

	public void Refresh() {
		int a;
		GameObject a2;
		int h;
		GameObject g;
		int j;
		GameObject j2;
		// The XZ grid is switched on first so the XY and YZ copies made from it start active; it
		// is hidden again after copying if its flag is off.
		gmeXZ.SetActive(true);
		// Each template line is cloned at integer offsets 2..30 and -1..-30, 59 copies per
		// direction, skipping 0 and 1, under the template's parent.
		for (a=2;a<=30;a++) {
			a2 = GameObject.Instantiate(gmeXLine, Vector3.zero, Quaternion.identity);
			a2.transform.SetParent(gmeXLine.transform.parent);
			a2.transform.localPosition = new Vector3(0,0,a);
		}
		for (a=-1;a>=-30;a--) {
			a2 = GameObject.Instantiate(gmeXLine, Vector3.zero, Quaternion.identity);
			a2.transform.SetParent(gmeXLine.transform.parent);
			a2.transform.localPosition = new Vector3(0,0,a);
		}
		// Same pattern for the Z template, offset along x.
		for (h=2;h<=30;h++) {
			g = GameObject.Instantiate(gmeZLine, Vector3.zero, Quaternion.identity);
			g.transform.SetParent(gmeXLine.transform.parent);
			g.transform.localPosition = new Vector3(h,0,0);
		}
		for (h=-1;h>=-30;h--) {
			g = GameObject.Instantiate(gmeZLine, Vector3.zero, Quaternion.identity);
			g.transform.SetParent(gmeXLine.transform.parent);
			g.transform.localPosition = new Vector3(h,0,0);
		}

		if (gmeXY != null) {
			DestroyImmediate (gmeXY);
		}
		if (labCoordinate3D.isShowGridXY) {
			gmeXY = GameObject.Instantiate(gmeXZ, Vector3.zero, Quaternion.identity);
			gmeXY.name = gmeXZ.name+"NameChange";
			gmeXY.transform.SetParent(gmeXZ.transform.parent);
			// Rotating the XZ copy 90 degrees about x stands it up into the XY plane.
			gmeXY.transform.Rotate(90,0,0);
			foreach (Transform child in gmeXY.transform){
				child.GetComponent<LineRenderer>().material=materialXZ;
			}
		}

		if (gmeYZ != null) {
			DestroyImmediate (gmeYZ);
		}
		if (labCoordinate3D.isShowGridYZ) {
			gmeYZ = GameObject.Instantiate(gmeXZ, Vector3.zero, Quaternion.identity);
			gmeYZ.transform.SetParent(gmeXZ.transform.parent);
			// A 90 degree turn about z maps the XZ grid onto the YZ plane.
			gmeYZ.transform.Rotate(0,0,90);
			foreach (Transform child2 in gmeYZ.transform){
				child2.GetComponent<LineRenderer>().material=materialXZ;
			}
		}

		if (!labCoordinate3D.isShowGridXZ) {
			gmeXZ.SetActive(false);
		}

		if (!labCoordinate3D.isShowAxisX) {
			gmeAxisX.SetActive(false);
		} else {
			gmeAxisX.SetActive(true);
			gmeAxisX.GetComponent<LineRenderer>().material.color=NewtonCommon.labCoordinate3D.colX;
		}
		if (!labCoordinate3D.isShowAxisY) {
			gmeAxisY.SetActive(false);
		} else {
			gmeAxisY.SetActive(true);
			gmeAxisY.GetComponent<LineRenderer>().material.color=NewtonCommon.labCoordinate3D.colY;
		}
		if (!labCoordinate3D.isShowAxisZ) {
			gmeAxisZ.SetActive(false);
		} else {
			gmeAxisZ.SetActive(true);
			gmeAxisZ.GetComponent<LineRenderer>().material.color=NewtonCommon.labCoordinate3D.colZ;
		}

		// Destroy takes effect at the end of the frame, so these children still exist for the rest
		// of this call.
		foreach (Transform child in base.gameObject.transform){
			if (child.gameObject.name.StartsWith("LabCoordinateClone")){
				Destroy(child.gameObject);
			}
		}
		//xzNumber---------------------------------------------------------------------------------------------
		if ((NewtonCommon.labCoordinate3D.isShowNumberX)&&(labCoordinate3D.isShowNumberX)) {
			for (j=-30;j<=30;j++) {
				if (j != 0) {
					j2 = GameObject.Instantiate(gme3DText0, Vector3.zero, Quaternion.identity);
					j2.GetComponent<TextMesh>().text=(j*NewtonCommon.labCoordinate3D.dScale).ToString();
					// X labels hang centered below their point; Y and Z labels use MiddleRight so
					// the text ends at the point.
					j2.GetComponent<TextMesh>().anchor=TextAnchor.UpperCenter;
					j2.GetComponent<TextMesh>().color=NewtonCommon.labCoordinate3D.colFont;
					j2.GetComponent<TextMesh>().fontSize=NewtonCommon.labCoordinate3D.iFontSize;
					j2.transform.SetParent(gmeAxisX.transform.parent);
					j2.transform.localPosition = new Vector3(j,0,0);
				}
			}
		}
		if ((NewtonCommon.labCoordinate3D.isShowNumberY)&&(labCoordinate3D.isShowNumberY)) {
			for (j=-30;j<=30;j++) {
				if (j != 0) {
					j2 = GameObject.Instantiate(gme3DText0, Vector3.zero, Quaternion.identity);
					j2.GetComponent<TextMesh>().text=(j*NewtonCommon.labCoordinate3D.dScale).ToString()+"";
					j2.GetComponent<TextMesh>().anchor=TextAnchor.MiddleRight;
					j2.GetComponent<TextMesh>().color=NewtonCommon.labCoordinate3D.colFont;
					j2.GetComponent<TextMesh>().fontSize=NewtonCommon.labCoordinate3D.iFontSize;
					// All labels share gmeAxisX's parent, so they differ only in which coordinate
					// carries j.
					j2.transform.SetParent(gmeAxisX.transform.parent);
					j2.transform.localPosition = new Vector3(0,j,0);
				}
			}
		}
		if ((NewtonCommon.labCoordinate3D.isShowNumberZ)&&(labCoordinate3D.isShowNumberZ)) {
			for (j=-30;j<=30;j++) { //~Z from -30 to 30
				if (j != 0) {
					j2 = GameObject.Instantiate(gme3DText0, Vector3.zero, Quaternion.identity);
					j2.GetComponent<TextMesh>().text=(j*NewtonCommon.labCoordinate3D.dScale).ToString()+"";
					j2.GetComponent<TextMesh>().anchor=TextAnchor.MiddleRight;
					j2.GetComponent<TextMesh>().color=NewtonCommon.labCoordinate3D.colFont;
					j2.GetComponent<TextMesh>().fontSize=NewtonCommon.labCoordinate3D.iFontSize;
					j2.transform.SetParent(gmeAxisX.transform.parent);
					j2.transform.localPosition = new Vector3(0,0,j);
				}
			}
		}
		//xzNumber------------------------------------------------------------------------------------------
	}
	void Update() {
	}
}
