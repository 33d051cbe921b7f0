/*
 * Draws a flat trail behind a followed object. StartRecording resets the point list; then Update
 * pins the object's position to height y, moves the child marker there, and every time_Record
 * seconds appends a point and redraws. Init must run first, since it fetches the LineRenderer and
 * marker and parks the line at hidePos; StopRecording and Restart return it there.
 */
using UnityEngine;

public partial class phy_zenvano_063_LineRenderer : MonoBehaviour {
	// Declarations the scripts use and no file held.
	Vector3[] hidePos;
	Vector3 pos;
	System.Collections.Generic.List<Vector3> positions = new System.Collections.Generic.List<Vector3>();

	public GameObject go_Following;
	private Color color;

	public static float time_Record = 5f;	// 设置记录时间
	private float curTime = 0;
	public bool isRecording = false;

	public float y;   // 固定的Y坐标

	private Transform circle;
	private LineRenderer lr;
	
	// Use this for initialization
	public void Init (Color color) {
		//Init GameObject
		lr = GetComponent<LineRenderer>();
		circle = transform.GetChild(0);

		this.color = color;
		lr.SetColors(color, color);
		transform.GetChild(0).GetComponent<SpriteRenderer>().color = color;

		lr.SetVertexCount(hidePos.Length);
		lr.SetPositions(hidePos);

		curTime = 0;
		isRecording = false;
	}

	// Update is called once per frame
	void Update () {
		if(isRecording) {
			// update pos
			pos = go_Following.transform.position;
			pos.y = y;
			// update circle
			circle.position = pos;
			// update lr
			curTime += Time.deltaTime;
			// Points are sampled, not per frame: with time_Record 5, the first visible segment
			// appears 5 s after StartRecording, when the list reaches two points.
			if(curTime >= time_Record) {
				curTime = 0;
				positions.Add(pos);
				DrawLine();
			}
		}
	}

	// start recording
	public void StartRecording(GameObject go) {
		go_Following = go;
		pos = go_Following.transform.position;
		pos.y = y;
		positions.Clear();
		positions.Add(pos);
		curTime = 0;
		isRecording = true;
	}

	// stop recording
	public void StopRecording() {
		if(isRecording) {
			isRecording = false;
			curTime = 0;
			go_Following = null;
			positions.Clear();
			lr.SetVertexCount(hidePos.Length);
			lr.SetPositions(hidePos);
			// Reads hidePos[0], so hidePos must hold at least one point.
			circle.position = hidePos[0];
		}
	}

	// 重新开始记录
	public void Restart() {
		if(isRecording) {
			positions.Clear();
			lr.SetVertexCount(hidePos.Length);
			lr.SetPositions(hidePos);
			// Seeds the new trail with the position from the latest Update, so the next sample
			// already forms a segment.
			positions.Add(pos);
		}
	}

	// 添加坐标
	private void AddPos() {
		if(go_Following != null) {
			positions.Add(pos);
			DrawLine();
		}
		else {
			return;
		}
	}

	// Draw Line
	private void DrawLine() {
		if(positions.Count > 1) {
			var arr = positions.ToArray();
			lr.SetVertexCount(arr.Length);
			lr.SetPositions(arr);
		}
	}
}
