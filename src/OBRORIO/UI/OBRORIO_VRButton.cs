using UnityEngine;
using UnityEngine.UI;

namespace OBRORIO.UI
{
    public class OBRORIO_VRButton : MonoBehaviour
    {
        private OBRORIO_Item item;
        public Image Target;

        public bool IsColorblend;

        public Sprite Normal;
        public Sprite Highlight;
        public Color Normal_Color;
        public Color Highlight_Color;

        public UnityEngine.Events.UnityEvent OBRORIO_Click;

        private void Start()
        {
            if (gameObject.GetComponent<OBRORIO_Item>() == null)
                item = gameObject.AddComponent<OBRORIO_Item>();
            else
                item = gameObject.GetComponent<OBRORIO_Item>();
            
            LoadEvent();
        }

        // Update is called once per frame
        void Update()
        {
        }

        void OnRayEnter(GameObject obj)
        {
            SetHighlight();
        }

        void OnRayExit(GameObject obj)
        {
            SetNormal();
        }
        void OnClick(GameObject Obj)
        {
            OBRORIO_Click.Invoke();
        }

        public void SetNormal()
        {
            if (Target)
            {
                if (Normal)
                {
                    Target.sprite = Normal;
                }
                // The colour changes only when IsColorblend is set. The sprite is swapped only
                // when the matching sprite is assigned, otherwise the current one is kept.
                if (IsColorblend)
                {
                    Target.color = Normal_Color;
                }
            }
        }

        public void SetHighlight()
        {
            if (Target)
            {
                if (Highlight)
                {
                    Target.sprite = Highlight;
                }
                if (IsColorblend)
                {
                    Target.color = Highlight_Color;
                }
            }
        }

        public void LoadEvent()
        {
            if (item)
            {
                // The handlers are attached only when an item exists. Start adds a OBRORIO_Item
                // when none is present, so a button never needs one set up in advance.
                item.OnRayEnter += OnRayEnter;
                item.OnRayExit += OnRayExit;
                item.OnClick += OnClick;
            }
        }
        /// <summary>
        /// Only the enter and exit handlers are removed here. OnClick stays subscribed, so
        /// OBRORIO_Click can still fire after this call.
        /// </summary>
        public void UnLoadEvent()
        {
            if (item)
            {
                item.OnRayEnter -= OnRayEnter;
                item.OnRayExit -= OnRayExit;
            }
        }
        public void OnDestroy()
        {
            if (item)
            {
                item.OnRayEnter -= OnRayEnter;
                item.OnRayExit -= OnRayExit;
            }
        }
    }
}
