/*
 * Routes named events to handlers through one string-keyed table of delegates. The static
 * OBRORIO_EventListener builds a single OBRORIO_Listener in its static constructor and forwards
 * every add, trigger and remove call to it, logging instead when that instance is null. Each event
 * name holds one possibly multicast delegate, either a parameterless Action or an Action<T>.
 * Adding a handler of a different type replaces what the name held, and triggering runs a handler
 * only when its type matches the signature of the call.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
namespace OBRORIO {
    /// <summary>
    /// Static front for a single shared OBRORIO_Listener. Every call reaches the same event table.
    /// </summary>
    public class OBRORIO_EventListener
    {
        static OBRORIO_Listener listener;

        static OBRORIO_EventListener()
        {
            listener = new OBRORIO_Listener();
        }

        /// <summary>
        /// 增加监听事件
        /// </summary>
        public static void OBRORIO_AddEventListener(string _eventName, Action _event)
        {
            if (listener != null)
            {
                listener.AddEventListener(_eventName, _event);
            }
            else
            {
                Debug.Log("事件监听器为空！");
            }
        }

        public static void OBRORIO_AddEventListener<T>(string _eventName, Action<T> _event)
        {
            if (listener != null)
            {
                listener.AddEventListener<T>(_eventName, _event);
            }
            else
            {
                Debug.Log("事件监听器为空！");
            }
        }

        /// <summary>
        /// 触发事件
        /// </summary>
        public static void OBRORIO_TriggerEvent(string _eventName)
        {
            if (listener != null)
            {
                listener.TriggerEvent(_eventName);
            }
            else
            {
                Debug.Log("事件监听器为空！");
            }
        }

        public static void OBRORIO_TriggerEvent<T>(string _eventName,T _Data)
        {
            if (listener != null)
            {
                listener.TriggerEvent<T>(_eventName,_Data);
            }
            else
            {
                Debug.Log("事件监听器为空！");
            }
        }


        /// <summary>
        /// 移除监听
        /// </summary>
        public static void OBRORIO_RemoveEventListener(string _eventName, Action _event)
        {
            if (listener != null)
            {
                listener.RemoveEventListener(_eventName, _event);
            }
            else
            {
                Debug.Log("事件监听器为空！");
            }
        }

        public static void OBRORIO_RemoveEventListener<T>(string _eventName, Action<T> _event)
        {
            if (listener != null)
            {
                listener.RemoveEventListener<T>(_eventName, _event);
            }
            else
            {
                Debug.Log("事件监听器为空！");
            }
        }
    }

    public class OBRORIO_Listener
    {
        //监听列表
        Dictionary<string, Delegate> listener = new Dictionary<string, Delegate>();

        /// <summary>
        /// Returns the live dictionary itself rather than a copy, so any change made through it
        /// affects which handlers later triggers reach.
        /// </summary>
        public Dictionary<string,Delegate> Listener
        {
            get
            {
                return listener;
            }
        }

        /// <summary>
        /// 添加监听时检测是否已经存在
        /// </summary>
        void OnCheckInit(string _eventName)
        {
            if (!listener.ContainsKey(_eventName))
            {
                listener.Add(_eventName, null);
            }
        }


        #region 增加监听事件
        public void AddEventListener(string _eventName, Action _event)
        {
            OnCheckInit(_eventName);
            // Combining keeps handlers of the same signature; a handler of another type stored
            // under this name is replaced.
            listener[_eventName] = (listener[_eventName] as Action) + _event;
        }

        public void AddEventListener<T>(string _eventName, Action<T> _event)
        {
            OnCheckInit(_eventName);
            // Combines only when the stored delegate has exactly the same type. For example, if an
            // Action<int> is stored under "hit", adding an Action<string> leaves just the
            // Action<string>.
            Delegate _old = listener[_eventName];
            listener[_eventName] = _old != null && _old.GetType() == _event?.GetType() ? Delegate.Combine(_old, _event) : _event;
        }
        #endregion


        #region 触发事件
        public void TriggerEvent(string _eventName)
        {
            if (listener.TryGetValue(_eventName, out Delegate _delegate))
            {
                // GetInvocationList returns an array, so handlers added or removed while this loop
                // runs take effect only on the next trigger.
                Delegate[] _events = _delegate.GetInvocationList();
                for (int i = 0; i < _events.Length; i++)
                {
                    // Every entry shares the stored delegate's type, so either all of them run or,
                    // when an Action<T> is stored under this name, none do.
                    Action _listewner = _events[i] as Action;
                    if (_listewner != null)
                    {
                        _listewner();    //触发事件
                    }
                }
            }

        }

        public void TriggerEvent<T>(string _eventName, T _data)
        {
            if (listener.TryGetValue(_eventName, out Delegate _delegate))
            {
                Delegate[] _events = _delegate.GetInvocationList();
                for (int i = 0; i < _events.Length; i++)
                {
                    // With an Action<int> stored, TriggerEvent<string> casts each entry to null
                    // and calls nothing, so T must match the registered type exactly.
                    Action<T> _listewner = _events[i] as Action<T>;
                    if (_listewner != null)
                    {
                        _listewner(_data);    //触发事件
                    }
                }
            }
        }
        #endregion

        #region 移除监听
        public void RemoveEventListener(string _eventName, Action _event)
        {
            if (listener.ContainsKey(_eventName))
                if (listener[_eventName] != null)
                {
                    // Subtraction removes the last registered occurrence of _event, and nothing is
                    // subtracted when the name holds an Action<T>.
                    if (listener[_eventName] is Action _old) listener[_eventName] = _old - _event; //移除监听
                    // After the delegate is subtracted, the entry is dropped only once no handler
                    // is left under the name.
                    if (listener[_eventName] == null) listener.Remove(_eventName);
                }
        }

        public void RemoveEventListener<T>(string _eventName, Action<T> _event)
        {
            if (listener.ContainsKey(_eventName) && listener[_eventName] != null)
            {
                // Removal is tried only for exactly the same delegate type, so a call with a
                // mismatched T leaves the handlers in place.
                if (listener[_eventName].GetType() == _event?.GetType()) listener[_eventName] = Delegate.Remove(listener[_eventName], _event); //移除监听
                // As with the plain overload, the key is removed once no handler is left.
                if (listener[_eventName] == null) listener.Remove(_eventName);
            }
        }

        #endregion
    }
}
