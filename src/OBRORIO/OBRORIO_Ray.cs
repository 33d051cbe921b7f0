using System;
using UnityEngine;

namespace OBRORIO
{
    /// <summary>
    /// The teacher's pointing ray: each frame a ray from the main camera through the screen's
    /// centre; it reports the object hit and when the ray enters or leaves an object.
    /// </summary>
    public class OBRORIO_Ray : MonoBehaviour
    {
        public float Distance = 100f;
        public GameObject CurrentSelect;
        public event Action<RaycastHit> OnRaycasthit;
        public event Action OnRayItemEnter;
        public event Action OnRayItemExit;

        private void Update()
        {
            Camera _camera = Camera.main;
            if (_camera == null) return;
            RaycastHit _hit;
            GameObject _target = null;
            if (Physics.Raycast(_camera.transform.position, _camera.transform.forward, out _hit, Distance))
            {
                _target = _hit.collider.gameObject;
                if (OnRaycasthit != null) OnRaycasthit(_hit);
            }
            if (_target == CurrentSelect) return;
            if (CurrentSelect != null && OnRayItemExit != null) OnRayItemExit();
            CurrentSelect = _target;
            if (CurrentSelect != null && OnRayItemEnter != null) OnRayItemEnter();
        }
    }
}
