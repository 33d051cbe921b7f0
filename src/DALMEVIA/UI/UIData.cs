/*
 * Holds one UI element's layout and sprite, and moves them between three forms: a flat JSON array,
 * a RectTransform and an Image. Init reads 21 values in a fixed order, and Save appends the same
 * 21 in the same order, so the two sequences must change together. LoadRectTransform and LoadImage
 * push the stored values onto scene components. SaveRectTransform, SaveName and SaveImage pull
 * values back into the fields, and Save then writes those fields out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DALMEVIA;
using UnityEngine.UI;

namespace DALMEVIA.UI
{
    public partial class UIData
    {
        public string name;
        public string spriteName;
        public Vector2 size;
        public Vector2 imageSize;
        public Vector2 anchorMin;
        public Vector2 anchorMax;
        public Vector2 pivot;
        public Sprite sprite;
        /// <summary>
        /// Only Init sets this, and only when the sprite name is found in the dictionary; LoadImage
        /// checks it, so an entry without a matched sprite leaves the Image's current sprite
        /// untouched.
        /// </summary>
        public bool imageLoad;
        /// <summary>
        /// Consumes 21 consecutive entries starting at index and returns the name. Because index is
        /// passed by value, the caller's counter is not advanced; a caller reading several entries
        /// from one array has to add 21 itself.
        /// </summary>
        public string Init(Dictionary<string, Sprite> images, JSONObject json, int index = 0)
        {
            name = json[index++].str;
            spriteName = json[index++].str;
            // Width and height are read through the integer accessor and cast to int, so size
            // holds whole numbers after Init, while every other value is read as a float.
            size.x = (int)json[index++].i;
            size.y = (int)json[index++].i;
            pos.x = json[index++].f;
            pos.y = json[index++].f;
            pos.z = json[index++].f;
            imageSize.x = json[index++].f;
            imageSize.y = json[index++].f;
            anchorMin.x = json[index++].f;
            anchorMin.y = json[index++].f;
            anchorMax.x = json[index++].f;
            anchorMax.y = json[index++].f;
            pivot.x = json[index++].f;
            pivot.y = json[index++].f;
            rota.x = json[index++].f;
            rota.y = json[index++].f;
            rota.z = json[index++].f;
            scale.x = json[index++].f;
            scale.y = json[index++].f;
            scale.z = json[index++].f;
            // Takes the sprite only when it is found in images; otherwise sprite and imageLoad stay
            // unchanged, and the entry keeps its layout either way.
            if (images.ContainsKey(spriteName))
            {
                sprite = images[spriteName];
                imageLoad = true;
            }
            return name;
        }

        /// <summary>
        /// Appends values in exactly the order Init reads them. imList gathers each distinct sprite
        /// name once across calls, so two entries sharing a sprite add it only once.
        /// </summary>
        public void Save(JSONObject json, List<string> imList)
        {
            json.Add(name);
            json.Add(spriteName);
            if (!imList.Contains(spriteName))
            {
                imList.Add(spriteName);
            }
            json.Add(size.x);
            json.Add(size.y);
            json.Add(pos.x);
            json.Add(pos.y);
            json.Add(pos.z);
            json.Add(imageSize.x);
            json.Add(imageSize.y);
            json.Add(anchorMin.x);
            json.Add(anchorMin.y);
            json.Add(anchorMax.x);
            json.Add(anchorMax.y);
            json.Add(pivot.x);
            json.Add(pivot.y);
            json.Add(rota.x);
            json.Add(rota.y);
            json.Add(rota.z);
            json.Add(scale.x);
            json.Add(scale.y);
            json.Add(scale.z);
        }

        public void LoadRectTransform(RectTransform rt)
        {
            rt.sizeDelta = size;
            rt.anchoredPosition3D = pos;
            rt.anchorMin = anchorMin;
            rt.anchorMax = anchorMax;
            rt.pivot = pivot;
            // Rotation is applied through eulerAngles, which is world-space, while scale uses
            // localScale; SaveRectTransform reads the same properties, so a save-then-load round
            // trip matches.
            rt.eulerAngles = rota;
            rt.localScale = scale;
        }

        public void SaveName(string name)
        {
            this.name = name;
        }
        public void SaveRectTransform(RectTransform rt)
        {
            size = rt.sizeDelta;
            pos = rt.anchoredPosition3D;
            anchorMin = rt.anchorMin;
            anchorMax = rt.anchorMax;
            pivot = rt.pivot;
            rota = rt.eulerAngles;
            scale = rt.localScale;
        }
        public void LoadImage(Image image)
        {
            if (imageLoad) image.sprite = sprite;
        }
        /// <summary>
        /// With a null sprite this logs an error and returns, leaving spriteName and imageSize
        /// unchanged. Otherwise the name gets a ".Png" suffix, so sprite "icon" is stored as
        /// "icon.Png", and imageSize takes the whole texture's dimensions rather than the sprite's
        /// own rectangle.
        /// </summary>
        public void SaveImage(Image image)
        {
            if (image.sprite == null)
            {
                Debug.LogError("it's sprite is null..." + image.name);
                return;
            }
            spriteName = image.sprite.name + ".Png";
            imageSize.x = image.sprite.texture.width;
            imageSize.y = image.sprite.texture.height;
        }
    }
}
