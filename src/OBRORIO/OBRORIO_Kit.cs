using System;
using System.Collections;
using OBRORIO.NetWork;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace OBRORIO
{
    /// <summary>Helpers of the classroom scripts: finding objects, scene checks, delays, resources.</summary>
    public static class OBRORIO_Kit
    {
        /// <summary>The child at the path below the object (transform.Find), or null.</summary>
        public static GameObject FindChild(this GameObject _root, string _path)
        {
            if (_root == null) return null;
            Transform t = _root.transform.Find(_path);
            return t == null ? null : t.gameObject;
        }

        /// <summary>The component T on the child at the path, or null.</summary>
        public static T FindChild<T>(this GameObject _root, string _path) where T : Component
        {
            GameObject go = FindChild(_root, _path);
            return go == null ? null : go.GetComponent<T>();
        }

        public static GameObject FindTargetChild(GameObject _root, string _path)
        {
            return FindChild(_root, _path);
        }

        /// <summary>The component T on the object or its nearest parent that has one.</summary>
        public static T FindParent<T>(GameObject _obj) where T : Component
        {
            return _obj == null ? null : _obj.GetComponentInParent<T>();
        }

        /// <summary>True while the loading scene is the active one.</summary>
        public static bool CheckIsLoading()
        {
            return SceneManager.GetActiveScene().name.Equals(OBRORIO_ID._Loading);
        }

        /// <summary>True in a lesson scene: not the loading scene and not the demo's end scene.</summary>
        public static bool CheckScene()
        {
            string _name = SceneManager.GetActiveScene().name;
            return !_name.Equals(OBRORIO_ID._Loading) && !_name.Equals(OBRORIO_ID._TobeContinue);
        }

        /// <summary>True when the teacher's scene is a lesson scene that is not the one shown here.</summary>
        public static bool CheckCanLoadScene(string _sceneName)
        {
            return !string.IsNullOrEmpty(_sceneName) && !_sceneName.Equals(OBRORIO_ID._Loading)
                && !CheckSameScene(_sceneName);
        }

        public static bool CheckSameScene(string _sceneName)
        {
            return SceneManager.GetActiveScene().name.Equals(_sceneName);
        }

        /// <summary>True when the teacher is on the loading scene and this machine is not.</summary>
        public static bool CheckIsLoadLoading(string _sceneName)
        {
            return OBRORIO_ID._Loading.Equals(_sceneName) && !CheckIsLoading();
        }

        public static bool CheckObjLayer(GameObject _obj, string _layerName)
        {
            return _obj != null && _obj.layer == LayerMask.NameToLayer(_layerName);
        }

        /// <summary>True while a student's input is shut off by the teacher's blank screen.</summary>
        public static bool CheckBecauseOBRORIOIsDisable()
        {
            return OBRORIO_Utility.L_UseType == OBRORIO_Utility.UserType.Client && OBRORIO_Client.ClientInfo.IsBlankScreen;
        }

        public static float DeltaTime(TimeType _type)
        {
            return _type == TimeType.Unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
        }

        /// <summary>Runs the action once the condition holds, checked each frame.</summary>
        public static void DelayedInvoke(MonoBehaviour _owner, Func<bool> _until, Action _action, TimeType _type)
        {
            _owner.StartCoroutine(WaitUntil(_until, _action));
        }

        /// <summary>Runs the action after the delay in seconds, counted in scaled or unscaled time.</summary>
        public static void DelayedInvoke(MonoBehaviour _owner, float _delay, Action _action, TimeType _type)
        {
            _owner.StartCoroutine(WaitFor(_delay, _action, _type));
        }

        private static IEnumerator WaitUntil(Func<bool> _until, Action _action)
        {
            while (!_until()) yield return null;
            _action();
        }

        private static IEnumerator WaitFor(float _delay, Action _action, TimeType _type)
        {
            for (float t = 0; t < _delay; t += DeltaTime(_type)) yield return null;
            _action();
        }

        /// <summary>A copy of the prefab at the resource path, or an empty object when there is none.</summary>
        public static GameObject Load_Gameobject(string _path)
        {
            GameObject _prefab = Resources.Load<GameObject>(_path);
            return _prefab == null ? new GameObject(_path) : UnityEngine.Object.Instantiate(_prefab);
        }

        public static Material Load_Material(string _path)
        {
            return Resources.Load<Material>(_path);
        }
    }
}
