// Stand-in for Unity's UnityEngine.UI.GraphicRegistry: the graphics that a canvas holds (those
// below it whose nearest canvas it is).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public static class GraphicRegistry
    {
        public static IList<Graphic> GetGraphicsForCanvas(Canvas canvas)
        {
            if (canvas == null)
                return new List<Graphic>();
            return canvas.GetComponentsInChildren<Graphic>().Where(g => g.canvas == canvas).ToList();
        }
    }
}
