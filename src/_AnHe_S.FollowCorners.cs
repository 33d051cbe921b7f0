public partial class _AnHe_S : UnityEngine.MonoBehaviour
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void CubFollow()
	{
		// The name of obj picks which of the eight CubLine transforms is the source. Each branch
		// below compares it with this GameObject's name joined to a suffix from AiVF0Wc6T. If no
		// branch matches, nothing moves.
		string name = obj.name;
		string baseName = base.gameObject.name;
		// The cubs form four pairs that share local x and y: 0/1, 2/3, 4/5 and 6/7. Cubs 0-3 also
		// share x, 4-7 share x, 0/1 and 6/7 share y, and 2/3 and 4/5 share y. Each branch restores
		// these ties from the source cub.
		UnityEngine.Transform cub0 = this.CubLine_0.transform;
		UnityEngine.Transform cub1 = this.CubLine_1.transform;
		UnityEngine.Transform cub2 = this.CubLine_2.transform;
		UnityEngine.Transform cub3 = this.CubLine_3.transform;
		UnityEngine.Transform cub4 = this.CubLine_4.transform;
		UnityEngine.Transform cub5 = this.CubLine_5.transform;
		UnityEngine.Transform cub6 = this.CubLine_6.transform;
		UnityEngine.Transform cub7 = this.CubLine_7.transform;

		// With cub0 as the source, cub1 copies both its x and y, cubs 2 and 3 take its x, and cubs
		// 6 and 7 take its y. For example, cub0 at (1, 4) sets cub1 to (1, 4), cub2 to (1, cub2.y)
		// and cub6 to (cub6.x, 4).
		if (name == baseName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17724))
		{
			this.SetLocalXY(cub1, cub0.localPosition.x, cub0.localPosition.y);
			this.SetLocalXY(cub2, cub0.localPosition.x, cub2.localPosition.y);
			this.SetLocalXY(cub3, cub0.localPosition.x, cub3.localPosition.y);
			this.SetLocalXY(cub6, cub6.localPosition.x, cub0.localPosition.y);
			this.SetLocalXY(cub7, cub7.localPosition.x, cub0.localPosition.y);
			// Only lines on the two edges meeting at cub0 are refitted: the cub0-cub6 edge and the
			// cub0-cub2 edge.
			this.FollowTopAndLift();
		}
		else if (name == baseName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17746))
		{
			this.SetLocalXY(cub0, cub1.localPosition.x, cub1.localPosition.y);
			this.SetLocalXY(cub2, cub1.localPosition.x, cub2.localPosition.y);
			this.SetLocalXY(cub3, cub1.localPosition.x, cub3.localPosition.y);
			this.SetLocalXY(cub6, cub6.localPosition.x, cub1.localPosition.y);
			this.SetLocalXY(cub7, cub7.localPosition.x, cub1.localPosition.y);
			this.FollowTopAndLift();
		}
		else if (name == baseName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17768))
		{
			// With cub2 as the source, cub0 and cub1 take its x but keep their y, cub4 and cub5
			// take its y, and cub3 copies both.
			this.SetLocalXY(cub0, cub2.localPosition.x, cub0.localPosition.y);
			this.SetLocalXY(cub1, cub2.localPosition.x, cub1.localPosition.y);
			this.SetLocalXY(cub3, cub2.localPosition.x, cub2.localPosition.y);
			this.SetLocalXY(cub4, cub4.localPosition.x, cub2.localPosition.y);
			this.SetLocalXY(cub5, cub5.localPosition.x, cub2.localPosition.y);
			// The lines on the cub2-cub4 edge take their depth from the cub2/cub3 pair here, while
			// FollowDownAndRight takes it from cub4/cub5 for the same lines.
			this.FollowDownAndLift(cub2, cub3);
		}
		else if (name == baseName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17790))
		{
			this.SetLocalXY(cub0, cub3.localPosition.x, cub0.localPosition.y);
			this.SetLocalXY(cub1, cub3.localPosition.x, cub1.localPosition.y);
			this.SetLocalXY(cub2, cub3.localPosition.x, cub3.localPosition.y);
			this.SetLocalXY(cub4, cub4.localPosition.x, cub3.localPosition.y);
			this.SetLocalXY(cub5, cub5.localPosition.x, cub3.localPosition.y);
			this.FollowDownAndLift(cub2, cub3);
		}
		else if (name == baseName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17812))
		{
			// With cub4 as the source, cubs 2 and 3 take its y, cubs 6 and 7 take its x, and cub5
			// copies both.
			this.SetLocalXY(cub2, cub2.localPosition.x, cub4.localPosition.y);
			this.SetLocalXY(cub3, cub3.localPosition.x, cub4.localPosition.y);
			this.SetLocalXY(cub5, cub4.localPosition.x, cub4.localPosition.y);
			this.SetLocalXY(cub6, cub4.localPosition.x, cub6.localPosition.y);
			this.SetLocalXY(cub7, cub4.localPosition.x, cub7.localPosition.y);
			this.FollowDownAndRight();
		}
		else if (name == baseName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17834))
		{
			this.SetLocalXY(cub2, cub2.localPosition.x, cub5.localPosition.y);
			this.SetLocalXY(cub3, cub3.localPosition.x, cub5.localPosition.y);
			this.SetLocalXY(cub4, cub5.localPosition.x, cub5.localPosition.y);
			this.SetLocalXY(cub6, cub5.localPosition.x, cub6.localPosition.y);
			this.SetLocalXY(cub7, cub5.localPosition.x, cub7.localPosition.y);
			this.FollowDownAndRight();
		}
		else if (name == baseName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17856))
		{
			// With cub6 as the source, cubs 0 and 1 take its y, cubs 4 and 5 take its x, and cub7
			// copies both.
			this.SetLocalXY(cub0, cub0.localPosition.x, cub6.localPosition.y);
			this.SetLocalXY(cub1, cub1.localPosition.x, cub6.localPosition.y);
			this.SetLocalXY(cub4, cub6.localPosition.x, cub4.localPosition.y);
			this.SetLocalXY(cub5, cub6.localPosition.x, cub5.localPosition.y);
			this.SetLocalXY(cub7, cub6.localPosition.x, cub6.localPosition.y);
			this.FollowTopAndRight();
		}
		else if (name == baseName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17878))
		{
			this.SetLocalXY(cub0, cub0.localPosition.x, cub7.localPosition.y);
			this.SetLocalXY(cub1, cub1.localPosition.x, cub7.localPosition.y);
			this.SetLocalXY(cub4, cub7.localPosition.x, cub4.localPosition.y);
			this.SetLocalXY(cub5, cub7.localPosition.x, cub5.localPosition.y);
			this.SetLocalXY(cub6, cub7.localPosition.x, cub7.localPosition.y);
			this.FollowTopAndRight();
		}
	}

	/// <summary>
	/// Only local x and y are written, and the existing local z is kept, so each cub of a pair
	/// stays at its own depth.
	/// </summary>
	private void SetLocalXY(UnityEngine.Transform target, float x, float y)
	{
		// Transform.localPosition returns a Vector3 value, so the whole vector must be assigned
		// back for the change to apply.
		target.localPosition = new UnityEngine.Vector3(x, y, target.localPosition.z);
	}

	/// <summary>
	/// Only the first Top_R, Lift_R, Top_C and Lift_C slots of each array are visited, and null
	/// slots are skipped. These counts are separate fields from the array lengths.
	/// </summary>
	private void FollowTopAndLift()
	{
		for (int i = 0; i < this.Top_R; i++)
		{
			if (this.TopLine_R[i] != null)
			{
				this.FollowTop(this.TopLine_R[i].transform);
			}
		}
		for (int i = 0; i < this.Lift_R; i++)
		{
			if (this.LiftLine_R[i] != null)
			{
				this.FollowLift(this.LiftLine_R[i].transform);
			}
		}
		for (int i = 0; i < this.Top_C; i++)
		{
			if (this.TopLine_C[i] != null)
			{
				this.FollowTop(this.TopLine_C[i].transform);
			}
		}
		for (int i = 0; i < this.Lift_C; i++)
		{
			if (this.LiftLine_C[i] != null)
			{
				this.FollowLift(this.LiftLine_C[i].transform);
			}
		}
	}

	/// <summary>
	/// depthFront and depthBack only feed the z of the Down lines. The R lines pass keepEndHeight
	/// false and the C lines pass true.
	/// </summary>
	private void FollowDownAndLift(UnityEngine.Transform depthFront, UnityEngine.Transform depthBack)
	{
		for (int i = 0; i < this.Down_R; i++)
		{
			if (this.DownLine_R[i] != null)
			{
				this.FollowDown(this.DownLine_R[i].transform, depthFront, depthBack, false);
			}
		}
		for (int i = 0; i < this.Lift_R; i++)
		{
			if (this.LiftLine_R[i] != null)
			{
				this.FollowLift(this.LiftLine_R[i].transform);
			}
		}
		for (int i = 0; i < this.Down_C; i++)
		{
			if (this.DownLine_C[i] != null)
			{
				this.FollowDown(this.DownLine_C[i].transform, depthFront, depthBack, true);
			}
		}
		for (int i = 0; i < this.Lift_C; i++)
		{
			if (this.LiftLine_C[i] != null)
			{
				this.FollowLift(this.LiftLine_C[i].transform);
			}
		}
	}

	/// <summary>
	/// This works like FollowDownAndLift, but the depth pair is fixed to cub4/cub5. It then refits
	/// lines on the cub4-cub6 edge instead of the cub0-cub2 edge.
	/// </summary>
	private void FollowDownAndRight()
	{
		UnityEngine.Transform depthFront = this.CubLine_4.transform;
		UnityEngine.Transform depthBack = this.CubLine_5.transform;
		for (int i = 0; i < this.Down_R; i++)
		{
			if (this.DownLine_R[i] != null)
			{
				this.FollowDown(this.DownLine_R[i].transform, depthFront, depthBack, false);
			}
		}
		for (int i = 0; i < this.Right_R; i++)
		{
			if (this.RightLine_R[i] != null)
			{
				this.FollowRight(this.RightLine_R[i].transform);
			}
		}
		for (int i = 0; i < this.Down_C; i++)
		{
			if (this.DownLine_C[i] != null)
			{
				this.FollowDown(this.DownLine_C[i].transform, depthFront, depthBack, true);
			}
		}
		for (int i = 0; i < this.Right_C; i++)
		{
			if (this.RightLine_C[i] != null)
			{
				this.FollowRight(this.RightLine_C[i].transform);
			}
		}
	}

	private void FollowTopAndRight()
	{
		for (int i = 0; i < this.Top_R; i++)
		{
			if (this.TopLine_R[i] != null)
			{
				this.FollowTop(this.TopLine_R[i].transform);
			}
		}
		for (int i = 0; i < this.Right_R; i++)
		{
			if (this.RightLine_R[i] != null)
			{
				this.FollowRight(this.RightLine_R[i].transform);
			}
		}
		for (int i = 0; i < this.Top_C; i++)
		{
			if (this.TopLine_C[i] != null)
			{
				this.FollowTop(this.TopLine_C[i].transform);
			}
		}
		for (int i = 0; i < this.Right_C; i++)
		{
			if (this.RightLine_C[i] != null)
			{
				this.FollowRight(this.RightLine_C[i].transform);
			}
		}
	}

	/// <summary>
	/// Positions are read in world space, after CubFollow's local writes. The line's x is clamped
	/// between cub0 and cub6, and y snaps to cub0's y, except past cub6, where it takes cub6's y.
	/// Example: cub0 at x 0, y 5, z 0, cub1 at z 2 and cub6 at x 10. A line at x 12 goes to (10,
	/// cub6.y, 1), and one at x 4 goes to (4, 5, 1).
	/// </summary>
	private void FollowTop(UnityEngine.Transform line)
	{
		UnityEngine.Vector3 position = line.position;
		UnityEngine.Vector3 start = this.CubLine_0.transform.position;
		UnityEngine.Vector3 end = this.CubLine_6.transform.position;
		// z sits midway between the depths of the cub0/cub1 pair.
		float z = (start.z + this.CubLine_1.transform.position.z) / 2f;
		// The start test runs first, so a line that is past both limits snaps to cub0.
		if (position.x < start.x)
		{
			line.position = new UnityEngine.Vector3(start.x, start.y, z);
		}
		else if (position.x > end.x)
		{
			line.position = new UnityEngine.Vector3(end.x, end.y, z);
		}
		else
		{
			line.position = new UnityEngine.Vector3(position.x, start.y, z);
		}
	}

	/// <summary>
	/// The line's y is clamped between cub2 (bottom) and cub0 (top). It is always placed at cub0's
	/// x, with z midway between cub0 and cub1. Example: with cub0 at y 5 and cub2 at y -3, a line
	/// at y 7 goes to y 5, one at y -4 goes to y -3, and one at y 1 stays at 1.
	/// </summary>
	private void FollowLift(UnityEngine.Transform line)
	{
		UnityEngine.Vector3 position = line.position;
		UnityEngine.Vector3 top = this.CubLine_0.transform.position;
		UnityEngine.Vector3 bottom = this.CubLine_2.transform.position;
		float z = (top.z + this.CubLine_1.transform.position.z) / 2f;
		if (position.y > top.y)
		{
			line.position = new UnityEngine.Vector3(top.x, top.y, z);
		}
		else if (position.y < bottom.y)
		{
			line.position = new UnityEngine.Vector3(top.x, bottom.y, z);
		}
		else
		{
			line.position = new UnityEngine.Vector3(top.x, position.y, z);
		}
	}

	/// <summary>
	/// x is clamped between cub2 and cub4, with y fixed at cub2's y. Past cub4, the line goes to
	/// cub4's x, and its y is cub4's only when keepEndHeight is true, otherwise cub2's. CubFollow
	/// gives cub2 and cub4 the same local y.
	/// </summary>
	private void FollowDown(UnityEngine.Transform line, UnityEngine.Transform depthFront, UnityEngine.Transform depthBack, bool keepEndHeight)
	{
		UnityEngine.Vector3 position = line.position;
		UnityEngine.Vector3 start = this.CubLine_2.transform.position;
		UnityEngine.Vector3 end = this.CubLine_4.transform.position;
		float z = (depthFront.position.z + depthBack.position.z) / 2f;
		if (position.x < start.x)
		{
			line.position = new UnityEngine.Vector3(start.x, start.y, z);
		}
		else if (position.x > end.x)
		{
			line.position = new UnityEngine.Vector3(end.x, keepEndHeight ? end.y : start.y, z);
		}
		else
		{
			line.position = new UnityEngine.Vector3(position.x, start.y, z);
		}
	}

	/// <summary>
	/// The line's y is clamped between cub4 (bottom) and cub6 (top), with z midway between cub4 and
	/// cub5. x is cub4's, except above the top, where the line takes cub6's x. CubFollow keeps cub4
	/// and cub6 at the same local x.
	/// </summary>
	private void FollowRight(UnityEngine.Transform line)
	{
		UnityEngine.Vector3 position = line.position;
		UnityEngine.Vector3 bottom = this.CubLine_4.transform.position;
		UnityEngine.Vector3 top = this.CubLine_6.transform.position;
		float z = (bottom.z + this.CubLine_5.transform.position.z) / 2f;
		if (position.y > top.y)
		{
			line.position = new UnityEngine.Vector3(top.x, top.y, z);
		}
		else if (position.y < bottom.y)
		{
			line.position = new UnityEngine.Vector3(bottom.x, bottom.y, z);
		}
		else
		{
			line.position = new UnityEngine.Vector3(bottom.x, position.y, z);
		}
	}
}
