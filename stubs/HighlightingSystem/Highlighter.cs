// Stand-in for the HighlightingSystem render plug-in (outline glow on objects). Nothing is drawn:
// a Highlighter only keeps the mode and colours it was last given.
using UnityEngine;

namespace HighlightingSystem
{
    public class Highlighter : MonoBehaviour
    {
        public bool constant;
        public bool flashing;
        public bool tween;
        public Color constantColor;
        public Color flashingColorMin;
        public Color flashingColorMax;
        public float flashingFreq;

        public void ConstantOn(Color color)
        {
            constant = true;
            constantColor = color;
        }

        public void ConstantOnImmediate(Color color)
        {
            ConstantOn(color);
        }

        // The overloads with a fade time (used by phy_zenvano_038_old): the change is immediate here.
        public void ConstantOn(Color color, float time)
        {
            ConstantOn(color);
        }

        public void ConstantOff(float time)
        {
            ConstantOff();
        }

        public void ConstantOff()
        {
            constant = false;
        }

        public void FlashingOn(Color color1, Color color2, float freq)
        {
            flashing = true;
            flashingColorMin = color1;
            flashingColorMax = color2;
            flashingFreq = freq;
        }

        public void FlashingOff()
        {
            flashing = false;
        }

        public void Off()
        {
            constant = false;
            flashing = false;
        }
    }

    /// <summary>The camera-side renderer of the highlights; it draws nothing here.</summary>
    public class HighlightingRenderer : MonoBehaviour
    {
    }
}
