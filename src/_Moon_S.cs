/*
 * Spins RoutZero about its local Y axis ever faster, and survives scene loads once enough areas
 * are complete.
 */
using UnityEngine;

public class _Moon_S : MonoBehaviour
{
	public GameObject RoutZero;
	private float RotSpeed;


	void Awake()
	{
		if (_Moon_S.AlwaysFalse())
		{
			Object.DontDestroyOnLoad(base.gameObject);
		}
		else if (_SpawnController.GetCompletedAreaCount() >= base.GetComponent<DestroyConditional>().ComAreaReq)
		{
			// Kept only when the completed-area count reaches this object's DestroyConditional
			// ComAreaReq.
			Object.DontDestroyOnLoad(base.gameObject);
		}
	}

	private void Start()
	{
		if (!Application.isEditor)
		{
			RoutZero.AddComponent<Rigidbody>().isKinematic = true;
			RoutZero.isStatic = true;
		}
	}

	private void Update()
	{
		this.RotSpeed += 3.33333325E-06f;
		// The per-frame angle grows with the frame count, not with time: after 1000 frames
		// RotSpeed is about 0.00333, giving about 0.167 degrees per frame.
		float turnDegrees = this.RotSpeed * 50f;
		RoutZero.transform.Rotate(0f, turnDegrees, 0f, Space.Self);
	}

	internal static bool AlwaysTrue()
	{
		return true;
	}

	internal static bool AlwaysFalse()
	{
		return false;
	}
}
