// The members of WorldCanvasRaycast that WorldCanvasRaycast.cs uses and that no file of the
// scripts declares: the record of one graphic the ray hits, and the list a raycast fills.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class WorldCanvasRaycast
{
    protected struct TGraphicRaycastResult
    {
        public Graphic graphic;
        public float distance;
        public Vector2 pointerPosition;
        public Vector3 position;
    }

    private List<TGraphicRaycastResult> m_RaycastResults = new List<TGraphicRaycastResult>();
}
