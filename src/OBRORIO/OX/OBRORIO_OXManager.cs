using System.Collections.Generic;
using OBRORIO.NetWork;
using OBRORIO.OX.NetWork;
using UnityEngine;

namespace OBRORIO.OX
{
    /// <summary>
    /// The synced objects (OBRORIO_OX) of the scene, each under its path in the hierarchy: their
    /// data is packed together for sending (one entry a path) and unpacked onto every object of
    /// the same path on the other side.
    /// </summary>
    public static class OBRORIO_OXManager
    {
        private static readonly Dictionary<string, List<OBRORIO_OX>> items = new Dictionary<string, List<OBRORIO_OX>>();

        public static void Register(OBRORIO_OX _ox)
        {
            string _path = PathOf(_ox.transform);
            if (!items.ContainsKey(_path)) items[_path] = new List<OBRORIO_OX>();
            items[_path].RemoveAll(_o => !_o);
            items[_path].Add(_ox);
        }

        /// <summary>
        /// OnMonitor: this machine takes part in a monitor session (the teacher watching, the
        /// student watched); OnSync: it does not, so the teacher's scene leads.
        /// </summary>
        public static bool CheckPower(FuncRange _range)
        {
            bool _monitor = OBRORIO_Utility.L_UseType == OBRORIO_Utility.UserType.Server
                ? OBRORIO_Server.ServerInfo.IsMonitor
                : OBRORIO_Client.ClientInfo.IsMonitor;
            return _range == FuncRange.OnMonitor ? _monitor : !_monitor;
        }

        public static OBRORIO_Data GetData()
        {
            OBRORIO_Data _data = new OBRORIO_Data();
            foreach (var _item in items)
            {
                OBRORIO_OX _ox = _item.Value.Find(_o => _o);
                if (_ox) _data.SetData(_item.Key, _ox.data);
            }
            return _data;
        }

        public static void SetData(OBRORIO_Data _data)
        {
            foreach (var _item in items)
            {
                if (!_data.CheckData(_item.Key)) continue;
                foreach (OBRORIO_OX _ox in _item.Value)
                {
                    if (_ox) _ox.data = _data.GetData(_item.Key);
                }
            }
        }

        private static string PathOf(Transform _t)
        {
            return _t.parent == null ? _t.name : PathOf(_t.parent) + "/" + _t.name;
        }
    }
}
