using UnityEngine;

namespace DALMEVIA.UI
{
    /// <summary>
    /// UIData's place, rotation and scale, which Init/Save and Load/SaveRectTransform read and
    /// write one axis at a time (so they are fields); no file of the scripts declares them.
    /// </summary>
    public partial class UIData
    {
        public Vector3 pos;
        public Vector3 rota;
        public Vector3 scale;
    }
}
