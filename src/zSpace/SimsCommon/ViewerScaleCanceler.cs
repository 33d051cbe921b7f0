using UnityEngine;

namespace zSpace.SimsCommon
{
    /// <summary>
    /// Simple utility component to keep objects from scaling when the viewer scale changes.
    /// </summary>

    public partial class ViewerScaleCanceler : MonoBehaviour
    {
        // Static Fields

        private static zSpace.Logging.DebugLogger Debug =
            zSpace.Logging.Log.Debug(typeof(ViewerScaleCanceler));


        // Instance Fields

        /// <summary>
        /// Gets or sets the z core.
        /// </summary>
        private zSpace.Core.ZCore _zCore;
        private Vector3 _originalScale;


        // MonoBehaviour Messages

        /// <summary>
        /// Stores the original scale.
        /// </summary>
        private void Awake()
        {
            // Captured in Awake, before any LateUpdate, so the base is the authored scale rather
            // than one already multiplied.
            _originalScale = transform.localScale;
        }

        /// <summary>
        /// Safety code to ensure the z core is found.
        /// </summary>
        private void Start()
        {
            // Find the ZCore if it wasn't manually set.
            if (_zCore == null)
            {
                _zCore = FindObjectOfType<zSpace.Core.ZCore>();
            }

            if (_zCore == null)
            {
                // Disable this component if no ZCore exists.
                enabled = false;

                return;
            }
        }

        /// <summary>
        /// Ensures this object remains the same size when the viewer scale changes.
        /// </summary>
        private void LateUpdate()
        {
            if (_zCore != null)
            {
                // Scale is rebuilt from the stored base each frame, so it never compounds. For
                // example, base 1 at viewer scale 2 gives 2.
                transform.localScale = _originalScale * _zCore.ViewerScale;
            }
        }
    }
} // zSpace.SimsCommon
