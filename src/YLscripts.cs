/*
 * Traces a beam from lineperfab's position along -jgb.forward, bouncing it off colliders named "SS
 * Walls" and drawing it as stretched copies of lineperfab parented to jgb. JgbCtrl toggles the
 * beam. Switching on builds the first segments through the recursive drawreflectline/isneedreflect
 * pair, which uses vecA, vecB, hit and ray, and records hit points through the
 * LineReflect/AddHitPoint pair, which uses vecM, vecN, hitNew and rayNew. While the beam is on,
 * Update calls JgbDaKai to retrace hitpointlist every frame, then moves, creates or destroys
 * segments in linelist to match it.
 */
using System;using System.Collections;using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class YLscripts : MonoBehaviour
{
	// Declarations the script uses and no file held: the beam's hit points and its two rays.
	private List<Vector3> hitpointlist = new List<Vector3>();

	private Vector3 vecA, vecB, indirection;

	private Vector3 vecM, vecN, indirectionNew;

	public Transform jgb;

	public GameObject lineperfab;

	public GameObject ShuiZhu;

	private RaycastHit hit;

	private RaycastHit hitNew;

	private Ray ray;

	private Ray rayNew;

	/// <summary>
	/// True while the beam is on. Update returns at once when it is false, and LineReflect raises
	/// hitcountrecord only while it is false.
	/// </summary>
	private bool isdakai;

	private float lineangle;

	private float linescale;

	private List<GameObject> linelist;

	/// <summary>
	/// The hit count that linelist was last matched to; Update compares it with hitpointlist.Count
	/// to decide whether to refit, grow or shrink.
	/// </summary>
	private int hitcountrecord;

	private const int maxreflectcount = 50;

	/// <summary>
	/// Recursion depth of drawreflectline, reset only in JgbCtrl.
	/// </summary>
	private int reflectcount;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		isdakai = false;
		vecN = Vector3.zero;
		indirectionNew = -jgb.forward;
		linescale = 0.05f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		if (!isdakai)
		{
			return;
		}
		// Retracing first makes the segments below follow this frame's pose of jgb.
		JgbDaKai();
		if (hitpointlist.Count == 0)
		{
			// With no wall ahead, the main beam gets a fixed z scale of -20. Otherwise it gets 2.5
			// z-scale units per world unit to the first hit, negated the same way.
			lineperfab.transform.localScale = new Vector3(linescale, linescale, -20f);
		}
		else
		{
			lineperfab.transform.localScale = new Vector3(linescale, linescale, 0f - Vector3.Distance(lineperfab.transform.position, hitpointlist[0]) * 2.5f);
		}
		// Segment i spans hit i to hit i+1. The last segment points along rayNew, which after the
		// trace is the outgoing reflected ray from the final hit, and it gets a fixed length of
		// 20.
		if (hitcountrecord == hitpointlist.Count)
		{
			for (int i = 0; i < hitcountrecord; i++)
			{
				linelist[i].transform.position = hitpointlist[i];
				if (i < hitcountrecord - 1)
				{
					linelist[i].transform.forward = hitpointlist[i + 1] - hitpointlist[i];
					// Example: hits 4 units apart give a z scale of 4 × 2.5 = 10.
					linelist[i].transform.localScale = new Vector3(linescale, linescale, Vector3.Distance(hitpointlist[i + 1], hitpointlist[i]) * 2.5f);
				}
				else
				{
					linelist[i].transform.LookAt(rayNew.GetPoint(1f));
					linelist[i].transform.localScale = new Vector3(linescale, linescale, 20f);
				}
			}
		}
		else if (hitcountrecord < hitpointlist.Count)
		{
			// The count grew, so existing segments are refit first, then a new segment is
			// instantiated for each index from hitcountrecord upward.
			for (int j = 0; j < hitcountrecord - 1; j++)
			{
				linelist[j].transform.position = hitpointlist[j];
				linelist[j].transform.forward = hitpointlist[j + 1] - hitpointlist[j];
				linelist[j].transform.localScale = new Vector3(linescale, linescale, Vector3.Distance(hitpointlist[j + 1], hitpointlist[j]) * 2.5f);
			}
			for (int k = 0; k < hitpointlist.Count - hitcountrecord; k++)
			{
				GameObject segment = UnityEngine.Object.Instantiate(lineperfab);
				int index = hitcountrecord + k;
				segment.transform.position = hitpointlist[index];
				// This test is true only for the final k, the segment that starts at the last hit.
				if (k >= hitpointlist.Count - hitcountrecord - 1)
				{
					segment.transform.forward = rayNew.GetPoint(1f);
					segment.transform.localScale = new Vector3(linescale, linescale, -20f);
				}
				else if (hitcountrecord <= 0)
				{
					segment.transform.forward = hitpointlist[1] - hitpointlist[0];
					segment.transform.localScale = new Vector3(linescale, linescale, Vector3.Distance(hitpointlist[1], hitpointlist[0]) * 2.5f);
				}
				else
				{
					segment.transform.forward = hitpointlist[index] - hitpointlist[index - 1];
					segment.transform.localScale = new Vector3(linescale, linescale, Vector3.Distance(hitpointlist[index], hitpointlist[index - 1]) * 2.5f);
				}
				segment.transform.SetParent(jgb);
				linelist.Add(segment);
			}
			hitcountrecord = hitpointlist.Count;
		}
		else if (hitcountrecord != 0)
		{
			// The count shrank, so surplus segments past hitpointlist.Count are destroyed and
			// removed before the remaining ones are refit.
			for (int e = 0; e < hitcountrecord - hitpointlist.Count; e++)
			{
				Destroy(linelist[hitpointlist.Count + e]);
			}
			linelist.RemoveRange(hitpointlist.Count, hitcountrecord - hitpointlist.Count);
			for (int f = 0; f < hitpointlist.Count; f++)
			{
				linelist[f].transform.position = hitpointlist[f];
				if (f < hitpointlist.Count - 1)
				{
					linelist[f].transform.forward = hitpointlist[f + 1] - hitpointlist[f];
					linelist[f].transform.localScale = new Vector3(linescale, linescale, Vector3.Distance(hitpointlist[f + 1], hitpointlist[f]) * 2.5f);
				}
				else
				{
					linelist[f].transform.forward = rayNew.GetPoint(0f);
					linelist[f].transform.localScale = new Vector3(linescale, linescale, -20f);
				}
			}
			hitcountrecord = hitpointlist.Count;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void JgbCtrl()
	{
		if (isdakai)
		{
			// Resetting hitcountrecord to 0 lets the next switch-on count its hits from zero.
			isdakai = false;
			for (int i = 0; i < linelist.Count; i++)
			{
				Destroy(linelist[i]);
			}
			linelist.Clear();
			hitcountrecord = 0;
			lineperfab.SetActive(value: false);
			return;
		}
		// Both traces restart at the beam's origin. A zero vecB or vecN means no hit is stored
		// yet.
		hitpointlist.Clear();
		vecA = lineperfab.transform.position;
		vecB = Vector3.zero;
		indirection = -jgb.forward;
		vecM = lineperfab.transform.position;
		vecN = Vector3.zero;
		indirectionNew = -jgb.forward;
		reflectcount = 0;
		if (isneedreflect())
		{
			float distance = Vector3.Distance(vecA, vecB);
			lineperfab.transform.localScale = new Vector3(linescale, linescale, 0f - distance * 2.5f);
			drawreflectline();
		}
		else
		{
			lineperfab.transform.localScale = new Vector3(linescale, linescale, -20f);
		}
		lineperfab.SetActive(value: true);
		// This runs while isdakai is still false, so hitcountrecord ends equal to the number of
		// hits found here.
		if (LineReflect())
		{
			AddHitPoint();
		}
		isdakai = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void JgbDaKai()
	{
		// Repeats JgbCtrl's state reset without touching reflectcount or linelist, so only
		// hitpointlist is rebuilt.
		hitpointlist.Clear();
		vecA = lineperfab.transform.position;
		vecB = Vector3.zero;
		indirection = -jgb.forward;
		vecM = lineperfab.transform.position;
		vecN = Vector3.zero;
		indirectionNew = -jgb.forward;
		if (LineReflect())
		{
			AddHitPoint();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void drawreflectline()
	{
		// The angle between incoming and the normal exceeds 90 degrees on a front-face hit.
		// Rotating toward the normal by twice the excess mirrors the ray: at 135 degrees,
		// turnAngle is 45 and the rotation is 90, leaving the ray 45 degrees from the normal on
		// the other side.
		Vector3 incoming = vecB - vecA;
		float turnAngle = Vector3.Angle(incoming, hit.normal) - 90f;
		// Each call makes one segment, starting at the current hit vecB.
		GameObject segment = UnityEngine.Object.Instantiate(lineperfab);
		segment.transform.SetParent(jgb);
		segment.transform.position = vecB;
		segment.SetActive(value: true);
		indirection = Vector3.RotateTowards(incoming, hit.normal, turnAngle * 2f * Mathf.Deg2Rad, 0f);
		ray = new Ray(hit.point, indirection);
		segment.transform.LookAt(ray.GetPoint(1f));
		// On another hit, isneedreflect moves vecA to this hit and vecB to the next one, so the
		// segment spans the gap between them. A segment is added only after its recursion returns,
		// so linelist receives the deepest segment first.
		if (++reflectcount < maxreflectcount && isneedreflect())
		{
			float distance = Vector3.Distance(vecA, vecB);
			segment.transform.localScale = new Vector3(linescale, linescale, distance * 2.5f);
			segment.transform.LookAt(ray.GetPoint(1f));
			drawreflectline();
		}
		else
		{
			segment.transform.localScale = new Vector3(linescale, linescale, 20f);
		}
		linelist.Add(segment);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool isneedreflect()
	{
		// Once a hit is stored, the next cast starts from it.
		if (vecB != Vector3.zero)
		{
			vecA = vecB;
		}
		ray = new Ray(vecA, indirection);
		// A hit counts only within 100 units on layer mask 16 and on a GameObject named "SS
		// Walls". Any other result ends the chain without changing vecB.
		if (!Physics.Raycast(ray.origin, ray.direction, out hit, 100f, 16))
		{
			return false;
		}
		if (hit.collider.gameObject.name != "SS Walls")
		{
			return false;
		}
		vecB = hit.point;
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool LineReflect()
	{
		if (vecN != Vector3.zero)
		{
			vecM = vecN;
		}
		rayNew = new Ray(vecM, indirectionNew);
		if (!Physics.Raycast(rayNew.origin, rayNew.direction, out hitNew, 100f, 16))
		{
			return false;
		}
		if (hitNew.collider.gameObject.name != "SS Walls")
		{
			return false;
		}
		// True only during JgbCtrl's first trace.
		if (!isdakai)
		{
			hitcountrecord++;
		}
		hitpointlist.Add(hitNew.point);
		vecN = hitNew.point;
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddHitPoint()
	{
		// This uses the same mirroring as drawreflectline, applied to hitNew; the zero magnitude
		// delta keeps the length of incoming.
		Vector3 incoming = vecN - vecM;
		float turnAngle = Vector3.Angle(incoming, hitNew.normal) - 90f;
		indirectionNew = Vector3.RotateTowards(incoming, hitNew.normal, turnAngle * 2f * Mathf.Deg2Rad, 0f);
		rayNew = new Ray(hitNew.point, indirectionNew);
		// The recursion runs until a raycast misses or hits something other than "SS Walls". Two
		// walls facing each other squarely keep returning hits, so the hit count is capped at maxreflectcount.
		if (hitpointlist.Count < maxreflectcount && LineReflect())
		{
			AddHitPoint();
		}
	}
}
