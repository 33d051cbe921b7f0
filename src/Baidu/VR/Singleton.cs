using UnityEngine;

namespace Baidu.VR
{
    /// <summary>
    /// A plain object made on first use of Instance; one per type for the whole run.
    /// </summary>
    public class Singleton<T> where T : class, new()
    {
        static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new T();
                }
                return _instance;
            }
        }

        public static bool IsInstanceValid
        {
            get { return _instance != null; }
        }
    }

    /// <summary>
    /// A component singleton. The first read of Instance takes the component already in the scene,
    /// or makes a GameObject named after the type to carry one; later copies are duplicates and
    /// compare unequal to Instance. Destroy() forgets the instance, so the next read finds or makes
    /// a new one.
    /// </summary>
    public class Singleton2<T> : MonoBehaviour where T : Singleton2<T>
    {
        static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<T>();
                    if (_instance == null)
                    {
                        _instance = new GameObject(typeof(T).Name).AddComponent<T>();
                    }
                }
                return _instance;
            }
        }

        public static bool IsInstanceValid
        {
            get { return _instance != null; }
        }

        protected void Destroy()
        {
            if (_instance == this)
            {
                _instance = null;
            }
        }
    }
}
