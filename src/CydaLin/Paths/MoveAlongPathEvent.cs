/*
 * Fires UnityEvents when an object moving along a path passes set distances. Each update override
 * works only in its chosen update mode at runtime: it saves the old distance, lets the base class
 * advance it, and fires events over the span travelled. When the distance passes the path's end,
 * or its sign flips, the distance is wrapped and the span across the wrap is fired as well.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

namespace CydaLin.Paths
{
	/// <summary>
	/// 事件会在物体运动到特定时间的时候触发
	/// </summary>
	[AddComponentMenu("CydaLin/Path/Move Along Path Event")]
	public sealed class MoveAlongPathEvent : MoveAlongPath
	{
		/// <summary>
		/// 在路径上对应的距离
		/// </summary>
		public List<float> eventDistance;
		/// <summary>
		/// 相对应的事件
		/// </summary>
		[SerializeField] public  List<UnityEvent> _events;

		/// <summary>
		/// 在某个距离间运行事件
		/// </summary>
		void EventInvoke(float now, float to)
		{
			bool forward = Mathf.Sign(to - now) >= 0;

			// Negative distances count back from the path's end, so with length 10, -3 maps to 7.
			if (now < 0)
				now = path.length - Mathf.Abs(now);
			else
				now = Mathf.Abs(now);

			if (to < 0)
				to = path.length - Mathf.Abs(to);
			else
				to = Mathf.Abs(to);

			// Swaps the bounds so the range check below always runs from low to high.
			if (!forward)
			{
				float from = now;
				now = to;
				to = from;
			}

			// Entries in _events pair with eventDistance by index, so _events needs at least as
			// many entries.
			for (int c = 0; c < eventDistance.Count; c++)
			{
				if (eventDistance[c] >= now && eventDistance[c] <= to)
					_events[c].Invoke();
			}
		}
		
		protected override void Update()
		{
			if (_updateMode != UpdateMode.Update)
				return;

			if (!isRuntime)
                return;

			float old = distance;

			base.Update();

			EventInvoke(old, distance);

			if (isFall)
			{
				if (distance < -path.length || Mathf.Sign(old) != Mathf.Sign(distance))
				{
					distance += path.length;
					EventInvoke(old, 0);
					EventInvoke(path.length, distance);
				}
				return;
			}

			if (distance > path.length || Mathf.Sign(old) != Mathf.Sign(distance))
			{
				// With length 10, an old distance of 9 and a new one of 12, this gives 2, and the
				// events from 0 to 2 are fired.
				distance %= path.length;
				EventInvoke(0, distance);
			}
		}

		protected override void LateUpdate()
		{
			if (_updateMode != UpdateMode.LateUpdate)
				return;

			if (!isRuntime)
                return;

			float old = distance;

			base.LateUpdate();

			EventInvoke(old, distance);

			if (isFall)
			{
				if (distance < -path.length || Mathf.Sign(old) != Mathf.Sign(distance))
				{
					distance += path.length;
					EventInvoke(old, 0);
					EventInvoke(path.length, distance);
				}
				return;
			}

			if (distance > path.length || Mathf.Sign(old) != Mathf.Sign(distance))
			{
				distance %= path.length;
				EventInvoke(0, distance);
			}
		}

		protected override void FixedUpdate()
		{
			if (_updateMode != UpdateMode.FixedUpdate)
                return;

            if (!isRuntime)
                return;

			float old = distance;

			base.FixedUpdate();

			EventInvoke(old, distance);

			if (isFall)
			{
				if (distance < -path.length || Mathf.Sign(old) != Mathf.Sign(distance))
				{
					distance += path.length;
					EventInvoke(old, 0);
					EventInvoke(path.length, distance);
				}
				return;
			}

			if (distance > path.length || Mathf.Sign(old) != Mathf.Sign(distance))
			{
				distance %= path.length;
				EventInvoke(0, distance);
			}
		}

		public void _Debug(string con)
		{
			Debug.Log(con);
		}
	}
}
