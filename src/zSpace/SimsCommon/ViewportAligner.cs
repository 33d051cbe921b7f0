using UnityEngine;

namespace zSpace.SimsCommon
{
    /// <summary>
    /// Simple component to align an object to the center of the viewport.
    /// </summary>

    public partial class ViewportAligner : MonoBehaviour
    {
        // Static Fields

        private static zSpace.Logging.DebugLogger Debug =
            zSpace.Logging.Log.Debug(typeof(ViewportAligner));


        // Inspector Fields

        /// <summary>
        /// Whether or not to ignore viewer scale.
        /// </summary>
        [Tooltip("Whether or not to ignore viewer scale.")]
        public bool IgnoreViewerScale = false;
        public Vector3 Offset = Vector3.zero;


        // Instance Fields

        /// <summary>
        /// Gets or sets the _z core.
        /// </summary>
        private zSpace.Core.ZCore _zCore;


        // MonoBehaviour Messages

        /// <summary>
        /// Initializes the controller.
        /// Finds the _z core if it isn't already set.
        /// </summary>
        private void Start()
        {
            if (_zCore == null)
            {
                _zCore = FindObjectOfType<zSpace.Core.ZCore>();
            }

            if (_zCore == null)
            {
                // Without a ZCore there is no viewport to follow, so LateUpdate is switched off.
                enabled = false;

                return;
            }
        }

        /// <summary>
        /// Aligns the 3D object to the center of the viewport.
        /// </summary>
        private void LateUpdate()
        {
            if (_zCore == null)
            {
                return;
            }

            Vector3 viewCenter = _zCore.GetViewportWorldCenter();
            Quaternion rotation = _zCore.GetViewportWorldRotation();

            // Offset is multiplied by viewer scale unless IgnoreViewerScale is set; in that case
            // it is used as is.
            float scalar = _zCore && !IgnoreViewerScale ? _zCore.ViewerScale : 1.0f;

            // Offset is in viewport space. Rotating it first keeps it fixed relative to the screen
            // however the viewport is turned.
            transform.position = viewCenter + (rotation * (Offset * scalar));

            transform.rotation = rotation;
        }
    }
} // zSpace.SimsCommon
