/*
 * Draws a signed vector as a line and an arrowhead along local Z. SetLength stretches the line,
 * moves the arrowhead to the tip and flips it by sign, and hides both when the length is zero.
 * SetColor tints the arrow, the line and two optional quads, caching their renderers on first use.
 * OnDestroy destroys those renderers' materials, the per-renderer copies that reading `.material`
 * creates.
 */
using UnityEngine;

public class _NewtonVector_S : MonoBehaviour
{
    public GameObject gmeArrow;
    public GameObject gmeLine;
    public GameObject gmeShapeArrow;
    public GameObject gmeShapeLine;
    public GameObject gmeQuad1;
    public GameObject gmeQuad2;
    public MeshRenderer mrShapeArrow;
    public MeshRenderer mrShapeLine;
    public MeshRenderer mrQuad1;
    public MeshRenderer mrQuad2;

    public void SetLength(float fLength)
    {
        float fLength2 = 0;
        float fLength3 = 0;
        if (fLength > 0) {
            gmeLine.SetActive(true);
            gmeArrow.SetActive(true);
            // With the arrowhead shape visible, the line is shortened by 0.2759 and clamped at 0.
            // For example, a length of 1 gives a line scale of 0.7241, and a length of 0.1 gives
            // 0.
            if (gmeShapeArrow.GetComponent<MeshRenderer>().enabled) {
                fLength2 = fLength - 0.2759f;
            } else {
                fLength2 = fLength;
            }
            if (fLength2 < 0) {
                fLength2 = 0f;
            }
            gmeLine.transform.localScale = new Vector3(fLength2, 1.6f, 1.6f);
            gmeArrow.transform.localPosition = new Vector3(0f, 0f, fLength);
            gmeArrow.transform.localEulerAngles = new Vector3(0f, -90f, 0f);
        } else if (fLength < 0) {
            gmeLine.SetActive(true);
            gmeArrow.SetActive(true);
            if (gmeShapeArrow.GetComponent<MeshRenderer>().enabled) {
                fLength3 = fLength + 0.2759f;
            } else {
                fLength3 = fLength;
            }
            if (fLength3 > 0) {
                fLength3 = 0f;
            }
            gmeLine.transform.localScale = new Vector3(fLength3, 1.6f, 1.6f);
            gmeArrow.transform.localPosition = new Vector3(0f, 0f, fLength);
            gmeArrow.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
        } else {
            gmeLine.SetActive(false);
            gmeArrow.SetActive(false);
        }
    }

    public void SetColor(Color color)
    {
        // Renderers not assigned in the inspector are looked up on the first call and kept for
        // later calls.
        if (mrShapeArrow == null || mrShapeLine == null) {
            mrShapeArrow = gmeShapeArrow.GetComponent<MeshRenderer>();
            mrShapeLine = gmeShapeLine.GetComponent<MeshRenderer>();
        }
        mrShapeArrow.material.color = color;
        mrShapeLine.material.color = color;
        // The quads are optional and are tinted only when both objects are assigned.
        if (gmeQuad1 != null && gmeQuad2 != null) {
            if (mrQuad1 == null) {
                mrQuad1 = gmeQuad1.GetComponent<MeshRenderer>();
            }
            if (mrQuad2 == null) {
                mrQuad2 = gmeQuad2.GetComponent<MeshRenderer>();
            }
            mrQuad1.material.color = color;
            mrQuad2.material.color = color;
        }
    }

    public void OnDestroy()
    {
        if (mrShapeArrow != null) {
            DestroyImmediate(mrShapeArrow.material);
        }
        if (mrShapeLine != null) {
            DestroyImmediate(mrShapeLine.material);
        }
        // Uses the same both-assigned condition under which SetColor gives the quads their own
        // materials.
        if (gmeQuad1 != null && gmeQuad2 != null) {
            DestroyImmediate(mrQuad1.material);
            DestroyImmediate(mrQuad2.material);
        }
    }
}
