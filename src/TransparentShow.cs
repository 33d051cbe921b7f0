/*
 * Switches this object's meshes between opaque and alpha-blended rendering, and lets a UI slider
 * set their transparency. Start gathers the Transforms under the object and hides the direct
 * children whose names begin with "light". Transparentmothd flips the static flag s. In
 * transparent mode it shows the slider and those lights and turns PartNameShow and Highlighter
 * components off; in opaque mode it hides them and turns the components back on. Either way it
 * rewrites each material's blend setup and tints a button named "Button". Update then writes the
 * slider value into every material's alpha each frame.
 */
using System.Collections.Generic;
using UnityEngine;
using HighlightingSystem;
using UnityEngine.UI;

public class TransparentShow : MonoBehaviour
{
    /// <summary>
    /// Filled in Start by GetComponentsInChildren, so it holds this object's own Transform as well
    /// as its descendants.
    /// </summary>
    public Transform[] Transparentgme;
    public List<Transform> Light;
    /// <summary>
    /// Static, so every TransparentShow shares it, and one toggle's state is seen by all of them.
    /// </summary>
    public static bool s;
    private GameObject _slider;
    float value;
    private void Awake()
    {
        // Looked up here, before Start deactivates it, because GameObject.Find does not return
        // inactive objects and a later lookup would fail.
        _slider = GameObject.Find("Transparent/Slider");
    }
    void Start()
    {
        s = false;
        _slider.SetActive(false);
        Transparentgme = GetComponentsInChildren<Transform>();
        // Iterating a Transform visits only its direct children, so deeper objects named "light"
        // are not collected.
        foreach (Transform child in transform)
        {
            if (child.name.StartsWith("light"))
            {
                Light.Add(child);
                child.gameObject.SetActive(false);
            }
        }
    }

    public void Transparentmothd()
    {
        // Reset to 1 on both toggles, which Update turns into an alpha of 0.5.
        _slider.GetComponent<Slider>().value = 1;
        if (s)
        {
            _slider.SetActive(false);
            foreach (Transform element in Light)
            {
                element.gameObject.SetActive(false);
            }
            if (gameObject.GetComponent<PartNameShow>() != null)
            {
                gameObject.GetComponent<PartNameShow>().enabled = true;
            }
            for (var i = 0; i < Transparentgme.Length; i++)
            {
                var element = Transparentgme[i];
                if (element.GetComponent<Highlighter>() != null)
                {
                    element.GetComponent<Highlighter>().enabled = true;
                }
            }
            for (var i = 0; i < Transparentgme.Length; i++)
            {
                if (Transparentgme[i].GetComponent<MeshRenderer>() == null) continue;
                // Objects whose names start with "Page" keep their materials unchanged in both
                // modes and in Update.
                if (Transparentgme[i].name.StartsWith("Page")) continue;
                var _transparentMaterials = Transparentgme[i].GetComponent<MeshRenderer>().materials;
                foreach (var mesh in _transparentMaterials)
                {
                    mesh.SetFloat("FLOAT_PROPERTY_PLACEHOLDER", 0f);
                    mesh.SetInt("_SrcBlend", 1);
                    mesh.SetInt("_DstBlend", 0);
                    mesh.SetInt("INT_PROPERTY_PLACEHOLDER", 1);
                    mesh.DisableKeyword("_ALPHATEST_ON");
                    mesh.DisableKeyword("_ALPHABLEND_ON");
                    mesh.DisableKeyword("_ALPHAPREMULTIPLY_ON");
                    // Queue 2000 is the opaque range; 3000 below is the transparent range, so blended
                    // parts draw after the opaque ones.
                    mesh.renderQueue = 2000;
                }
            }
            {
                var _goPart = GameObject.Find("Button").GetComponent<Button>();
                var _goPartbtnColor = _goPart.colors;
                _goPartbtnColor.normalColor = new Color(1, 1, 1, 1);
                _goPart.colors = _goPartbtnColor;
            }
            s = false;
        }
        else
        {
            _slider.SetActive(true);
            foreach (var _lightChild in Light)
            {
                _lightChild.gameObject.SetActive(true);
            }
            if (gameObject.GetComponent<PartNameShow>() != null)
            {
                gameObject.GetComponent<PartNameShow>().enabled = false;
            }
            for (var i = 0; i < Transparentgme.Length; i++)
            {
                var element = Transparentgme[i];
                if (element.GetComponent<Highlighter>() != null)
                {
                    element.GetComponent<Highlighter>().enabled = false;
                }
            }
            for (var i = 0; i < Transparentgme.Length; i++)
            {
                if (Transparentgme[i].GetComponent<MeshRenderer>() == null) continue;
                if (Transparentgme[i].name.StartsWith("Page")) continue;
                var _transparentMaterials = Transparentgme[i].GetComponent<MeshRenderer>().materials;
                foreach (var mesh in _transparentMaterials)
                {
                    mesh.SetFloat("FLOAT_PROPERTY_PLACEHOLDER", 2f);
                    // In Unity's BlendMode, source 5 and destination 10 are SrcAlpha and
                    // OneMinusSrcAlpha, the usual alpha blend; the opaque branch uses One and
                    // Zero.
                    mesh.SetInt("_SrcBlend", 5);
                    mesh.SetInt("_DstBlend", 10);
                    mesh.SetInt("INT_PROPERTY_PLACEHOLDER", 0);
                    mesh.DisableKeyword("_ALPHATEST_ON");
                    mesh.EnableKeyword("_ALPHABLEND_ON");
                    mesh.DisableKeyword("_ALPHAPREMULTIPLY_ON");
                    mesh.renderQueue = 3000;
                    var _materialColor = mesh.color;
                    // Alpha 0 lasts only until the next Update, which sets it from the slider.
                    mesh.color = new Color(_materialColor.r, _materialColor.g, _materialColor.b, 0);
                }
            }
            {
                var _goPart = GameObject.Find("Button").GetComponent<Button>();
                var _goPartbtnColor = _goPart.colors;
                _goPartbtnColor.normalColor = new Color(0.945098f, 0.5607843f, 0.2156863f, 1);
                _goPart.colors = _goPartbtnColor;
            }
            s = true;
        }
    }

    void Update()
    {
        // When the slider is missing, value keeps its last reading, which starts at 0.
        if (_slider != null)
        {
            value = _slider.GetComponent<Slider>().value;
        }
        // Runs in both modes; in opaque mode the One/Zero blend means the alpha written here does
        // not affect blending.
        for (var x = 0; x < Transparentgme.Length; x++)
        {
            if (Transparentgme[x].GetComponent<MeshRenderer>() == null) continue;
            if (Transparentgme[x].name.StartsWith("Page")) continue;
            var material = Transparentgme[x].GetComponent<MeshRenderer>().materials;

            foreach (var t in material)
            {
                var materialColor = t.color;
                // Alpha is half the slider value, so a slider at 1 gives 0.5 and a slider at 0.6
                // gives 0.3.
                t.color = new Color(materialColor.r, materialColor.g, materialColor.b, value * 0.5f);
            }
        }
    }
}
