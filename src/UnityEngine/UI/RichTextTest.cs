/*
 * A UI Text component that draws Unicode superscript and subscript digits and raised plus and
 * minus signs by rendering their plain counterparts and then moving the glyph vertices. AddList
 * rewrites each such character to its plain form and records its string index in one of four
 * lists. OnPopulateMesh reads those lists while building the mesh, so the indices only line up
 * when they were recorded for the string the generator lays out. Each marked glyph is raised or
 * lowered and narrowed, and a running horizontal correction pulls later glyphs left to close the
 * gap, restarting at each line start.
 */
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;

namespace UnityEngine.UI
{
	public class RichTextTest : Text
	{
		/// <summary>
		/// Character indices, in the string AddList receives, of superscript digits; sub holds
		/// subscript digits, and plus and minus hold the raised signs. Within one call each index
		/// lands in at most one list.
		/// </summary>
		private List<int> sup;
		private List<int> sub;
		private List<int> plus;
		private List<int> minus;
		/// <summary>
		/// Supplies the alignment that OnPopulateMesh turns into the anchor pivot used for pixel
		/// snapping.
		/// </summary>
		private FontData fontData;

		/// <summary>
		/// Returns a string of the same length in which each marked character is swapped for its
		/// plain digit or sign, so index i names the same character in both strings.
		/// StringBuilder.Replace swaps every occurrence at once, but the loop reads the unchanged
		/// input, so each occurrence is still recorded. Example: "x²+y₃" returns "x2+y3" with sup =
		/// [1] and sub = [4], and the plain '+' is not recorded.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string AddList (string text)
		{
			// Clears the previous call's results, so only the latest string's marks reach the mesh
			// pass.
			sup.Clear ();
			sub.Clear ();
			plus.Clear ();
			minus.Clear ();
			var stringBulider = new System.Text.StringBuilder (text);
			for (int i = 0; i < text.Length; i++) {
				switch (text [i]) {
				case '⁰': 
					stringBulider.Replace (text [i], '0');
					sup.Add (i);
					break;
				case '¹': 
					stringBulider.Replace (text [i], '1');
					sup.Add (i);
					break;
				case '²': 
					stringBulider.Replace (text [i], '2'); 
					sup.Add (i);
					break;
				case '³': 
					stringBulider.Replace (text [i], '3');
					sup.Add (i);
					break;
				case '⁴': 
					stringBulider.Replace (text [i], '4');
					sup.Add (i);
					break;
				case '⁵': 
					stringBulider.Replace (text [i], '5');
					sup.Add (i);
					break;
				case '⁶': 
					stringBulider.Replace (text [i], '6');
					sup.Add (i);
					break;
				case '⁷': 
					stringBulider.Replace (text [i], '7');
					sup.Add (i);
					break;
				case '⁸': 
					stringBulider.Replace (text [i], '8');
					sup.Add (i);
					break;
				case '⁹': 
					stringBulider.Replace (text [i], '9');
					sup.Add (i);
					break;
				case '⁺': 
					stringBulider.Replace (text [i], '+');
					plus.Add (i);
					break;
				case '⁻': 
					stringBulider.Replace (text [i], '-');
					minus.Add (i);
					break;

				case '₀': 
					stringBulider.Replace (text [i], '0');
					sub.Add (i);
					break;
				case '₁': 
					stringBulider.Replace (text [i], '1');
					sub.Add (i);
					break;
				case '₂': 
					stringBulider.Replace (text [i], '2');
					sub.Add (i);
					break;
				case '₃': 
					stringBulider.Replace (text [i], '3');
					sub.Add (i);
					break;
				case '₄': 
					stringBulider.Replace (text [i], '4');
					sub.Add (i);
					break;
				case '₅': 
					stringBulider.Replace (text [i], '5');
					sub.Add (i);
					break;
				case '₆': 
					stringBulider.Replace (text [i], '6');
					sub.Add (i);
					break;
				case '₇': 
					stringBulider.Replace (text [i], '7');
					sub.Add (i);
					break;
				case '₈': 
					stringBulider.Replace (text [i], '8');
					sub.Add (i);
					break;
				case '₉': 
					stringBulider.Replace (text [i], '9');
					sub.Add (i);
					break;
				}
			}
			text = stringBulider.ToString ();
			return text;
		}

		/// <summary>
		/// Scratch buffer for one glyph quad: slots 0 to 3 are chosen by i &amp; 3, the quad is
		/// emitted when slot 3 is written, and the slots are then overwritten by the next glyph.
		/// </summary>
		private readonly UIVertex[] m_TempVerts = new UIVertex[4];

		/// <summary>
		/// Builds the mesh from the layout of the current text and, in the second branch, moves
		/// glyphs whose character index is in one of the four lists, treating vertex i as belonging
		/// to character i / 4. The glyph offsets use int fontSize, so they divide as integers
		/// except for the plus sign's float vertical offsets.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPopulateMesh (VertexHelper toFill)
		{
			// This return comes before the rebuild flag is set, so the flag is not left raised.
			if (font == null)
				return;

			// We don't care if we the font Texture changes while we are doing our Update.
			// The end result of cachedTextGenerator will be valid for this instance.
			// Otherwise we can get issues like Case 619238.
			m_DisableFontTextureRebuiltCallback = true;

            Vector2 extents = base.rectTransform.rect.size;

            var settings = GetGenerationSettings (extents);
            base.cachedTextGenerator.Populate (text, settings);

            // Running horizontal shift. It grows more negative by fontSize / 6 for each marked
            // glyph and carries over to all later glyphs until a line start resets it.
            Vector2 positionCorrector = Vector2.zero;

            Rect inputRect = base.rectTransform.rect;
            Vector2 textAnchorPivot = GetTextAnchorPivot (fontData.alignment);
            Vector2 refPoint = Vector2.zero;
            // Example: a centred pivot (0.5, 0.5) puts refPoint at the rect's centre.
            refPoint.x = Mathf.Lerp (inputRect.xMin, inputRect.xMax, textAnchorPivot.x);
            refPoint.y = Mathf.Lerp (inputRect.yMin, inputRect.yMax, textAnchorPivot.y);
            // Non-zero when the anchor point is not on a whole pixel; the first branch only snaps
            // glyphs and is taken when no marked glyphs need moving.
            Vector2 roundingOffset = PixelAdjustPoint (refPoint) - refPoint;

            var verts = cachedTextGenerator.verts;
            // Each position is multiplied by this before any offset is added, so the offsets below
            // act in the scaled space.
            float unitsPerPixel = 1 / pixelsPerUnit;
            //Last 4 verts are always a new line...
            int vertCount = verts.Count - 4;

            toFill.Clear ();
            IList<UILineInfo> tmp = base.cachedTextGenerator.lines;
            // When the offset is zero the else branch runs even with empty lists, and each glyph
            // then only gets a zero corrector.
            if (roundingOffset != Vector2.zero && sup.Count + sub.Count + plus.Count + minus.Count == 0) {
                for (int i = 0; i < vertCount; ++i)
                {
                    int tempVertsIndex = i & 3;
                    m_TempVerts[tempVertsIndex] = verts[i];
                    m_TempVerts[tempVertsIndex].position *= unitsPerPixel;
                    m_TempVerts[tempVertsIndex].position.x += roundingOffset.x;
                    m_TempVerts[tempVertsIndex].position.y += roundingOffset.y;
                    if (tempVertsIndex == 3)
                        toFill.AddUIVertexQuad(m_TempVerts);
                }
            }
            else
            {
                for (int i = 0; i < vertCount; ++i)
                {
                    int tempVertsIndex = i & 3;
                    m_TempVerts[tempVertsIndex] = verts[i];
                    m_TempVerts[tempVertsIndex].position *= unitsPerPixel;
                    m_TempVerts[tempVertsIndex].position.x += roundingOffset.x;
                    m_TempVerts[tempVertsIndex].position.y += roundingOffset.y;

                    // Each is set to the vertex index when this glyph is found in its list and
                    // otherwise stays 0. They are reset for every vertex.
                    int superscriptIndex = 0;
                    int subscriptIndex = 0;
                    int plusIndex = 0;
                    int minusIndex = 0;

                    for (int s = 0; s < this.sup.Count; s++) {
                        if (i / 4 == this.sup [s]) {
                            // Only the first vertex of a glyph adds to the corrector, so each
                            // marked glyph shifts the rest of the line once rather than four
                            // times. For fontSize 18 that is 3 units.
                            if (i % 4 == 0)
                                positionCorrector -= new Vector2 (base.fontSize / 6, 0);
                            superscriptIndex = i;
                            break;
                        }
                    }

                    for (int s = 0; s < this.sub.Count; s++) {
                        if (i / 4 == this.sub [s]) {
                            if (i % 4 == 0)
                                positionCorrector -= new Vector2 (base.fontSize / 6, 0);
                            subscriptIndex = i;
                            break;
                        }
                    }

                    // Plus and minus glyphs add the same fontSize / 6, although their own width
                    // shrinks by fontSize / 5.
                    for (int s = 0; s < this.plus.Count; s++) {
                        if (i / 4 == this.plus [s]) {
                            if (i % 4 == 0)
                                positionCorrector -= new Vector2 (base.fontSize / 6, 0);
                            plusIndex = i;
                            break;
                        }
                    }

                    for (int s = 0; s < this.minus.Count; s++) {
                        if (i / 4 == this.minus [s]) {
                            if (i % 4 == 0)
                                positionCorrector -= new Vector2 (base.fontSize / 6, 0);
                            minusIndex = i;
                            break;
                        }
                    }

                    // a character that starts a line is not shifted
                    if (i % 4 == 0) {
                        // This runs after the lists are checked, so a marked glyph that begins a
                        // line also gets a zero corrector, and the sum restarts from there.
                        for (int linkedTextStartPoint = 0; linkedTextStartPoint < tmp.Count; linkedTextStartPoint++) {
                            if (i / 4 == tmp [linkedTextStartPoint].startCharIdx)
                                positionCorrector = Vector2.zero;
                        }
                    }

                    // UIVertex is a struct, so a ref to the array slot is needed for the edits
                    // below to reach the quad that gets added.
                    ref Vector3 positionHelper = ref m_TempVerts[tempVertsIndex].position;

                    // The chain checks superscript, then subscript, plus and minus, so one branch
                    // applies per vertex. Example with fontSize 18 and the line's first marked
                    // glyph: the corrector is -3, so vertex 0 gets x + 0, vertex 1 x - 3, vertex 2
                    // x - 3 and y + 6, and vertex 3 y + 6. The glyph ends up 3 units narrower, and
                    // the next unmarked glyph moves 3 left to meet it.
                    if (superscriptIndex != 0) {
                        if (i % 4 == 1) {
                            positionHelper.x -= fontSize / 6;
                        } else if (i % 4 == 2) {
                            positionHelper.y += fontSize / 3;
                            positionHelper.x -= fontSize / 6;
                        } else if (i % 4 == 3) {
                            positionHelper.y += fontSize / 3;
                        }
                        // Adding fontSize / 6 cancels this glyph's own share of the corrector, so
                        // its vertices 0 and 3 keep their x.
                        positionHelper.x += positionCorrector.x + fontSize / 6;
                    } else if (subscriptIndex != 0) {
                        // Subscript mirrors this: vertices 0 and 1 go down by fontSize / 3 instead
                        // of 2 and 3 going up.
                        if (i % 4 == 0) {
                            positionHelper.y -= fontSize / 3;
                        } else if (i % 4 == 1) {
                            positionHelper.y -= fontSize / 3;
                            positionHelper.x -= fontSize / 6;
                        } else if (i % 4 == 2) {
                            positionHelper.x -= fontSize / 6;
                        }
                        positionHelper.x += positionCorrector.x + fontSize / 6;
                    } else if (plusIndex != 0) {
                        // Moves vertices 0 and 1 up by fontSize / 10 and vertices 2 and 3 up by
                        // fontSize / 3.5, and pulls vertices 1 and 2 left by fontSize / 5. For
                        // fontSize 20 that is 2, about 5.71 and 4.
                        if (i % 4 == 0) {
                            positionHelper.y += fontSize / 10.0f;
                        } else if (i % 4 == 1) {
                            positionHelper.x -= fontSize / 5;
                            positionHelper.y += fontSize / 10.0f;
                        } else if (i % 4 == 2) {
                            positionHelper.y += fontSize / 3.5f;
                            positionHelper.x -= fontSize / 5;
                        } else if (i % 4 == 3) {
                            positionHelper.y += fontSize / 3.5f;
                        }
                        positionHelper.x += positionCorrector.x + fontSize / 6;
                    } else if (minusIndex != 0) {
                        // Lifts all four vertices by fontSize / 5 and narrows the glyph by the
                        // same amount.
                        if (i % 4 == 0) {
                            positionHelper.y += fontSize / 5;
                        } else if (i % 4 == 1) {
                            positionHelper.x -= fontSize / 5;
                            positionHelper.y += fontSize / 5;
                        } else if (i % 4 == 2) {
                            positionHelper.y += fontSize / 5;
                            positionHelper.x -= fontSize / 5;
                        } else if (i % 4 == 3) {
                            positionHelper.y += fontSize / 5;
                        }
                        positionHelper.x += positionCorrector.x + fontSize / 6;
                    } else {
                        // Unmarked glyphs take only the accumulated shift, which closes the gaps
                        // left by narrowed glyphs earlier on the line.
                        positionHelper.x += positionCorrector.x;
                    }

                    // The trailing four vertices are never reached, because vertCount stops before
                    // them.
                    if (tempVertsIndex == 3)
                        toFill.AddUIVertexQuad (m_TempVerts);
                }
            }

            // Lowers the flag raised before Populate, ending the window in which font texture
            // changes are ignored.
            m_DisableFontTextureRebuiltCallback = false;
        }
	}
}
