using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace OBRORIO.Effect.Eye
{
    /// <summary>
    /// Fade in/out effect to use with OBRORIO's 'Camera as Eye' system
    /// </summary>
    public class OBRORIO_Eye : OBRORIO_EffectBase
    {
        //Serialized Fields ----------------------------------------

        [SerializeField] private Image m_FadeImage;                 //UI Image to fade in/out over screen
        /// <summary>
        /// The fade-out colour is derived from this in Awake, so changing it at runtime only alters
        /// the opaque end of fades, not the transparent end.
        /// </summary>
        [SerializeField] private Color m_FadeColor;                 //Colour to fade in/out to (will lerp between complete transparency to this alpha)
        [SerializeField] private float m_FadeDuration = 1;          //Default duration of fade in/out when not set
        [SerializeField] private bool m_FadeInOnSceneLoad = true;   //Should automatically fade in when a new scene is loaded?
        [SerializeField] private bool m_FadeInOnStart = true;       //Should automatically fade in when this object is created?

        //Privates -------------------------------------------------
        private bool m_IsFading;        //Are fade in/out routines already running?
        /// <summary>
        /// Never read or written in the class shown.
        /// </summary>
        private float m_FadeStartTime;

        //Private internal components
        private Color m_FadeOutColor;   //Colour to fade each colour down to (with 0 opacity)

        //Properties -----------------------------------------------

        /// <summary>Is the fade in/out process currently running?</summary>
        public bool IsFading { get { return m_IsFading; } }

        /// <summary>Is the effect going to fade in when this object is created?</summary>
        public bool IsOnStart { get { return m_FadeInOnStart; } set { m_FadeInOnStart = value; } }

        /// <summary>Is a new image going to be found and faded in when each new scene is loaded?</summary>
        public bool IsOnSceneLoad { get { return m_FadeInOnSceneLoad; } set { m_FadeInOnSceneLoad = value; } }

        //Init -----------------------------------------------------

        /// <summary>
        /// Unity; Pre-start event, runs before Start().
        /// </summary>
        void Awake()
        {
            //Set the outward colour as a transparent version of the overall colour
            m_FadeOutColor = new Color(m_FadeColor.r, m_FadeColor.g, m_FadeColor.b, 0);

            //Find the UI component if it's missing
            if (m_FadeImage == null)
                m_FadeImage = transform.Find("FadePlane").gameObject.GetComponent<Image>();

            //Show the eye effect
            m_FadeImage.enabled = true;
        }

        /// <summary>
        /// Unity; Called after all the Awake functions and before the first Update.
        /// </summary>
        void Start()
        {
            //Fade in on start if required, after setting the fade-plane colour as the fade-out colour
            if (m_FadeInOnStart)
            {
                // The plane is set to the full colour first so the first frame is covered before
                // the fade in starts lerping.
                m_FadeImage.color = m_FadeColor;
                FadeIn();
            }
        }

        /// <summary>
        /// Unity; Called immediately after loading a new level. Will automatically fade in vision.
        /// </summary>
        void OnLevelWasLoaded()
        {
            // Runs on each scene load while this object persists. The plane is looked up again
            // because the previous Image reference may belong to a destroyed object.
            if (m_FadeInOnSceneLoad)
            {
                //Get the new Eye plane in case this object was replaced
                m_FadeImage = OBRORIO_OBRORIO.L_VRMain.transform.Find("FadePlane").gameObject.GetComponent<Image>();

                //Set the fade-plane colour as the fade-out colour...
                if (m_FadeImage)
                    m_FadeImage.color = m_FadeColor;

                //...then fade it in
                FadeIn();
            }
        }

        //Functions ------------------------------------------------

        /// <summary>
        /// Fade out the current vision, duration is optional. Waits for any running fade to finish first.
        /// </summary>
        /// <param name="_CallBack">The method to invoke when fade out is complete</param>
        /// <param name="duration">How long until the colour is faded to maximum?</param>
        public void FadeOut(Action _CallBack, float duration = 2)
        {
            StartCoroutine(OnFadeOut(_CallBack, duration));
        }

        /// <summary>
        /// Fade out the current vision, duration is optional. Waits for any running fade to finish first.
        /// </summary>
        /// <param name="duration">How long until the colour is faded to maximum?</param>
        public void FadeOut(float duration = 2)
        {
            StartCoroutine(OnFadeOut(null, duration));
        }

        //The actual coroutine that manages fade out
        private IEnumerator OnFadeOut(Action _CallBack, float duration = 2)
        {
            // A duration of exactly 2 is the parameter default, so it never overwrites
            // m_FadeDuration; passing 2 explicitly therefore keeps the stored duration. Any other
            // value replaces it for this and all later fades.
            if (m_FadeDuration != duration && duration != 2)
                m_FadeDuration = duration;

            // Waits for any running fade to clear m_IsFading before starting. Two waiting fades
            // both resume on the same frame and both start, so the last one started decides the
            // final colour.
            while (m_IsFading)
                yield return new WaitForEndOfFrame();

            // Starts from the fully transparent colour rather than the image's current colour, so
            // a fade out always runs its whole length even if the plane is already partly opaque.
            StartCoroutine(BeginFade(_CallBack, m_FadeOutColor, m_FadeColor, m_FadeDuration));
        }

        /// <summary>
        /// Fade out the current vision, duration is optional. No coroutine returned, fades out while script continues.
        /// (Use for fire and forget; for example: Showing death screen, going to loading screen)
        /// </summary>
        /// <param name="_CallBack">The method to invoke when fade out is complete</param>
        /// <param name="duration">How long until the colour is faded to maximum?</param>
		public void FadeOut_NoWait(Action _CallBack, float duration = 2)
		{
			if (m_FadeDuration != duration && duration != 2)
                m_FadeDuration = duration;

            // Starts from the image's current colour and does not wait on m_IsFading. If a fade is
            // already running, both coroutines write the colour each frame, and whichever finishes
            // last sets the final colour and m_IsFading.
            StartCoroutine(BeginFade(_CallBack, m_FadeImage.color, m_FadeColor, m_FadeDuration));
        }

        /// <summary>
        /// Fade out the current vision, duration is optional. No coroutine returned, fades out while script continues.
        /// (Use for fire and forget; for example: Showing death screen, going to loading screen)
        /// </summary>
        /// <param name="duration">How long until the colour is faded to maximum?</param>
        public void FadeOut_NoWait(float duration = 2)
        {
            if (m_FadeDuration != duration && duration != 2)
                m_FadeDuration = duration;

            StartCoroutine(BeginFade(null, m_FadeImage.color, m_FadeColor, m_FadeDuration));
        }

        /// <summary>
        /// Fade in the current vision, duration is optional. Waits for any running fade to finish first.
        /// </summary>
        /// <param name="_CallBack">The method to invoke when fade in is complete</param>
        /// <param name="duration">How long until the colour is faded to transparent?</param>
        public void FadeIn(Action _CallBack, float duration = 2)
        {
            StartCoroutine(OnFadeIn(_CallBack, duration));
        }

        /// <summary>
        /// Fade in the current vision, duration is optional. Waits for any running fade to finish first.
        /// </summary>
        /// <param name="duration">How long until the colour is faded to transparent?</param>
        public void FadeIn(float duration = 2)
        {
            StartCoroutine(OnFadeIn(null, duration));
        }

        /// <summary>
        /// Fade in the current vision, duration is optional. No coroutine returned, fades in while script continues.
        /// (Use for fire and forget; for example: Showing death screen, going to loading screen)
        /// </summary>
        /// <param name="_CallBack">The method to invoke when fade in is complete</param>
        /// <param name="duration">How long until the colour is faded to transparent?</param>
		public void FadeIn_NoWait(Action _CallBack, float duration = 2)
		{
			if (m_FadeDuration != duration && duration != 2)
				m_FadeDuration = duration;

			// Ends at the transparent version of m_FadeColor, keeping its RGB so only alpha
			// changes across the lerp.
			StartCoroutine(BeginFade(_CallBack, m_FadeImage.color, m_FadeOutColor, m_FadeDuration));
        }

        /// <summary>
        /// Fade in the current vision, duration is optional. No coroutine returned, fades in while script continues.
        /// (Use for fire and forget; for example: Showing death screen, going to loading screen)
        /// </summary>
        /// <param name="duration">How long until the colour is faded to transparent?</param>
        public void FadeIn_NoWait(float duration = 2)
        {
            if (m_FadeDuration != duration && duration != 2)
                m_FadeDuration = duration;

            StartCoroutine(BeginFade(null, m_FadeImage.color, m_FadeOutColor, m_FadeDuration));
        }

        //The actual coroutine that manages fade in
        private IEnumerator OnFadeIn(Action _CallBack, float duration = 2)
        {
            if (m_FadeDuration != duration && duration != 2)
                m_FadeDuration = duration;

            while (m_IsFading)
                yield return new WaitForEndOfFrame();

            // Starts from the full fade colour, so a fade in always begins fully covered, whatever
            // the plane shows now.
            StartCoroutine(BeginFade(_CallBack, m_FadeColor, m_FadeOutColor, m_FadeDuration));
        }

        //Coroutine to fade in/out the eye, used by all Fade Out/In methods above
        private IEnumerator BeginFade(Action _CallBack, Color startCol, Color endCol, float duration)
        {
            //Start
            m_IsFading = true;
            float counter = 0;

            // The loop uses <= so the last frame can reach t >= 1. Color.Lerp clamps t, so
            // overshoot is harmless. Zero duration gives 0/0 on the first frame, and negative
            // durations skip the loop; both fall through to setting endCol.
            while (counter <= duration)
            {
                // Example: duration 1 and counter 0.25 give t = 0.25, which is a quarter of the
                // way from startCol to endCol.
                m_FadeImage.color = Color.Lerp(startCol, endCol, counter / duration);
                // Unscaled time keeps the fade running while Time.timeScale is 0, such as when
                // paused.
                counter += Time.unscaledDeltaTime;

                yield return null;
            }

            //Finish
            m_FadeImage.color = endCol;
            // Cleared before the callback runs, so a callback that starts a waiting fade proceeds
            // at once instead of blocking.
            m_IsFading = false;

            //Perform callback if set
            if (_CallBack != null)
                _CallBack();
        }
    }
}
