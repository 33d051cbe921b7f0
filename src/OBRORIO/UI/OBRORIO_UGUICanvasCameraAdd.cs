using UnityEngine;
namespace OBRORIO.UI
{
    /// <summary>
    /// Keeps the canvas event camera on OBRORIO_OBRORIO.MainCamera, so a camera swapped at
    /// runtime is picked up on the next frame.
    /// </summary>
    [RequireComponent(typeof(Canvas))]
    public class OBRORIO_UGUICanvasCameraAdd : MonoBehaviour
    {
        Canvas      canvas;
        
        void Update()
        {
            // Assigns only when the camera differs, which avoids rewriting it every frame.
            if (Canvas.worldCamera != OBRORIO_OBRORIO.MainCamera)
            {
                Canvas.worldCamera = OBRORIO_OBRORIO.MainCamera;
            }
        }

        public Canvas   Canvas
        {
            get
            {
                if (canvas == null)
                {
                    canvas = GetComponent<Canvas>();
                }

                return canvas;
            }
        }
    }
}
