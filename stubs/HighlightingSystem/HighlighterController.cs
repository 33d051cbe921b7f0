// Stands in for HighlightingSystem's HighlighterController (the plug-in's sample base class): it
// finds or adds the object's Highlighter for the subclass to drive.
using UnityEngine;

namespace HighlightingSystem
{
    public class HighlighterController : MonoBehaviour
    {
        protected Highlighter h;

        protected void Awake()
        {
            h = GetComponent<Highlighter>();
            if (h == null)
                h = gameObject.AddComponent<Highlighter>();
        }

        protected void Update() { }
    }
}
