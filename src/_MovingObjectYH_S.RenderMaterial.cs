/*
 * Applies the appearance settings held in labObj to seven mesh parts and to one child light. Three
 * of the parts are named as arc pieces and four as cube sides. The work runs as one fixed pass.
 * First the rendering mode is chosen from the alpha of labObj.colObject. Then a switch on
 * labObj.strAlbedo loads one texture set from Resources into every part. After that, colour,
 * metallic, smoothness and emission values are copied to each part's material, and the light takes
 * the emission colour and a scaled intensity. Within each step every part receives the same
 * values, so after a call the seven materials differ only in what each held before.
 */
using UnityEngine;
using Valve.VR;

public partial class _MovingObjectYH_S : _MovingObject
{
	/// <summary>
	/// Overrides the base class hook and rebuilds the whole look from labObj on every call. It
	/// reads labObj, the seven part fields and the child light, and returns nothing. Every value is
	/// pushed again rather than compared, so calling it twice with the same labObj gives the same
	/// result. The exception is texture slots that the chosen switch case leaves untouched.
	/// </summary>
	public override void SetMaterial()
	{
		// Reused in turn for each of the seven part materials in the final colour pass. It holds a
		// reference to the renderer's material, so writes through it land on that renderer.
		Material mat;
		// Holds the Light component found under labObj.gmeObj. It is used only at the very end, to
		// mirror the emission settings.
		Light labLight;   

		// This is an exact float comparison, so only an alpha of exactly 1 counts as opaque. An
		// alpha of 0.999 still switches all seven parts to Transparent, and an alpha above 1 would
		// take this branch too. The mode is chosen from the same colObject that is written as the
		// colour below, so mode and alpha agree once the method ends.
		if (labObj.colObject.a != 1f)
		{
			// Renderer.material gives this renderer its own material instance on first access. The
			// mode change therefore affects this part's material rather than a shared asset, and
			// later accesses in this method reach that same instance.
			Lab3D.SetMaterialRenderingMode(gme_Arc_R.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Transparent);
			Lab3D.SetMaterialRenderingMode(gme_Arc_Front.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Transparent);
			Lab3D.SetMaterialRenderingMode(gme_Arc_Back.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Transparent);
			Lab3D.SetMaterialRenderingMode(gmeCubeLeft.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Transparent);
			Lab3D.SetMaterialRenderingMode(gmeCubeRight.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Transparent);
			Lab3D.SetMaterialRenderingMode(gmeCubeTop.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Transparent);
			// The bottom side is the seventh part. Both branches list the same parts in the same
			// order: three arc pieces, then four cube sides.
			Lab3D.SetMaterialRenderingMode(gmeCubeBottom.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Transparent);
		}
		else
		{
			// Opaque branch, taken only for alpha exactly 1. It names the same seven parts in the
			// same order as the Transparent branch. A part listed in only one branch would keep
			// whatever mode it had before whenever the other branch runs.
			Lab3D.SetMaterialRenderingMode(gme_Arc_R.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Opaque);
			Lab3D.SetMaterialRenderingMode(gme_Arc_Front.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Opaque);
			Lab3D.SetMaterialRenderingMode(gme_Arc_Back.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Opaque);
			Lab3D.SetMaterialRenderingMode(gmeCubeLeft.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Opaque);
			Lab3D.SetMaterialRenderingMode(gmeCubeRight.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Opaque);
			Lab3D.SetMaterialRenderingMode(gmeCubeTop.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Opaque);
			Lab3D.SetMaterialRenderingMode(gmeCubeBottom.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Opaque);
		}

		// Chooses one texture set for all seven parts from the key in labObj.strAlbedo. There is
		// no default case. A key matching none of the ten labels, or a null string, changes no
		// texture, and every part keeps the textures it had from the previous call or from its
		// original material. Within a case every part gets the same slot writes. A new part
		// therefore has to be added to each case as well as to the mode and colour passes.
		switch (labObj.strAlbedo)
		{
			// Case ALBEDO_01 puts TEXTURE_01 in both the main slot and the emission slot, and
			// clears both other map slots. A metallic or second map left by an ALBEDO_07 to
			// ALBEDO_09 call does not carry over.
			case "ALBEDO_01":
				// Resources.Load returns null when no asset of that name exists under a Resources
				// folder. The as cast also yields null for an asset that is not a Texture. In
				// either case SetTexture receives null and the main slot ends up empty.
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_01") as Texture);
				// The emission map gets the same texture as the main map, so the emissive pattern
				// follows the main pattern. How strong the emission is comes from the emission
				// colour set after the switch.
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_01") as Texture);
				// Passing null empties the slot, which removes any map a previous call had placed
				// here.
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				// Cleared together with the metallic slot. The only cases that fill it are
				// ALBEDO_08 and ALBEDO_09, and both fill it with the same texture they put into
				// _MetallicGlossMap.
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				// Front arc piece, with the same four writes. Every part below repeats the
				// pattern, each through its own GetComponent call and its own material instance.
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_01") as Texture);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_01") as Texture);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_01") as Texture);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_01") as Texture);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				// The cube sides get exactly the same texture set as the arc pieces, so no part
				// differs from the others in its textures.
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_01") as Texture);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_01") as Texture);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_01") as Texture);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_01") as Texture);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_01") as Texture);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_01") as Texture);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_01") as Texture);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_01") as Texture);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);
				// Ends the ALBEDO_01 case. C# does not let a non-empty switch section run on into
				// the next one.
				break;

			// Case ALBEDO_02 is the only case that loads no texture. The main, metallic and second
			// map slots are all cleared. _EmissionMap is not written here, so a texture an earlier
			// call put in the emission slot stays there after switching to this key.
			case "ALBEDO_02":
				// The main slot is emptied. The colour written after the switch is then the only
				// main colour input this method sets for the part.
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", null);
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", null);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", null);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", null);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", null);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", null);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", null);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);
				break;

			// Case ALBEDO_03 follows the ALBEDO_01 layout with TEXTURE_02. One texture goes into
			// the main and emission slots, and the metallic and second map slots are cleared.
			case "ALBEDO_03":
				// Each line calls Resources.Load again with the same name. Renaming the asset
				// means changing every occurrence in this case, fourteen in all.
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_02") as Texture);
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_02") as Texture);
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_02") as Texture);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_02") as Texture);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_02") as Texture);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_02") as Texture);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_02") as Texture);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_02") as Texture);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_02") as Texture);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_02") as Texture);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_02") as Texture);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_02") as Texture);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_02") as Texture);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_02") as Texture);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);
				break;

			// Case ALBEDO_04 uses the same layout with TEXTURE_03. So far the mapping is ALBEDO_01
			// to TEXTURE_01, ALBEDO_03 to TEXTURE_02 and ALBEDO_04 to TEXTURE_03. From ALBEDO_03
			// on, key and texture numbers are offset by one, with ALBEDO_02 loading nothing.
			case "ALBEDO_04":
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_03") as Texture);
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_03") as Texture);
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_03") as Texture);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_03") as Texture);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_03") as Texture);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_03") as Texture);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_03") as Texture);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_03") as Texture);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_03") as Texture);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_03") as Texture);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_03") as Texture);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_03") as Texture);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_03") as Texture);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_03") as Texture);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);
				break;

			// Case ALBEDO_05 uses the same one-texture layout with TEXTURE_04 in the main and
			// emission slots. Both map slots are cleared.
			case "ALBEDO_05":
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_04") as Texture);
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_04") as Texture);
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_04") as Texture);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_04") as Texture);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_04") as Texture);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_04") as Texture);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_04") as Texture);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_04") as Texture);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_04") as Texture);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_04") as Texture);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_04") as Texture);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_04") as Texture);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_04") as Texture);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_04") as Texture);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);
				break;

			// Case ALBEDO_06 uses the same layout with TEXTURE_05. It is the last case that loads
			// a single texture before the two-texture cases begin.
			case "ALBEDO_06":
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_05") as Texture);
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_05") as Texture);
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_05") as Texture);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_05") as Texture);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_05") as Texture);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_05") as Texture);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_05") as Texture);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_05") as Texture);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_05") as Texture);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_05") as Texture);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_05") as Texture);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_05") as Texture);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_05") as Texture);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_05") as Texture);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);
				break;

			// Case ALBEDO_07 is the first to fill the metallic slot. TEXTURE_06 goes into the main
			// and emission slots and TEXTURE_07 into _MetallicGlossMap, while the second map slot
			// is still cleared. From here each case uses two textures, so the offset grows:
			// ALBEDO_07 uses 06 and 07, ALBEDO_08 uses 08 and 09, ALBEDO_09 uses 10 and 11, and
			// ALBEDO_10 returns to one texture, 12.
			case "ALBEDO_07":
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_06") as Texture);
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_06") as Texture);
				// If TEXTURE_07 is missing or is not a Texture, this becomes null and the metallic
				// slot is emptied, just as in the single-texture cases. The metallic and
				// smoothness floats are still written after the switch either way.
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", Resources.Load("TEXTURE_07") as Texture);
				// This is the only case that fills the metallic slot while leaving the second map
				// slot empty.
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_06") as Texture);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_06") as Texture);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", Resources.Load("TEXTURE_07") as Texture);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_06") as Texture);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_06") as Texture);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", Resources.Load("TEXTURE_07") as Texture);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_06") as Texture);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_06") as Texture);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", Resources.Load("TEXTURE_07") as Texture);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_06") as Texture);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_06") as Texture);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", Resources.Load("TEXTURE_07") as Texture);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_06") as Texture);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_06") as Texture);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", Resources.Load("TEXTURE_07") as Texture);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_06") as Texture);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_06") as Texture);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", Resources.Load("TEXTURE_07") as Texture);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);
				break;

			// Case ALBEDO_08 puts TEXTURE_08 in the main and emission slots. TEXTURE_09 goes into
			// both the metallic slot and SECOND_MAP_PROPERTY.
			case "ALBEDO_08":
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_08") as Texture);
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_08") as Texture);
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", Resources.Load("TEXTURE_09") as Texture);
				// Gets the same texture as the metallic slot on the line above. The two are loaded
				// by separate calls, so both names must stay identical for the slots to match.
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", Resources.Load("TEXTURE_09") as Texture);

				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_08") as Texture);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_08") as Texture);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", Resources.Load("TEXTURE_09") as Texture);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", Resources.Load("TEXTURE_09") as Texture);

				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_08") as Texture);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_08") as Texture);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", Resources.Load("TEXTURE_09") as Texture);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", Resources.Load("TEXTURE_09") as Texture);

				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_08") as Texture);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_08") as Texture);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", Resources.Load("TEXTURE_09") as Texture);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", Resources.Load("TEXTURE_09") as Texture);

				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_08") as Texture);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_08") as Texture);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", Resources.Load("TEXTURE_09") as Texture);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", Resources.Load("TEXTURE_09") as Texture);

				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_08") as Texture);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_08") as Texture);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", Resources.Load("TEXTURE_09") as Texture);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", Resources.Load("TEXTURE_09") as Texture);

				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_08") as Texture);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_08") as Texture);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", Resources.Load("TEXTURE_09") as Texture);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", Resources.Load("TEXTURE_09") as Texture);
				break;

			// Case ALBEDO_09 has the same four-slot layout as ALBEDO_08. TEXTURE_10 goes into the
			// main and emission slots, and TEXTURE_11 into both map slots.
			case "ALBEDO_09":
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_10") as Texture);
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_10") as Texture);
				// TEXTURE_11 fills the metallic slot here and the second map slot on the next
				// line, the same pairing ALBEDO_08 uses with TEXTURE_09.
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", Resources.Load("TEXTURE_11") as Texture);
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", Resources.Load("TEXTURE_11") as Texture);

				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_10") as Texture);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_10") as Texture);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", Resources.Load("TEXTURE_11") as Texture);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", Resources.Load("TEXTURE_11") as Texture);

				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_10") as Texture);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_10") as Texture);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", Resources.Load("TEXTURE_11") as Texture);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", Resources.Load("TEXTURE_11") as Texture);

				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_10") as Texture);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_10") as Texture);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", Resources.Load("TEXTURE_11") as Texture);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", Resources.Load("TEXTURE_11") as Texture);

				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_10") as Texture);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_10") as Texture);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", Resources.Load("TEXTURE_11") as Texture);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", Resources.Load("TEXTURE_11") as Texture);

				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_10") as Texture);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_10") as Texture);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", Resources.Load("TEXTURE_11") as Texture);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", Resources.Load("TEXTURE_11") as Texture);

				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_10") as Texture);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_10") as Texture);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", Resources.Load("TEXTURE_11") as Texture);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", Resources.Load("TEXTURE_11") as Texture);
				break;

			// Case ALBEDO_10, the last label, returns to the one-texture layout with TEXTURE_12.
			// It clears both map slots, so a metallic map set by ALBEDO_07 to ALBEDO_09 does not
			// survive a switch to this key.
			case "ALBEDO_10":
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_12") as Texture);
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_12") as Texture);
				// Emptied for every part in this case, just as in ALBEDO_01 and ALBEDO_03 to
				// ALBEDO_06.
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gme_Arc_R.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_12") as Texture);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_12") as Texture);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gme_Arc_Front.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_12") as Texture);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_12") as Texture);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gme_Arc_Back.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_12") as Texture);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_12") as Texture);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeLeft.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_12") as Texture);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_12") as Texture);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeRight.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_12") as Texture);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_12") as Texture);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeTop.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);

				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("TEXTURE_12") as Texture);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_EmissionMap", Resources.Load("TEXTURE_12") as Texture);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
				gmeCubeBottom.GetComponent<MeshRenderer>().material.SetTexture("SECOND_MAP_PROPERTY", null);
				// After this break, a matched case has written the main slot of all seven parts.
				// An unmatched key has written nothing.
				break;
		}

		// Colour pass, run for every key, including unmatched ones. Each part's material gets the
		// same colour, metallic, smoothness and emission values, so these settings apply even when
		// the switch changed no texture.
		mat = gme_Arc_R.GetComponent<MeshRenderer>().material;
		// Material.color writes the shader's main colour. Its alpha is the same colObject alpha
		// tested at the top, so an alpha of 0.5 is written into a material that was just switched
		// to Transparent mode.
		mat.color = labObj.colObject;
		// METALLIC_PROPERTY and SMOOTHNESS_PROPERTY are written under these names. The values go
		// through exactly as labObj holds them, with no clamping in this method.
		mat.SetFloat("METALLIC_PROPERTY", labObj.fMetallic);
		mat.SetFloat("SMOOTHNESS_PROPERTY", labObj.fSmoothness);
		// The same colEmission value becomes the light colour at the end, so the material emission
		// and the light share one colour once the method finishes.
		mat.SetColor("EMISSION_COLOR_PROPERTY", labObj.colEmission);

		// Front arc piece with the same four assignments; mat is simply pointed at the next part's
		// material.
		mat = gme_Arc_Front.GetComponent<MeshRenderer>().material;
		mat.color = labObj.colObject;
		mat.SetFloat("METALLIC_PROPERTY", labObj.fMetallic);
		mat.SetFloat("SMOOTHNESS_PROPERTY", labObj.fSmoothness);
		mat.SetColor("EMISSION_COLOR_PROPERTY", labObj.colEmission);

		mat = gme_Arc_Back.GetComponent<MeshRenderer>().material;
		mat.color = labObj.colObject;
		mat.SetFloat("METALLIC_PROPERTY", labObj.fMetallic);
		mat.SetFloat("SMOOTHNESS_PROPERTY", labObj.fSmoothness);
		mat.SetColor("EMISSION_COLOR_PROPERTY", labObj.colEmission);

		// The cube sides follow in the same order as in the mode and texture passes.
		mat = gmeCubeLeft.GetComponent<MeshRenderer>().material;
		mat.color = labObj.colObject;
		mat.SetFloat("METALLIC_PROPERTY", labObj.fMetallic);
		mat.SetFloat("SMOOTHNESS_PROPERTY", labObj.fSmoothness);
		mat.SetColor("EMISSION_COLOR_PROPERTY", labObj.colEmission);

		mat = gmeCubeRight.GetComponent<MeshRenderer>().material;
		mat.color = labObj.colObject;
		mat.SetFloat("METALLIC_PROPERTY", labObj.fMetallic);
		mat.SetFloat("SMOOTHNESS_PROPERTY", labObj.fSmoothness);
		mat.SetColor("EMISSION_COLOR_PROPERTY", labObj.colEmission);

		mat = gmeCubeTop.GetComponent<MeshRenderer>().material;
		mat.color = labObj.colObject;
		mat.SetFloat("METALLIC_PROPERTY", labObj.fMetallic);
		mat.SetFloat("SMOOTHNESS_PROPERTY", labObj.fSmoothness);
		mat.SetColor("EMISSION_COLOR_PROPERTY", labObj.colEmission);

		// The bottom side is the seventh and last part. Like every other part, it appears in all
		// three passes.
		mat = gmeCubeBottom.GetComponent<MeshRenderer>().material;
		mat.color = labObj.colObject;
		mat.SetFloat("METALLIC_PROPERTY", labObj.fMetallic);
		mat.SetFloat("SMOOTHNESS_PROPERTY", labObj.fSmoothness);
		mat.SetColor("EMISSION_COLOR_PROPERTY", labObj.colEmission);

		// Looks up a child named Light under labObj.gmeObj through Lab3D.GetChildGameObjectByName
		// and takes its Light component. This runs last, after all seven materials are set.
		labLight = Lab3D.GetChildGameObjectByName(labObj.gmeObj, "Light").GetComponent<Light>();
		// The light is tinted with the emission colour, matching the emission colour written into
		// the materials above.
		labLight.color = labObj.colEmission;
		// Intensity is the emission level times 8. An fEmissionLevel of 0.5 gives 4, 1 gives 8,
		// and 0 gives an intensity of 0, at which the light adds nothing.
		labLight.intensity = labObj.fEmissionLevel * 8f;
	}
}
