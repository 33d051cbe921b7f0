/*
 * Applies a per-object surface look to the body mesh of a moving object, using the settings held
 * in labObj. SetMaterial first maps the albedo preset name to one of 22 integer presets through a
 * static dictionary built on first use. A switch then assigns or clears four texture slots of the
 * body's material for that preset. Whatever the preset outcome, it then copies the object's color,
 * two float values and emission color onto the same material, and mirrors the emission color and
 * level onto a Light found on a named child of labObj.gmeObj.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _MovingObject : MonoBehaviour
{
	/// <summary>
	/// Static map from preset name to switch case index, shared by every _MovingObject instance. It
	/// stays null until the first call that sees a non-null albedo name, and once assigned this
	/// code never rebuilds or changes it.
	/// </summary>
	private static Dictionary<string, int> albedoIndex;

	/// <summary>
	/// Tells the runtime never to inline this method; it changes nothing about what the body does
	/// or how overrides are dispatched.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SetMaterial()
	{
		// A null name skips both the dictionary and the texture switch, leaving every texture slot
		// and the offset as they already are; only the color, float and light steps at the end
		// still run.
		string albedoName = labObj.strAlbedo;
		int presetIndex;
		if (albedoName != null)
		{
			// The table is only built here, on the first non-null name, so objects that never set
			// an albedo never build it.
			if (albedoIndex == null)
			{
				// Capacity 22 matches the 22 entries added below, so the dictionary never has to
				// grow while it is being filled.
				Dictionary<string, int> dictionary = new Dictionary<string, int>(22);
				// Keys come from the string lookup and values run from 0 to 21 in order.
				// Dictionary.Add throws ArgumentException on a duplicate key; in that case
				// albedoIndex is never assigned, so the build is attempted again on the next call.
				dictionary.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32276), 0);
				dictionary.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29858), 1);
				dictionary.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32284), 2);
				dictionary.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32294), 3);
				dictionary.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32304), 4);
				dictionary.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32314), 5);
				dictionary.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32322), 6);
				dictionary.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32330), 7);
				dictionary.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32340), 8);
				dictionary.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32350), 9);
				dictionary.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47786), 10);
				dictionary.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47794), 11);
				dictionary.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47802), 12);
				dictionary.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47814), 13);
				dictionary.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47822), 14);
				dictionary.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47830), 15);
				dictionary.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47838), 16);
				dictionary.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47850), 17);
				dictionary.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47858), 18);
				dictionary.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47866), 19);
				dictionary.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47874), 20);
				dictionary.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47884), 21);
				// The field is assigned only after all 22 entries are in, so a later call never
				// reads a partly filled table through it.
				albedoIndex = dictionary;
			}
			// Matching is exact and case-sensitive under the default string comparer. A name that
			// is not one of the 22 keys falls through with no texture change, just like a null
			// name.
			if (albedoIndex.TryGetValue(albedoName, out presetIndex))
			{
				switch (presetIndex)
				{
				// Case 0 loads one resource (key 32396), puts it in both of the first two slots,
				// and clears the other two. Resources.Load returns null when nothing is found at
				// that path, and the as-cast yields null for a non-Texture asset, so a missing
				// asset clears the slot instead of throwing. Each .material access returns this
				// renderer's own instance material, so all four calls edit one material.
				case 0:
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32376), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32396)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29910), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32396)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32470), null);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32490), null);
					break;
				// Case 1 clears the first, third and fourth slots but never touches the second
				// slot (29910), so whatever texture an earlier call left there stays on the
				// material.
				case 1:
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32376), null);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32470), null);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32490), null);
					break;
				// Cases 2 to 5, 9 and 14 to 21 follow case 0's pattern with their own resource
				// key: one texture is loaded into the first two slots and the last two slots are
				// set to null.
				case 2:
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32376), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32518)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29910), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32518)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32470), null);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32490), null);
					break;
				case 3:
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32376), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32586)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29910), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32586)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32470), null);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32490), null);
					break;
				case 4:
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32376), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32654)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29910), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32654)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32470), null);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32490), null);
					break;
				case 5:
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32376), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32722)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29910), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32722)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32470), null);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32490), null);
					break;
				// Case 6 fills the third slot with a second resource (32864) while still clearing
				// the fourth; it is the only preset where those two slots end up different.
				case 6:
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32376), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32792)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29910), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32792)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32470), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32864)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32490), null);
					break;
				// Cases 7 and 8 load a second resource into both the third and fourth slots, so
				// all four slots are filled. They are the only presets that set the fourth slot.
				case 7:
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32376), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32950)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29910), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32950)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32470), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(33022)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32490), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(33022)) as Texture);
					break;
				case 8:
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32376), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(33108)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29910), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(33108)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32470), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(33180)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32490), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(33180)) as Texture);
					break;
				case 9:
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32376), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(33266)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29910), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(33266)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32470), null);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32490), null);
					break;
				// Cases 10 to 13 also shift the main texture by 0.5 on U and 0 on V. A vertex with
				// U = 0.3 then samples at 0.8, and U = 0.7 reaches 1.2, which the texture's wrap
				// mode resolves.
				case 10:
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32376), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47894)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29910), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47894)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32470), null);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32490), null);
					// Only cases 10 to 13 write the offset, and no other case resets it to zero. A
					// shift applied here therefore stays on the instance material when the same
					// object is later given another preset.
					gmeBody.GetComponent<MeshRenderer>().material.mainTextureOffset = new Vector2(0.5f, 0f);
					break;
				case 11:
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32376), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47954)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29910), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47954)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32470), null);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32490), null);
					gmeBody.GetComponent<MeshRenderer>().material.mainTextureOffset = new Vector2(0.5f, 0f);
					break;
				case 12:
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32376), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48014)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29910), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48014)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32470), null);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32490), null);
					gmeBody.GetComponent<MeshRenderer>().material.mainTextureOffset = new Vector2(0.5f, 0f);
					break;
				case 13:
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32376), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48078)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29910), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48078)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32470), null);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32490), null);
					gmeBody.GetComponent<MeshRenderer>().material.mainTextureOffset = new Vector2(0.5f, 0f);
					break;
				case 14:
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32376), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48138)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29910), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48138)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32470), null);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32490), null);
					break;
				case 15:
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32376), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48198)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29910), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48198)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32470), null);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32490), null);
					break;
				case 16:
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32376), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48258)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29910), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48258)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32470), null);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32490), null);
					break;
				case 17:
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32376), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48322)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29910), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48322)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32470), null);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32490), null);
					break;
				case 18:
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32376), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48382)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29910), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48382)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32470), null);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32490), null);
					break;
				case 19:
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32376), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48442)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29910), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48442)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32470), null);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32490), null);
					break;
				case 20:
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32376), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48502)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29910), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48502)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32470), null);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32490), null);
					break;
				// A key added to the table above needs a matching case here, because an index with
				// no case is still found by TryGetValue and then does nothing.
				case 21:
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32376), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48564)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29910), Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48564)) as Texture);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32470), null);
					gmeBody.GetComponent<MeshRenderer>().material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32490), null);
					break;
				}
			}
		}
		// Runs on every call, whether the preset was applied, unknown or null. The local holds the
		// instance material so the remaining writes skip repeated component lookups.
		Material material = gmeBody.GetComponent<MeshRenderer>().material;
		// The color comes straight from labObj.colObject, alpha included, with no clamping or
		// conversion here.
		material.color = labObj.colObject;
		// Both floats pass unchanged from fMetallic and fSmoothness to the properties named by
		// keys 33342 and 33364. No range check happens here, so any clamping depends on the
		// shader.
		material.SetFloat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(33342), labObj.fMetallic);
		material.SetFloat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(33364), labObj.fSmoothness);
		// The same emission color is reused for the light below, so after each call the material's
		// emission and the light's tint match.
		material.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29996), labObj.colEmission);
		// The child is searched under labObj.gmeObj, not under gmeBody, so the light is looked up
		// in the lab object's hierarchy while the material edits above target the body's renderer.
		Light light = Lab3D.GetChildGameObjectByName(labObj.gmeObj, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36106)).GetComponent<Light>();
		light.color = labObj.colEmission;
		// Intensity is the emission level scaled by 8: a level of 0.5 gives 4, 1 gives 8, and 0
		// gives a light with zero intensity that stays enabled.
		light.intensity = labObj.fEmissionLevel * 8f;
	}
}
