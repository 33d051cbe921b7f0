/*
 * Per-frame camera and Transform motion helpers: each call advances one frame and must be repeated
 * from Update until the callback fires. The camera overloads move Camera.main and
 * Lab3D.labScene.lookAtPositionNow1 together and clear Lab3D.isMouseCtrlButton once settled.
 * Bezier movement keeps its progress in the static t, so two such motions running at once would
 * share one value.
 */
using UnityEngine;

public class JD_Tools
{
	public static void CameraMove(Vector3 endPos, Vector3 lookAtEndPos, JD_Tools.MoveEnd endFun = null, float posSpeed = 5f, float rotSpeed = 5f)
	{
		// Easing continues while either the camera or the look-at point is at least 0.001 units
		// off. Each Lerp by rate*deltaTime closes a fixed fraction per frame, e.g. 5*0.02 = 10%.
		if ((UnityEngine.Camera.main.transform.position - endPos).magnitude >= 0.001f || (Lab3D.labScene.lookAtPositionNow1 - lookAtEndPos).magnitude >= 0.001f)
		{
			UnityEngine.Camera.main.transform.position = Vector3.Lerp(UnityEngine.Camera.main.transform.position, endPos, posSpeed * Time.deltaTime);
			Lab3D.labScene.lookAtPositionNow1 = Vector3.Lerp(Lab3D.labScene.lookAtPositionNow1, lookAtEndPos, rotSpeed * Time.deltaTime);
			Lab3D.isMouseCtrlButton = true;
			return;
		}
		// Snaps exactly to the targets so the last tiny gap does not linger.
		UnityEngine.Camera.main.transform.position = endPos;
		Lab3D.labScene.lookAtPositionNow1 = lookAtEndPos;
		Lab3D.isMouseCtrlButton = false;
		if (endFun != null)
		{
			endFun();
		}
	}

	public static void CameraMove(Vector3 startPos, Vector3 endPos, Vector3 lookAtStartPos, Vector3 lookAtEndPos, ref float time, float endTime, JD_Tools.MoveEnd endFun = null)
	{
		// The caller owns time, which starts at zero and is advanced here, so progress is
		// time/endTime; 0.5s of 2s places the camera a quarter of the way.
		time += Time.deltaTime;
		if (time < endTime)
		{
			UnityEngine.Camera.main.transform.position = Vector3.Lerp(startPos, endPos, time / endTime);
			Lab3D.labScene.lookAtPositionNow1 = Vector3.Lerp(lookAtStartPos, lookAtEndPos, time / endTime);
			return;
		}
		UnityEngine.Camera.main.transform.position = endPos;
		Lab3D.labScene.lookAtPositionNow1 = lookAtEndPos;
		Lab3D.isMouseCtrlButton = false;
		if (endFun != null)
		{
			endFun();
		}
	}

	public static void GoMove(Transform tra, Vector3 endPos, JD_Tools.MoveEnd endFun = null, float moveSpeed = 5f)
	{
		if ((tra.position - endPos).magnitude > 0.005f)
		{
			tra.position = Vector3.Lerp(tra.position, endPos, moveSpeed * Time.deltaTime);
			return;
		}
		tra.position = endPos;
		if (endFun != null)
		{
			endFun();
		}
	}

	public static void GoMove(Transform tra, Vector3 startPos, Vector3 endPos, float time, JD_Tools.MoveEnd endFun = null)
	{
		tra.position = Vector3.MoveTowards(tra.position, endPos, Time.deltaTime * (startPos - endPos).magnitude / time);
		if (tra.position == endPos)
		{
			if (endFun != null)
			{
				endFun();
			}
		}
	}

	public static void GoMove(Transform tra, Vector3 startPos, Vector3[] endPos, float[] time, ref int stepNum, JD_Tools.MoveEnd endFun = null)
	{
		if (stepNum < endPos.Length)
		{
			if (stepNum == 0)
			{
				// stepNum is the caller's index of the current leg. Leg 0 runs from startPos and
				// later legs run from the previous waypoint, each taking time[stepNum] seconds at
				// constant speed.
				tra.position = Vector3.MoveTowards(tra.position, endPos[stepNum], Time.deltaTime * (startPos - endPos[stepNum]).magnitude / time[stepNum]);
				if (tra.position == endPos[stepNum])
				{
					stepNum++;
				}
			}
			else
			{
				tra.position = Vector3.MoveTowards(tra.position, endPos[stepNum], Time.deltaTime * (endPos[stepNum - 1] - endPos[stepNum]).magnitude / time[stepNum]);
				if (tra.position == endPos[stepNum])
				{
					stepNum++;
				}
			}
		}
		// Checked on every call, so once the last waypoint is reached endFun runs each frame.
		if (tra.position == endPos[endPos.Length - 1])
		{
			if (endFun != null)
			{
				endFun();
			}
		}
	}

	public static void GoMove(Transform tra, Vector3 startPos, Vector3 midPos, Vector3 endPos, JD_Tools.MoveEnd endFun = null, float moveSpeed = 1f)
	{
		// Being exactly at startPos restarts the progress t.
		if (tra.position == startPos)
		{
			JD_Tools.t = 0f;
		}
		if (JD_Tools.t < 0f)
		{
			JD_Tools.t = 0f;
		}
		else if (JD_Tools.t >= 1f)
		{
			JD_Tools.t = 1f;
		}
		else
		{
			JD_Tools.t += Time.deltaTime * moveSpeed;
		}
		if (tra.position != endPos)
		{
			tra.position = JD_Tools.CalculateQuadraticBezierPoint(JD_Tools.t, startPos, midPos, endPos);
			return;
		}
		if (endFun != null)
		{
			endFun();
		}
	}

	private static Vector3 CalculateQuadraticBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
	{
		// Computes (1-t)^2*p0 + 2(1-t)t*p1 + t^2*p2, so t=0.5 gives 0.25*p0 + 0.5*p1 + 0.25*p2.
		float u = 1f - t;
		float tt = t * t;
		float uu = u * u;
		Vector3 point = uu * p0;
		point += 2f * u * t * p1;
		point += tt * p2;
		return point;
	}

	public static void ChildLocalRotate(Transform tra, Vector3 startlocalEuler, Vector3 targetlocalEuler, float targetTime, JD_Tools.MoveEnd endFun = null)
	{
		// The rate is the full start-to-target angle divided by targetTime, which gives a constant
		// angular speed.
		tra.localRotation = Quaternion.RotateTowards(tra.localRotation, Quaternion.Euler(targetlocalEuler), Time.deltaTime * Quaternion.Angle(Quaternion.Euler(startlocalEuler), Quaternion.Euler(targetlocalEuler)) / targetTime);
		if ((targetlocalEuler - tra.localEulerAngles).magnitude < 0.1f)
		{
			tra.localEulerAngles = targetlocalEuler;
			if (endFun != null)
			{
				endFun();
			}
		}
	}

	public static float t;

	public static float[] speed = new float[100];

	public delegate void MoveEnd();
}
