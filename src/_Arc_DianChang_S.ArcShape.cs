/*
 * Rebuilds a ring-sector shape from the values in labObj: a band between radius fR and radius fr,
 * swept between two angles and extruded along local z. Refresh copies position and rotation onto
 * the transform and scales every length by NewtonCommon.dScale. It then works out the corner
 * points of the two end faces. The same one-degree sampling of the sweep feeds four outline
 * LineRenderers, the outer, inner, front and back surface meshes, and an x/y extent that places
 * and sizes gmeCube. Each surface goes into a mesh whose collider is rebuilt and into a matching
 * _HL_ mesh with no collider. End edges and end faces are hidden when the two angles are a full
 * turn or more apart.
 */
using UnityEngine;

public partial class _Arc_DianChang_S : MonoBehaviour 
{
	/// <summary>
	/// Nothing is cached between calls, so calling this again after labObj changes rebuilds all
	/// vertex data and re-adds six MeshColliders.
	/// </summary>
	void Refresh()
	{
		// IsInArc_Vector3 is called first with a fixed point just below the positive x axis, and
		// its result is not used here.
		IsInArc_Vector3( new Vector3( 1f, -0.00001f, 0f ) );
		//
		// ---------------------------------------
		// 位置与朝向
		transform.position = new Vector3( (float)( labObj.x / NewtonCommon.dScale ), (float)( labObj.y / NewtonCommon.dScale ), (float)( labObj.z / NewtonCommon.dScale ) );
		// Rotation is read as Euler angles in degrees; all geometry below is built in local space,
		// so it follows this position and rotation.
		transform.eulerAngles = new Vector3( (float)labObj.rx, (float)labObj.ry, (float)labObj.rz );
		//
		// ---------------------------------------
		// 半径与角度
		fR = (float)( labObj.dLength / NewtonCommon.dScale );
		fr = (float)( labObj.dR / NewtonCommon.dScale );
		fStartDeg = (float)labObj.dLeftDeg;
		fEndDeg   = (float)labObj.dRightDeg;
		// Each end is pushed 0.001 degree outward along its own direction, widening the sweep by
		// 0.002 in total. For example, 30 to 120 becomes 29.999 to 120.001, and 120 to 30 becomes
		// 120.001 to 29.999. Equal angles are left unchanged.
		if( fStartDeg < fEndDeg )
		{
			fStartDeg -= 0.001f;
			fEndDeg   += 0.001f;
		}
		else if( fStartDeg > fEndDeg )
		{
			fStartDeg += 0.001f;
			fEndDeg   -= 0.001f;
		}
		// fWidth is the full thickness; every face sits at +fWidth/2 (front) or -fWidth/2 (back),
		// centred on the local origin.
		fWidth = (float)( labObj.dWidth / NewtonCommon.dScale );
		//
		fStartR_x = fR * Mathf.Cos( fStartDeg * Mathf.Deg2Rad );
		fStartR_y = fR * Mathf.Sin( fStartDeg * Mathf.Deg2Rad );
		fStartr_x = fr * Mathf.Cos( fStartDeg * Mathf.Deg2Rad );
		fStartr_y = fr * Mathf.Sin( fStartDeg * Mathf.Deg2Rad );
		fEndR_x   = fR * Mathf.Cos( fEndDeg * Mathf.Deg2Rad );
		fEndR_y   = fR * Mathf.Sin( fEndDeg * Mathf.Deg2Rad );
		fEndr_x   = fr * Mathf.Cos( fEndDeg * Mathf.Deg2Rad );
		fEndr_y   = fr * Mathf.Sin( fEndDeg * Mathf.Deg2Rad );
		//
		if( labObj.dR != 0d )
		{
			gmeTest_r.SetActive( true );
		}
		else
		{
			gmeTest_r.SetActive( false );
		}
		//
		// ---------------------------------------
		// 整圆时两端的边线与端面都不显示
		if( Mathf.Abs( (float)( labObj.dLeftDeg - labObj.dRightDeg ) ) >= 360f )
		{
			gmeEdgeStartXY_Front.SetActive( false );
			gmeEdgeStartXY_Back.SetActive( false );
			gmeEdgeStartZ_R.SetActive( false );
			gmeEdgeStartZ_r.SetActive( false );
			gmeEdgeEndXY_Front.SetActive( false );
			gmeEdgeEndXY_Back.SetActive( false );
			gmeEdgeEndZ_R.SetActive( false );
			gmeEdgeEndZ_r.SetActive( false );
			gmeTest_Start.SetActive( false );
			gmeTest_End.SetActive( false );
		}
		else
		{
			gmeEdgeStartXY_Front.SetActive( true );
			gmeEdgeStartXY_Back.SetActive( true );
			gmeEdgeStartZ_R.SetActive( true );
			gmeEdgeStartZ_r.SetActive( true );
			gmeEdgeEndXY_Front.SetActive( true );
			gmeEdgeEndXY_Back.SetActive( true );
			gmeEdgeEndZ_R.SetActive( true );
			gmeEdgeEndZ_r.SetActive( true );
			gmeTest_Start.SetActive( true );
			gmeTest_End.SetActive( true );
			//
			lineRenderEdgeStartXY_Front.SetPosition( 0, new Vector3( fStartR_x, fStartR_y,  fWidth / 2f ) );
			lineRenderEdgeStartXY_Front.SetPosition( 1, new Vector3( fStartr_x, fStartr_y,  fWidth / 2f ) );
			lineRenderEdgeStartXY_Back.SetPosition( 0, new Vector3( fStartR_x, fStartR_y, -fWidth / 2f ) );
			lineRenderEdgeStartXY_Back.SetPosition( 1, new Vector3( fStartr_x, fStartr_y, -fWidth / 2f ) );
			lineRenderEdgeStartZ_R.SetPosition( 0, new Vector3( fStartR_x, fStartR_y, -fWidth / 2f ) );
			lineRenderEdgeStartZ_R.SetPosition( 1, new Vector3( fStartR_x, fStartR_y,  fWidth / 2f ) );
			lineRenderEdgeStartZ_r.SetPosition( 0, new Vector3( fStartr_x, fStartr_y, -fWidth / 2f ) );
			lineRenderEdgeStartZ_r.SetPosition( 1, new Vector3( fStartr_x, fStartr_y,  fWidth / 2f ) );
			lineRenderEdgeEndXY_Front.SetPosition( 0, new Vector3( fEndR_x, fEndR_y,  fWidth / 2f ) );
			lineRenderEdgeEndXY_Front.SetPosition( 1, new Vector3( fEndr_x, fEndr_y,  fWidth / 2f ) );
			lineRenderEdgeEndXY_Back.SetPosition( 0, new Vector3( fEndR_x, fEndR_y, -fWidth / 2f ) );
			lineRenderEdgeEndXY_Back.SetPosition( 1, new Vector3( fEndr_x, fEndr_y, -fWidth / 2f ) );
			lineRenderEdgeEndZ_R.SetPosition( 0, new Vector3( fEndR_x, fEndR_y, -fWidth / 2f ) );
			lineRenderEdgeEndZ_R.SetPosition( 1, new Vector3( fEndR_x, fEndR_y,  fWidth / 2f ) );
			lineRenderEdgeEndZ_r.SetPosition( 0, new Vector3( fEndr_x, fEndr_y, -fWidth / 2f ) );
			lineRenderEdgeEndZ_r.SetPosition( 1, new Vector3( fEndr_x, fEndr_y,  fWidth / 2f ) );
		}
		//
		// ---------------------------------------
		// 包围盒
		float fMinX =  1e+09f;
		float fMaxX = -1e+09f;
		float fMinY =  1e+09f;
		float fMaxY = -1e+09f;
		//
		float h; // 较小的角度
		float i; // 较大的角度
		// h and i order the sweep from low to high, so every loop below can step upward by whole
		// degrees whichever direction labObj gives.
		if( fStartDeg <= fEndDeg )
		{
			h = fStartDeg;
			i = fEndDeg;
		}
		else
		{
			h = fEndDeg;
			i = fStartDeg;
		}
		//
		// 每一度一个点，再加上终点
		int m = (int)( i - h ) + 2;
		lineRenderEdgeArc_Front_R.SetVertexCount( m );
		lineRenderEdgeArc_Front_r.SetVertexCount( m );
		lineRenderEdgeArc_Back_R.SetVertexCount( m );
		lineRenderEdgeArc_Back_r.SetVertexCount( m );
		//
		int s = 0;
		float fOuterX, fInnerX, fOuterY, fInnerY;
		// The loop stops at m - 1 so the last slot, index s after the loop, is kept for the exact
		// end angle; s always equals t inside the loop.
		for( int t = 0 ; t < m - 1 ; t ++ )
		{
			float fDeg = h + t;
			fOuterX = fR * Mathf.Cos( fDeg * Mathf.Deg2Rad );
			fInnerX = fr * Mathf.Cos( fDeg * Mathf.Deg2Rad );
			fOuterY = fR * Mathf.Sin( fDeg * Mathf.Deg2Rad );
			fInnerY = fr * Mathf.Sin( fDeg * Mathf.Deg2Rad );
			//
			if( fOuterX < fMinX ) fMinX = fOuterX;
			else if( fOuterX > fMaxX ) fMaxX = fOuterX;
			if( fInnerX < fMinX ) fMinX = fInnerX;
			else if( fInnerX > fMaxX ) fMaxX = fInnerX;
			if( fOuterY < fMinY ) fMinY = fOuterY;
			else if( fOuterY > fMaxY ) fMaxY = fOuterY;
			if( fInnerY < fMinY ) fMinY = fInnerY;
			else if( fInnerY > fMaxY ) fMaxY = fInnerY;
			//
			lineRenderEdgeArc_Front_R.SetPosition( s, new Vector3( fOuterX, fOuterY,  fWidth / 2f ) );
			lineRenderEdgeArc_Front_r.SetPosition( s, new Vector3( fInnerX, fInnerY,  fWidth / 2f ) );
			lineRenderEdgeArc_Back_R.SetPosition( s, new Vector3( fOuterX, fOuterY, -fWidth / 2f ) );
			lineRenderEdgeArc_Back_r.SetPosition( s, new Vector3( fInnerX, fInnerY, -fWidth / 2f ) );
			s ++;
		}
		// 终点
		fOuterX = fR * Mathf.Cos( i * Mathf.Deg2Rad );
		fInnerX = fr * Mathf.Cos( i * Mathf.Deg2Rad );
		fOuterY = fR * Mathf.Sin( i * Mathf.Deg2Rad );
		fInnerY = fr * Mathf.Sin( i * Mathf.Deg2Rad );
		//
		if( fOuterX < fMinX ) fMinX = fOuterX;
		else if( fOuterX > fMaxX ) fMaxX = fOuterX;
		if( fInnerX < fMinX ) fMinX = fInnerX;
		else if( fInnerX > fMaxX ) fMaxX = fInnerX;
		if( fOuterY < fMinY ) fMinY = fOuterY;
		else if( fOuterY > fMaxY ) fMaxY = fOuterY;
		if( fInnerY < fMinY ) fMinY = fInnerY;
		else if( fInnerY > fMaxY ) fMaxY = fInnerY;
		//
		lineRenderEdgeArc_Front_R.SetPosition( s, new Vector3( fOuterX, fOuterY,  fWidth / 2f ) );
		lineRenderEdgeArc_Front_r.SetPosition( s, new Vector3( fInnerX, fInnerY,  fWidth / 2f ) );
		lineRenderEdgeArc_Back_R.SetPosition( s, new Vector3( fOuterX, fOuterY, -fWidth / 2f ) );
		lineRenderEdgeArc_Back_r.SetPosition( s, new Vector3( fInnerX, fInnerY, -fWidth / 2f ) );
		//
		// ---------------------------------------------
		// 起始端面
		Vector3[] x = meshFilterTest_Start.mesh.vertices;
		// The corners are assigned in mirrored order (slot k and slot 3 - k swap) depending on
		// sweep direction; equal angles take the else branch. For the same direction, the start
		// face and end face, and each face and its _HL_ twin, use opposite assignments.
		if( fEndDeg > fStartDeg )
		{
			x[3] = new Vector3( fStartR_x, fStartR_y, -fWidth / 2f );
			x[2] = new Vector3( fStartr_x, fStartr_y,  fWidth / 2f );
			x[1] = new Vector3( fStartr_x, fStartr_y, -fWidth / 2f );
			x[0] = new Vector3( fStartR_x, fStartR_y,  fWidth / 2f );
		}
		else
		{
			x[0] = new Vector3( fStartR_x, fStartR_y, -fWidth / 2f );
			x[1] = new Vector3( fStartr_x, fStartr_y,  fWidth / 2f );
			x[2] = new Vector3( fStartr_x, fStartr_y, -fWidth / 2f );
			x[3] = new Vector3( fStartR_x, fStartR_y,  fWidth / 2f );
		}
		meshFilterTest_Start.mesh.vertices = x;
		meshFilterTest_Start.mesh.RecalculateBounds();
		meshFilterTest_Start.mesh.RecalculateNormals();
		// The old collider is removed and a new one added so that it is built from the updated
		// vertices. DestroyImmediate removes it at once instead of at frame end, so two
		// MeshColliders never coexist.
		if( meshFilterTest_Start.GetComponent<MeshCollider>() != null )
		{
			Object.DestroyImmediate( meshFilterTest_Start.GetComponent<MeshCollider>() );
		}
		// convex is false so the collider follows the actual triangles rather than a convex hull.
		gmeTest_Start.AddComponent<MeshCollider>().convex = false;
		//
		x = meshFilter_HL_Test_Start.mesh.vertices;
		if( fEndDeg > fStartDeg )
		{
			x[0] = new Vector3( fStartR_x, fStartR_y, -fWidth / 2f );
			x[1] = new Vector3( fStartr_x, fStartr_y,  fWidth / 2f );
			x[2] = new Vector3( fStartr_x, fStartr_y, -fWidth / 2f );
			x[3] = new Vector3( fStartR_x, fStartR_y,  fWidth / 2f );
		}
		else
		{
			x[3] = new Vector3( fStartR_x, fStartR_y, -fWidth / 2f );
			x[2] = new Vector3( fStartr_x, fStartr_y,  fWidth / 2f );
			x[1] = new Vector3( fStartr_x, fStartr_y, -fWidth / 2f );
			x[0] = new Vector3( fStartR_x, fStartR_y,  fWidth / 2f );
		}
		meshFilter_HL_Test_Start.mesh.vertices = x;
		meshFilter_HL_Test_Start.mesh.RecalculateBounds();
		meshFilter_HL_Test_Start.mesh.RecalculateNormals();
		//
		// ---------------------------------------------
		// 结束端面
		x = meshFilterTest_End.mesh.vertices;
		if( fEndDeg > fStartDeg )
		{
			x[0] = new Vector3( fEndR_x, fEndR_y, -fWidth / 2f );
			x[1] = new Vector3( fEndr_x, fEndr_y,  fWidth / 2f );
			x[2] = new Vector3( fEndr_x, fEndr_y, -fWidth / 2f );
			x[3] = new Vector3( fEndR_x, fEndR_y,  fWidth / 2f );
		}
		else
		{
			x[3] = new Vector3( fEndR_x, fEndR_y, -fWidth / 2f );
			x[2] = new Vector3( fEndr_x, fEndr_y,  fWidth / 2f );
			x[1] = new Vector3( fEndr_x, fEndr_y, -fWidth / 2f );
			x[0] = new Vector3( fEndR_x, fEndR_y,  fWidth / 2f );
		}
		meshFilterTest_End.mesh.vertices = x;
		meshFilterTest_End.mesh.RecalculateBounds();
		meshFilterTest_End.mesh.RecalculateNormals();
		if( meshFilterTest_End.GetComponent<MeshCollider>() != null )
		{
			Object.DestroyImmediate( meshFilterTest_End.GetComponent<MeshCollider>() );
		}
		gmeTest_End.AddComponent<MeshCollider>().convex = false;
		//
		x = meshFilter_HL_Test_End.mesh.vertices;
		if( fEndDeg > fStartDeg )
		{
			x[3] = new Vector3( fEndR_x, fEndR_y, -fWidth / 2f );
			x[2] = new Vector3( fEndr_x, fEndr_y,  fWidth / 2f );
			x[1] = new Vector3( fEndr_x, fEndr_y, -fWidth / 2f );
			x[0] = new Vector3( fEndR_x, fEndR_y,  fWidth / 2f );
		}
		else
		{
			x[0] = new Vector3( fEndR_x, fEndR_y, -fWidth / 2f );
			x[1] = new Vector3( fEndr_x, fEndr_y,  fWidth / 2f );
			x[2] = new Vector3( fEndr_x, fEndr_y, -fWidth / 2f );
			x[3] = new Vector3( fEndR_x, fEndR_y,  fWidth / 2f );
		}
		meshFilter_HL_Test_End.mesh.vertices = x;
		meshFilter_HL_Test_End.mesh.RecalculateBounds();
		meshFilter_HL_Test_End.mesh.RecalculateNormals();
		//
		// ---------------------------------------------
		// 外圆柱面
		Vector3[] vOuter = new Vector3[ m * 2 ];
		int[] nOuterTris = new int[ ( m - 1 ) * 6 ];
		for( int k = 0 ; k < m - 1 ; k ++ )
		{
			float fDeg = h + k;
			vOuter[ k * 2 ]     = new Vector3( fR * Mathf.Cos( fDeg * Mathf.Deg2Rad ), fR * Mathf.Sin( fDeg * Mathf.Deg2Rad ),  fWidth / 2f );
			vOuter[ k * 2 + 1 ] = new Vector3( fR * Mathf.Cos( fDeg * Mathf.Deg2Rad ), fR * Mathf.Sin( fDeg * Mathf.Deg2Rad ), -fWidth / 2f );
		}
		vOuter[ ( m - 1 ) * 2 ]     = new Vector3( fR * Mathf.Cos( i * Mathf.Deg2Rad ), fR * Mathf.Sin( i * Mathf.Deg2Rad ),  fWidth / 2f );
		vOuter[ ( m - 1 ) * 2 + 1 ] = new Vector3( fR * Mathf.Cos( i * Mathf.Deg2Rad ), fR * Mathf.Sin( i * Mathf.Deg2Rad ), -fWidth / 2f );
		// Each quad between samples k and k + 1 is split into triangles (2k, 2k+2, 2k+1) and
		// (2k+1, 2k+2, 2k+3), which for k = 0 is 0,2,1 and 1,2,3. The inner wall and front face
		// list the same corners in reverse, so they face the opposite way to the outer wall and
		// back face.
		for( int k = 0 ; k < m - 1 ; k ++ )
		{
			nOuterTris[ k * 6 ]     = k * 2;
			nOuterTris[ k * 6 + 1 ] = k * 2 + 2;
			nOuterTris[ k * 6 + 2 ] = k * 2 + 1;
			nOuterTris[ k * 6 + 3 ] = k * 2 + 1;
			nOuterTris[ k * 6 + 4 ] = k * 2 + 2;
			nOuterTris[ k * 6 + 5 ] = k * 2 + 3;
		}
		// Clear comes first because the old triangles could index past a shorter new vertex array,
		// which Unity rejects when the vertices are assigned.
		meshFilterTest_R.mesh.Clear();
		meshFilterTest_R.mesh.vertices = vOuter;
		meshFilterTest_R.mesh.triangles = nOuterTris;
		meshFilterTest_R.mesh.RecalculateBounds();
		meshFilterTest_R.mesh.RecalculateNormals();
		if( gmeTest_R.GetComponent<MeshCollider>() != null )
		{
			Object.DestroyImmediate( gmeTest_R.GetComponent<MeshCollider>() );
		}
		gmeTest_R.AddComponent<MeshCollider>().convex = false;
		//
		meshFilter_HL_Test_R.mesh.Clear();
		meshFilter_HL_Test_R.mesh.vertices = vOuter;
		meshFilter_HL_Test_R.mesh.triangles = nOuterTris;
		meshFilter_HL_Test_R.mesh.RecalculateBounds();
		meshFilter_HL_Test_R.mesh.RecalculateNormals();
		//
		// ---------------------------------------------
		// 内圆柱面
		Vector3[] vInner = new Vector3[ m * 2 ];
		int[] nInnerTris = new int[ ( m - 1 ) * 6 ];
		for( int k = 0 ; k < m - 1 ; k ++ )
		{
			float fDeg = h + k;
			vInner[ k * 2 ]     = new Vector3( fr * Mathf.Cos( fDeg * Mathf.Deg2Rad ), fr * Mathf.Sin( fDeg * Mathf.Deg2Rad ),  fWidth / 2f );
			vInner[ k * 2 + 1 ] = new Vector3( fr * Mathf.Cos( fDeg * Mathf.Deg2Rad ), fr * Mathf.Sin( fDeg * Mathf.Deg2Rad ), -fWidth / 2f );
		}
		vInner[ ( m - 1 ) * 2 ]     = new Vector3( fr * Mathf.Cos( i * Mathf.Deg2Rad ), fr * Mathf.Sin( i * Mathf.Deg2Rad ),  fWidth / 2f );
		vInner[ ( m - 1 ) * 2 + 1 ] = new Vector3( fr * Mathf.Cos( i * Mathf.Deg2Rad ), fr * Mathf.Sin( i * Mathf.Deg2Rad ), -fWidth / 2f );
		for( int k = 0 ; k < m - 1 ; k ++ )
		{
			nInnerTris[ k * 6 ]     = k * 2 + 1;
			nInnerTris[ k * 6 + 1 ] = k * 2 + 2;
			nInnerTris[ k * 6 + 2 ] = k * 2;
			nInnerTris[ k * 6 + 3 ] = k * 2 + 3;
			nInnerTris[ k * 6 + 4 ] = k * 2 + 2;
			nInnerTris[ k * 6 + 5 ] = k * 2 + 1;
		}
		meshFilterTest_r.mesh.Clear();
		meshFilterTest_r.mesh.vertices = vInner;
		meshFilterTest_r.mesh.triangles = nInnerTris;
		meshFilterTest_r.mesh.RecalculateBounds();
		meshFilterTest_r.mesh.RecalculateNormals();
		if( gmeTest_r.GetComponent<MeshCollider>() != null )
		{
			Object.DestroyImmediate( gmeTest_r.GetComponent<MeshCollider>() );
		}
		gmeTest_r.AddComponent<MeshCollider>().convex = false;
		//
		meshFilter_HL_Test_r.mesh.Clear();
		meshFilter_HL_Test_r.mesh.vertices = vInner;
		meshFilter_HL_Test_r.mesh.triangles = nInnerTris;
		meshFilter_HL_Test_r.mesh.RecalculateBounds();
		meshFilter_HL_Test_r.mesh.RecalculateNormals();
		//
		// ---------------------------------------------
		// 前面的圆弧面
		Vector3[] vFront = new Vector3[ m * 2 ];
		int[] nFrontTris = new int[ ( m - 1 ) * 6 ];
		for( int k = 0 ; k < m - 1 ; k ++ )
		{
			float fDeg = h + k;
			vFront[ k * 2 ]     = new Vector3( fR * Mathf.Cos( fDeg * Mathf.Deg2Rad ), fR * Mathf.Sin( fDeg * Mathf.Deg2Rad ), fWidth / 2f );
			vFront[ k * 2 + 1 ] = new Vector3( fr * Mathf.Cos( fDeg * Mathf.Deg2Rad ), fr * Mathf.Sin( fDeg * Mathf.Deg2Rad ), fWidth / 2f );
		}
		vFront[ ( m - 1 ) * 2 ]     = new Vector3( fR * Mathf.Cos( i * Mathf.Deg2Rad ), fR * Mathf.Sin( i * Mathf.Deg2Rad ), fWidth / 2f );
		vFront[ ( m - 1 ) * 2 + 1 ] = new Vector3( fr * Mathf.Cos( i * Mathf.Deg2Rad ), fr * Mathf.Sin( i * Mathf.Deg2Rad ), fWidth / 2f );
		for( int k = 0 ; k < m - 1 ; k ++ )
		{
			nFrontTris[ k * 6 ]     = k * 2 + 1;
			nFrontTris[ k * 6 + 1 ] = k * 2 + 2;
			nFrontTris[ k * 6 + 2 ] = k * 2;
			nFrontTris[ k * 6 + 3 ] = k * 2 + 3;
			nFrontTris[ k * 6 + 4 ] = k * 2 + 2;
			nFrontTris[ k * 6 + 5 ] = k * 2 + 1;
		}
		meshFilterTest_Front.mesh.Clear();
		meshFilterTest_Front.mesh.vertices = vFront;
		meshFilterTest_Front.mesh.triangles = nFrontTris;
		meshFilterTest_Front.mesh.RecalculateBounds();
		meshFilterTest_Front.mesh.RecalculateNormals();
		if( gmeTest_Front.GetComponent<MeshCollider>() != null )
		{
			Object.DestroyImmediate( gmeTest_Front.GetComponent<MeshCollider>() );
		}
		gmeTest_Front.AddComponent<MeshCollider>().convex = false;
		//
		meshFilter_HL_Test_Front.mesh.Clear();
		meshFilter_HL_Test_Front.mesh.vertices = vFront;
		meshFilter_HL_Test_Front.mesh.triangles = nFrontTris;
		meshFilter_HL_Test_Front.mesh.RecalculateBounds();
		meshFilter_HL_Test_Front.mesh.RecalculateNormals();
		//
		// ---------------------------------------------
		// 后面的圆弧面
		Vector3[] vBack = new Vector3[ m * 2 ];
		int[] nBackTris = new int[ ( m - 1 ) * 6 ];
		for( int k = 0 ; k < m - 1 ; k ++ )
		{
			float fDeg = h + k;
			vBack[ k * 2 ]     = new Vector3( fR * Mathf.Cos( fDeg * Mathf.Deg2Rad ), fR * Mathf.Sin( fDeg * Mathf.Deg2Rad ), -fWidth / 2f );
			vBack[ k * 2 + 1 ] = new Vector3( fr * Mathf.Cos( fDeg * Mathf.Deg2Rad ), fr * Mathf.Sin( fDeg * Mathf.Deg2Rad ), -fWidth / 2f );
		}
		vBack[ ( m - 1 ) * 2 ]     = new Vector3( fR * Mathf.Cos( i * Mathf.Deg2Rad ), fR * Mathf.Sin( i * Mathf.Deg2Rad ), -fWidth / 2f );
		vBack[ ( m - 1 ) * 2 + 1 ] = new Vector3( fr * Mathf.Cos( i * Mathf.Deg2Rad ), fr * Mathf.Sin( i * Mathf.Deg2Rad ), -fWidth / 2f );
		for( int k = 0 ; k < m - 1 ; k ++ )
		{
			nBackTris[ k * 6 ]     = k * 2;
			nBackTris[ k * 6 + 1 ] = k * 2 + 2;
			nBackTris[ k * 6 + 2 ] = k * 2 + 1;
			nBackTris[ k * 6 + 3 ] = k * 2 + 1;
			nBackTris[ k * 6 + 4 ] = k * 2 + 2;
			nBackTris[ k * 6 + 5 ] = k * 2 + 3;
		}
		meshFilterTest_Back.mesh.Clear();
		meshFilterTest_Back.mesh.vertices = vBack;
		meshFilterTest_Back.mesh.triangles = nBackTris;
		meshFilterTest_Back.mesh.RecalculateBounds();
		meshFilterTest_Back.mesh.RecalculateNormals();
		if( gmeTest_Back.GetComponent<MeshCollider>() != null )
		{
			Object.DestroyImmediate( gmeTest_Back.GetComponent<MeshCollider>() );
		}
		gmeTest_Back.AddComponent<MeshCollider>().convex = false;
		//
		meshFilter_HL_Test_Back.mesh.Clear();
		meshFilter_HL_Test_Back.mesh.vertices = vBack;
		meshFilter_HL_Test_Back.mesh.triangles = nBackTris;
		meshFilter_HL_Test_Back.mesh.RecalculateBounds();
		meshFilter_HL_Test_Back.mesh.RecalculateNormals();
		//
		// ---------------------------------------------
		// 包围盒立方体
		gmeCube.transform.localPosition = new Vector3( ( fMinX + fMaxX ) * 0.5f, ( fMinY + fMaxY ) * 0.5f, 0f );
		// The extra 0.001 on each axis keeps the scale above zero when an extent is flat, such as
		// zero width or equal angles; the example above gives about (2.001, 2.001, fWidth +
		// 0.001).
		gmeCube.transform.localScale = new Vector3( fMaxX - fMinX + 0.001f, fMaxY - fMinY + 0.001f, fWidth + 0.001f );
	}
}
