/*
 * Star rating bar built from this object's children. Each child with an OBRORIO_Toggle becomes one
 * star, and Start opens and subscribes every star. Opening or closing a star rewrites the others
 * so that the open stars form a run from the first star, and the run length is stored as StarCount
 * on the class register.
 */
using UnityEngine;
using OBRORIO;
using OBRORIO.Attribute;
using OBRORIO.UI;
using UnityEngine.UI;
using UnityEngine.Events;

namespace OBRORIO.UI
{
    public class OBRORIO_UIClassroomEffect : MonoBehaviour
    {
        [SerializeField, OBRORIO_GetSet("UIClassRegister")]
        private OBRORIO_UIClassRegister uiClassRegister;

        /// <summary>
        /// ui课堂评价
        /// </summary>
        public OBRORIO_UIClassRegister UIClassRegister
        {
            get
            {
                if (!uiClassRegister)
                {
                    uiClassRegister = OBRORIO_Kit.FindParent<OBRORIO_UIClassRegister>(this.gameObject);
                }
                return uiClassRegister;
            }
            set
            {
                uiClassRegister = value;
            }
        }

        private OBRORIO_Toggle[] stars;
        /// <summary>
        /// 星星
        /// </summary>
        public OBRORIO_Toggle[] Stars
        {
            get
            {
                if (stars == null)
                {
                    // Slot i matches child i. A child without the toggle leaves a null slot, which
                    // every loop skips, and the array is built only once.
                    stars = new OBRORIO_Toggle[this.transform.childCount];
                    for (int i = 0; i < stars.Length; i++)
                    {
                        OBRORIO_Toggle obrorioToggle = this.transform.GetChild(i).GetComponent<OBRORIO_Toggle>();
                        if (!obrorioToggle)
                        {
                            continue;
                        }
                        stars[i] = obrorioToggle;
                    }
                }
                return stars;
            }
            set
            {
                stars = value;
            }
        }

        void Start()
        {
            for (int i = 0; i < Stars.Length; i++)
            {
                if (!Stars[i])
                {
                    continue;
                }
                Stars[i].IsOpen = true;
                Stars[i].Event_Open.AddListener(OnOpenStar);
                Stars[i].Event_Close.AddListener(OnCloseStar);
            }
        }
        void Update()
        {
        }
        /// <summary>
        /// Set while a handler is changing other stars, so any open or close event raised by those
        /// changes returns at once.
        /// </summary>
        private bool IsRefresh = false;
        /// <summary>
        /// 打开星星
        /// </summary>
        public void OnOpenStar()
        {
            if (IsRefresh)
            {
                return;
            }
            IsRefresh = true;
            // Scans from the highest star downward, and the first open star it finds sets the
            // rating. Example: stars 0 and 1 are open and star 3 is opened, so stars 0 to 2 are
            // opened and StarCount becomes 4.
            int sum = Stars.Length - 1;
            while (sum >= 0)
            {
                if (Stars[sum] && Stars[sum].IsOpen)
                {
                    for (int i = 0; i < sum; i++)
                    {
                        if (Stars[i]) Stars[i].IsOpen = true;
                    }
                    // Goes through UIClassRegister, so an unassigned register is found in the
                    // parents.
                    UIClassRegister.StarCount = sum + 1;
                    IsRefresh = false;
                    return;
                }
                sum--;
            }
        }

        /// <summary>
        /// 关
        /// </summary>
        public void OnCloseStar()
        {
            if (IsRefresh)
            {
                return;
            }
            IsRefresh = true;
            bool isall = false;
            // The first closed star decides the rating, and every open star after it is closed.
            for (int i = 0; i < Stars.Length; i++)
            {
                if (!Stars[i] || Stars[i].IsOpen)
                {
                    continue;
                }
                // If the next star is still open, the clicked star was inside the run, so it is
                // reopened and kept as the top. Example: with five open stars and star 2 closed,
                // stars 3 and 4 close, star 2 reopens, and StarCount is 3. With only stars 0 to 2
                // open, closing star 2 gives StarCount 2.
                if (i + 1 < Stars.Length && Stars[i + 1] && Stars[i + 1].IsOpen)
                {
                    isall = true;
                }
                for (int h = i + 1; h < Stars.Length; h++)
                {
                    if (Stars[h] && Stars[h].IsOpen)
                    {
                        Stars[h].IsOpen = false;
                    }
                }
                // The guard is lifted before star i is reopened, so if that change raises the open
                // event, OnOpenStar runs normally.
                IsRefresh = false;
                if (isall)
                {
                    Stars[i].IsOpen = true;
                    UIClassRegister.StarCount = i + 1;
                }
                else
                {
                    UIClassRegister.StarCount = i;
                }
                return;
            }
        }
    }
}
