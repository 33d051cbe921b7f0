/*
 * Packs an object's position, rotation and scale into a keyed OBRORIO_Data and unpacks it again,
 * both gated by the SyncMode flags. Each read of data builds a new OBRORIO_Data. The static Parss
 * helpers each read one key without checking the mode.
 */
using UnityEngine;

namespace OBRORIO.OX.NetWork
{
	[System.Serializable]
	public partial class OBRORIO_OXData
	{
		private OBRORIO_Data _data;

		public SyncType SyncMode;
		public OBRORIO_Data data
		{
			get { return GetData(); }
			set { SetData(value); }
		}

		private OBRORIO_Data GetData()
		{
			OBRORIO_Data _info = new OBRORIO_Data();
			if (CheckSyncMode(SyncType.Transform))
			{
				_info.SetVector3("Position", position);
				_info.SetVector3("EulerAngles", eulerAngles);
				_info.SetVector3("LocalScale", localScale);
			}
			return _info;
		}

		private void SetData(OBRORIO_Data _data)
		{
			if (CheckSyncMode(SyncType.Transform))
			{
				position = _data.GetVector3("Position");
				eulerAngles = _data.GetVector3("EulerAngles");
				localScale = _data.GetVector3("LocalScale");
			}
		}

		public static Vector3 ParssPosition(OBRORIO_Data _data)
		{
			if (_data.CheckData("Position"))
			{
				return _data.GetVector3("Position");
			}
			// When CheckData reports no Position key, the caller gets Vector3.zero.
			return Vector3.zero;
		}

		public static Vector3 ParssEulerAngles(OBRORIO_Data _data)
		{
			if (_data.CheckData("EulerAngles"))
			{
				return _data.GetVector3("EulerAngles");
			}
			return Vector3.zero;
		}

		public static Vector3 ParssLocaleScale(OBRORIO_Data _data)
		{
			if (_data.CheckData("LocalScale"))
			{
				return _data.GetVector3("LocalScale");
			}
			return Vector3.zero;
		}

		/// <summary>
		/// SyncType is tested as bit flags, and any shared bit counts, so a mode that combines
		/// Transform with other flags still passes the Transform check.
		/// </summary>
		public bool CheckSyncMode(SyncType _syncType)
		{
			if ((SyncMode & _syncType) != 0)
			{
				return true;
			}
			return false;
		}
	}

}
