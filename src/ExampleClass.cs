/*
 * Draws lineCount spokes from this object's origin to a circle of the given radius in its local XY
 * plane on every render pass. It uses GL immediate mode with one shared alpha-blended material.
 */
using UnityEngine;

public class ExampleClass : MonoBehaviour
{
	public Color m_lineColor;
	public int lineCount;
	public float radius;
	static Material lineMaterial;

	private static void CreateLineMaterial()
	{
		// The static material is built once and shared by all instances, and HideAndDontSave keeps
		// it out of the hierarchy and out of saved scenes.
		if (!lineMaterial)
		{
			Shader shader = Shader.Find("Hidden/Internal-Colored");
			lineMaterial = new Material(shader);
			lineMaterial.hideFlags = HideFlags.HideAndDontSave;
			lineMaterial.SetInt ("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
			lineMaterial.SetInt ("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
			// 关闭剔除
			lineMaterial.SetInt ("_Cull", (int)UnityEngine.Rendering.CullMode.Off);
			// 关闭深度写入
			lineMaterial.SetInt ("_ZWrite", 0);
		}
	}
	public void OnRenderObject()
	{
		CreateLineMaterial ();
		lineMaterial.SetPass(0);
		GL.PushMatrix ();
		// Multiplying by localToWorldMatrix lets the vertices below be given in local space.
		GL.MultMatrix (transform.localToWorldMatrix);
		// Draw lines
		GL.Begin(GL.LINES);//开始线性绘制

		float theta = 0;
		for (int i = 0; i < lineCount; i++) {
			// Example: lineCount 4 gives angles 0, π/2, π and 3π/2; lineCount 0 or less draws
			// nothing.
			theta = (float)(i) / (float)(lineCount);
			float angle = theta * Mathf.PI * 2;
			GL.Color(m_lineColor );
			// One vertex at transform position
			GL.Vertex3(0, 0, 0);
			// Another vertex at edge of circle
			GL.Vertex3(Mathf.Cos(angle) * radius, Mathf.Sin(angle) * radius, 0);
		}

        GL.End();
        GL.PopMatrix();
    }
}
