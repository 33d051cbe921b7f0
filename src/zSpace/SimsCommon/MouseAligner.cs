using UnityEngine;

namespace zSpace.SimsCommon
{
    /// <summary>
    /// Simple component to place an object in front of the mouse cursor at the distance of
    /// the viewport and at it's rotation (billboarded). Also contains scroll wheel controls.
    /// </summary>

    public class MouseAligner : MonoBehaviour
    {
        // Static Fields

        private static zSpace.Logging.DebugLogger Debug = zSpace.Logging.Log.Debug(typeof(MouseAligner));


        // Instance Fields

        /// <summary>
        /// Gets or sets the _z core.
        /// </summary>
        private zSpace.Core.ZCore _zCore;

        /// <summary>
        /// Gets or sets the _raycast camera.
        /// </summary>
        private Camera _raycastCamera;

        /// <summary>
        /// Gets or sets the current scroll wheel offset.
        /// </summary>
        private float _scrollOffset;

        /// <summary>
        /// Gets or sets the _scroll sensitivity.
        /// </summary>
        private float _scrollSensitivity = 0.01f;


        // MonoBehaviour Messages

        /// <summary>
        /// Finds the ZCore to track.
        /// </summary>
        private void Start()
        {
            // Find the ZCore in the level automatically.
            if (_zCore == null)
            {
                _zCore = FindObjectOfType<zSpace.Core.ZCore>();
            }

            if (_zCore != null)
            {
                _raycastCamera = _zCore.GetCenterCamera();
            }
            else
            {
                _raycastCamera = Camera.main;
            }
        }

        /// <summary>
        /// Aligns the object with the mouse cursor.
        /// While the primary target is visible, the scroll offset is reset instead.
        /// </summary>
        private void LateUpdate()
        {
            // Wheel input accumulates across frames until the primary target is seen.
            _scrollOffset += Input.GetAxis("Mouse ScrollWheel");

            if (_zCore != null)
            {
                // While the stylus is visible, the object stays put and the offset is zeroed, so
                // mouse placement restarts on the plane.
                if (_zCore.IsTargetVisible(zSpace.Core.ZCore.TargetType.Primary))
                {
                    _scrollOffset = 0.0f;
                }
                else
                {
                    Align();
                }
            }
            else
            {
                Align();
            }
        }
        
        /// <summary>
        /// Aligns the object with the mouse cursor.
        /// </summary>
        private void Align()
        {
            Vector3 mousePosition = Input.mousePosition;

            Ray ray = _raycastCamera.ScreenPointToRay(mousePosition);

            Transform cameraTransform = _raycastCamera.transform;
            // Fallback plane 0.45 units ahead of the camera, used only without a ZCore.
            Vector3 rayPoint = cameraTransform.position + (cameraTransform.forward * 0.45f);

            Plane rayPlane = new Plane(cameraTransform.forward, rayPoint);

            float rayDistance = 0.0f;

            Quaternion rotation = cameraTransform.rotation;
            Vector3 normal = cameraTransform.forward;

            if (_zCore)
            {
                Vector3 refPoint = _zCore.GetViewportWorldCenter();
                rotation = _zCore.GetViewportWorldRotation();

                normal = rotation * Vector3.forward;

                // With a ZCore, the plane passes through the viewport centre, putting the object
                // on the screen surface.
                rayPlane = new Plane(normal, refPoint);
            }

            // There is no hit when the ray runs parallel to or away from the plane, and the object
            // then keeps last frame's pose.
            if (!rayPlane.Raycast(ray, out rayDistance))
            {
                return;
            }

            Vector3 rayPointHit = ray.GetPoint(rayDistance);

            float viewerScale = _zCore != null ? _zCore.ViewerScale : 1.0f;

            // The offset follows viewer scale. For example, offset 2, sensitivity 0.01 and scale 4
            // move the object 0.08 units along the normal.
            transform.position = rayPointHit + normal *
                (_scrollOffset * _scrollSensitivity * viewerScale);

            transform.rotation = rotation;
        }
    }
} // zSpace.SimsCommon
