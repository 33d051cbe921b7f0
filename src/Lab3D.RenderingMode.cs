using UnityEngine;

/// <summary>
/// Switches a Standard-shader material between opaque and transparent drawing, the way the
/// moving objects do when their transparency changes: the shader's _Mode, its blend factors,
/// depth writing, keywords and render queue.
/// </summary>
public static partial class Lab3D
{
    public enum RenderingMode
    {
        Opaque = 0,
        Transparent = 3,
    }

    public static void SetMaterialRenderingMode(Material material, RenderingMode renderingMode)
    {
        material.SetFloat("_Mode", (float)renderingMode);
        switch (renderingMode)
        {
            case RenderingMode.Opaque:
                material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
                material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
                material.SetInt("_ZWrite", 1);
                material.DisableKeyword("_ALPHATEST_ON");
                material.DisableKeyword("_ALPHABLEND_ON");
                material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
                material.renderQueue = -1;
                break;
            case RenderingMode.Transparent:
                material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
                material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                material.SetInt("_ZWrite", 0);
                material.DisableKeyword("_ALPHATEST_ON");
                material.DisableKeyword("_ALPHABLEND_ON");
                material.EnableKeyword("_ALPHAPREMULTIPLY_ON");
                material.renderQueue = 3000;
                break;
        }
    }
}
