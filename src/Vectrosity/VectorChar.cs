/*
 * Builds a shared table of 256 slots the first time it is asked for, and returns that same table
 * on every later request. Each slot is either null or an array of 2D points. The static data
 * property is the only way in. It checks the cached field, and on the first read it allocates the
 * table, stores it in that field and fills a fixed set of slots from hard-coded coordinates.
 * Across all filled slots, x runs from 0 to 0.8 and y runs from 0 down to -1.25. The origin is
 * therefore the top-left corner, and points move down the box as y falls. No call order is needed;
 * only the first read of data pays the cost of building the table.
 */
using UnityEngine;

namespace Vectrosity
{
	/// <summary>
	/// Keeps no instance state. The table lives in a static field behind a static property, so
	/// callers read VectorChar.data without creating an object.
	/// </summary>
	public class VectorChar
	{
		/// <summary>
		/// Sets the length of the outer array built in data, so slot indices run from 0 to 255. The
		/// highest slot filled is 122, so a value below 123 would make that assignment throw an
		/// IndexOutOfRangeException.
		/// </summary>
		public const int numberOfCharacters = 256;
		
		/// <summary>
		/// Cache for the table: null until data is first read, then the single outer array every
		/// caller gets back. Nothing in this class sets it back to null.
		/// </summary>
		static Vector2[][] points;
		
		/// <summary>
		/// Returns the cached outer array itself, not a copy. A caller that writes into a slot or
		/// into a point array changes what every later caller sees. Slots that are never assigned
		/// stay null: 0 through 32, 36, 64, and 123 through 255. A lookup must check for null
		/// before reading a length or indexing points.
		/// </summary>
		public static Vector2[][] data {
			get {
				// Fast path for every read after the first; the fill below runs only while the
				// cache is still null.
				if (points != null)
				{
					return points;
				}
				
				// The array is stored in the field before filling, so the assignments below write
				// straight into the cached table. Every slot starts out null, and only the indices
				// assigned below gain points.
				points = new Vector2[numberOfCharacters][];
				// Every slot filled here holds an even number of points, so they can be taken as
				// consecutive pairs. In this slot, (0,-0.9)-(0,-1.0) is a short run near the
				// bottom, and (0,0)-(0,-0.75) is a longer run from the top, both on x = 0.
				points[33] = new Vector2[]{new Vector2(0.0f, -0.9f),new Vector2(0.0f, -1.0f),new Vector2(0.0f, 0.0f),new Vector2(0.0f, -0.75f)};
				points[34] = new Vector2[]{new Vector2(0.15f, 0.0f),new Vector2(0.15f, -0.25f),new Vector2(0.45f, -0.25f),new Vector2(0.45f, 0.0f)};
				points[35] = new Vector2[]{new Vector2(0.2f, 0.0f),new Vector2(0.2f, -1.0f),new Vector2(0.0f, -0.33f),new Vector2(0.6f, -0.33f),new Vector2(0.4f, 0.0f),new Vector2(0.4f, -1.0f),new Vector2(0.0f, -0.66f),new Vector2(0.6f, -0.66f)};
				// Shared points are written out again rather than reused: (0.45,-1.0) ends the
				// sixth pair and starts the seventh. The last pair, (0,-1.0)-(0.6,0.0), runs
				// corner to corner across the full 0.6 width and 1.0 height.
				points[37] = new Vector2[]{new Vector2(0.0f, 0.0f),new Vector2(0.0f, -0.25f),new Vector2(0.15f, 0.0f),new Vector2(0.15f, -0.25f),new Vector2(0.0f, -0.25f),new Vector2(0.15f, -0.25f),new Vector2(0.0f, 0.0f),new Vector2(0.15f, 0.0f),new Vector2(0.6f, -0.75f),new Vector2(0.45f, -0.75f),new Vector2(0.6f, -1.0f),new Vector2(0.45f, -1.0f),new Vector2(0.45f, -1.0f),new Vector2(0.45f, -0.75f),new Vector2(0.6f, -1.0f),new Vector2(0.6f, -0.75f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, 0.0f)};
				points[38] = new Vector2[]{new Vector2(0.2f, -0.5f),new Vector2(0.2f, 0.0f),new Vector2(0.0f, -0.5f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f),new Vector2(0.2f, -0.5f),new Vector2(0.6f, -1.0f),new Vector2(0.6f, -1.0f),new Vector2(0.6f, -0.7f),new Vector2(0.2f, 0.0f),new Vector2(0.5f, 0.0f),new Vector2(0.5f, -0.5f),new Vector2(0.5f, 0.0f),new Vector2(0.0f, -0.5f),new Vector2(0.5f, -0.5f)};
				points[39] = new Vector2[]{new Vector2(0.3f, -0.25f),new Vector2(0.45f, 0.0f)};
				points[40] = new Vector2[]{new Vector2(0.45f, 0.0f),new Vector2(0.15f, -0.25f),new Vector2(0.15f, -0.25f),new Vector2(0.15f, -0.75f),new Vector2(0.45f, -1.0f),new Vector2(0.15f, -0.75f)};
				points[41] = new Vector2[]{new Vector2(0.15f, 0.0f),new Vector2(0.45f, -0.25f),new Vector2(0.45f, -0.25f),new Vector2(0.45f, -0.75f),new Vector2(0.15f, -1.0f),new Vector2(0.45f, -0.75f)};
				points[42] = new Vector2[]{new Vector2(0.3f, -1.0f),new Vector2(0.3f, 0.0f),new Vector2(0.6f, -0.5f),new Vector2(0.0f, -0.5f),new Vector2(0.5f, -0.1f),new Vector2(0.1f, -0.9f),new Vector2(0.5f, -0.9f),new Vector2(0.1f, -0.1f)};
				points[43] = new Vector2[]{new Vector2(0.0f, -0.5f),new Vector2(0.6f, -0.5f),new Vector2(0.3f, -0.9f),new Vector2(0.3f, -0.1f)};
				points[44] = new Vector2[]{new Vector2(0.0f, -1.0f),new Vector2(0.15f, -0.75f)};
				// Simplest case: one pair, from (0,-0.5) to (0.6,-0.5), a horizontal span of 0.6
				// at half the 1.0 height.
				points[45] = new Vector2[]{new Vector2(0.0f, -0.5f),new Vector2(0.6f, -0.5f)};
				points[46] = new Vector2[]{new Vector2(0.0f, -0.9f),new Vector2(0.0f, -1.0f)};
				points[47] = new Vector2[]{new Vector2(0.6f, 0.0f),new Vector2(0.0f, -1.0f)};
				// The four pairs outline the full 0.6 by 1.0 box. The first two are verticals at x
				// = 0 and x = 0.6; the last two are the top and bottom edges. (0.6,0.0) is
				// repeated as the end of the second pair and the start of the third.
				points[48] = new Vector2[]{new Vector2(0.0f, -1.0f),new Vector2(0.0f, 0.0f),new Vector2(0.6f, -1.0f),new Vector2(0.6f, 0.0f),new Vector2(0.6f, 0.0f),new Vector2(0.0f, 0.0f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f)};
				// A single vertical pair on x = 0.3, the middle of the 0.6 width, running the full
				// height from -1.0 to 0.0.
				points[49] = new Vector2[]{new Vector2(0.3f, -1.0f),new Vector2(0.3f, 0.0f)};
				points[50] = new Vector2[]{new Vector2(0.6f, 0.0f),new Vector2(0.0f, 0.0f),new Vector2(0.6f, 0.0f),new Vector2(0.6f, -0.5f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -0.5f),new Vector2(0.0f, -0.5f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f)};
				points[51] = new Vector2[]{new Vector2(0.6f, 0.0f),new Vector2(0.0f, 0.0f),new Vector2(0.6f, -1.0f),new Vector2(0.6f, 0.0f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -0.5f)};
				points[52] = new Vector2[]{new Vector2(0.0f, -0.5f),new Vector2(0.0f, 0.0f),new Vector2(0.6f, -1.0f),new Vector2(0.6f, 0.0f),new Vector2(0.6f, -0.5f),new Vector2(0.0f, -0.5f)};
				points[53] = new Vector2[]{new Vector2(0.0f, 0.0f),new Vector2(0.6f, 0.0f),new Vector2(0.0f, 0.0f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -0.5f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -1.0f),new Vector2(0.6f, -0.5f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f)};
				points[54] = new Vector2[]{new Vector2(0.0f, 0.0f),new Vector2(0.6f, 0.0f),new Vector2(0.6f, -0.5f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -1.0f),new Vector2(0.6f, -0.5f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f),new Vector2(0.0f, 0.0f),new Vector2(0.0f, -1.0f)};
				points[55] = new Vector2[]{new Vector2(0.0f, 0.0f),new Vector2(0.6f, 0.0f),new Vector2(0.6f, -1.0f),new Vector2(0.6f, 0.0f)};
				points[56] = new Vector2[]{new Vector2(0.0f, 0.0f),new Vector2(0.6f, 0.0f),new Vector2(0.6f, -1.0f),new Vector2(0.6f, 0.0f),new Vector2(0.0f, 0.0f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, -0.5f),new Vector2(0.0f, -0.5f)};
				points[57] = new Vector2[]{new Vector2(0.0f, 0.0f),new Vector2(0.6f, 0.0f),new Vector2(0.6f, -1.0f),new Vector2(0.6f, 0.0f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, -0.5f),new Vector2(0.0f, -0.5f),new Vector2(0.0f, 0.0f),new Vector2(0.0f, -0.5f)};
				points[58] = new Vector2[]{new Vector2(0.0f, -0.9f),new Vector2(0.0f, -1.0f),new Vector2(0.0f, -0.3f),new Vector2(0.0f, -0.4f)};
				points[59] = new Vector2[]{new Vector2(0.0f, -1.0f),new Vector2(0.15f, -0.75f),new Vector2(0.1f, -0.3f),new Vector2(0.1f, -0.4f)};
				points[60] = new Vector2[]{new Vector2(0.6f, 0.0f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -0.5f)};
				points[61] = new Vector2[]{new Vector2(0.6f, -0.25f),new Vector2(0.0f, -0.25f),new Vector2(0.6f, -0.75f),new Vector2(0.0f, -0.75f)};
				points[62] = new Vector2[]{new Vector2(0.0f, 0.0f),new Vector2(0.6f, -0.5f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, -0.5f)};
				points[63] = new Vector2[]{new Vector2(0.0f, -0.9f),new Vector2(0.0f, -1.0f),new Vector2(0.0f, -0.75f),new Vector2(0.0f, -0.5f),new Vector2(0.0f, -0.5f),new Vector2(0.3f, -0.5f),new Vector2(0.3f, 0.0f),new Vector2(0.3f, -0.5f),new Vector2(0.0f, 0.0f),new Vector2(0.3f, 0.0f)};
				points[65] = new Vector2[]{new Vector2(0.0f, -1.0f),new Vector2(0.0f, -0.3f),new Vector2(0.6f, -0.3f),new Vector2(0.6f, -1.0f),new Vector2(0.3f, 0.0f),new Vector2(0.0f, -0.3f),new Vector2(0.3f, 0.0f),new Vector2(0.6f, -0.3f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -0.5f)};
				// Uses finer values (0.447, 0.448, 0.155, 0.347, 0.653, 0.845) than the 0.05 steps
				// most slots use. For example, the pair (0.448,-0.5)-(0.0,-0.5) spans 0.448 at
				// half height. These values pair up around the middle: 0.155 + 0.845 = 1.0 and
				// 0.347 + 0.653 = 1.0, so the top and bottom halves mirror each other about y =
				// -0.5.
				points[66] = new Vector2[]{new Vector2(0.0f, -1.0f),new Vector2(0.0f, 0.0f),new Vector2(0.447f, 0.0f),new Vector2(0.0f, 0.0f),new Vector2(0.447f, 0.0f),new Vector2(0.6f, -0.155f),new Vector2(0.6f, -0.347f),new Vector2(0.6f, -0.155f),new Vector2(0.448f, -0.5f),new Vector2(0.6f, -0.347f),new Vector2(0.448f, -0.5f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -0.653f),new Vector2(0.448f, -0.5f),new Vector2(0.6f, -0.653f),new Vector2(0.6f, -0.845f),new Vector2(0.447f, -1.0f),new Vector2(0.6f, -0.845f),new Vector2(0.0f, -1.0f),new Vector2(0.447f, -1.0f)};
				points[67] = new Vector2[]{new Vector2(0.6f, 0.0f),new Vector2(0.0f, 0.0f),new Vector2(0.0f, 0.0f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f)};
				points[68] = new Vector2[]{new Vector2(0.0f, 0.0f),new Vector2(0.0f, -1.0f),new Vector2(0.447f, 0.0f),new Vector2(0.0f, 0.0f),new Vector2(0.447f, 0.0f),new Vector2(0.6f, -0.155f),new Vector2(0.6f, -0.845f),new Vector2(0.6f, -0.155f),new Vector2(0.6f, -0.845f),new Vector2(0.447f, -1.0f),new Vector2(0.447f, -1.0f),new Vector2(0.0f, -1.0f)};
				points[69] = new Vector2[]{new Vector2(0.0f, 0.0f),new Vector2(0.6f, 0.0f),new Vector2(0.0f, 0.0f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f),new Vector2(0.0f, -0.5f),new Vector2(0.3f, -0.5f)};
				points[70] = new Vector2[]{new Vector2(0.0f, 0.0f),new Vector2(0.6f, 0.0f),new Vector2(0.0f, 0.0f),new Vector2(0.0f, -1.0f),new Vector2(0.0f, -0.5f),new Vector2(0.3f, -0.5f)};
				points[71] = new Vector2[]{new Vector2(0.6f, 0.0f),new Vector2(0.0f, 0.0f),new Vector2(0.0f, -1.0f),new Vector2(0.0f, 0.0f),new Vector2(0.6f, -1.0f),new Vector2(0.6f, -0.5f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f),new Vector2(0.3f, -0.5f),new Vector2(0.6f, -0.5f)};
				points[72] = new Vector2[]{new Vector2(0.0f, 0.0f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, 0.0f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -0.5f)};
				points[73] = new Vector2[]{new Vector2(0.6f, 0.0f),new Vector2(0.0f, 0.0f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f),new Vector2(0.3f, -1.0f),new Vector2(0.3f, 0.0f)};
				points[74] = new Vector2[]{new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, -1.0f),new Vector2(0.6f, 0.0f),new Vector2(0.0f, -1.0f),new Vector2(0.0f, -0.725f)};
				points[75] = new Vector2[]{new Vector2(0.0f, 0.0f),new Vector2(0.0f, -1.0f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, 0.0f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -1.0f)};
				points[76] = new Vector2[]{new Vector2(0.0f, 0.0f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f)};
				// The two inner pairs meet at (0.3,-0.5), the centre of the box, coming from the
				// top corners (0,0) and (0.6,0).
				points[77] = new Vector2[]{new Vector2(0.0f, 0.0f),new Vector2(0.0f, -1.0f),new Vector2(0.0f, 0.0f),new Vector2(0.3f, -0.5f),new Vector2(0.6f, 0.0f),new Vector2(0.3f, -0.5f),new Vector2(0.6f, 0.0f),new Vector2(0.6f, -1.0f)};
				points[78] = new Vector2[]{new Vector2(0.0f, 0.0f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, 0.0f),new Vector2(0.6f, -1.0f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, 0.0f)};
				points[79] = new Vector2[]{new Vector2(0.0f, 0.0f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, 0.0f),new Vector2(0.6f, -1.0f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, 0.0f),new Vector2(0.0f, 0.0f)};
				points[80] = new Vector2[]{new Vector2(0.0f, 0.0f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, 0.0f),new Vector2(0.0f, 0.0f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -0.5f),new Vector2(0.6f, 0.0f),new Vector2(0.6f, -0.5f)};
				points[81] = new Vector2[]{new Vector2(0.6f, 0.0f),new Vector2(0.0f, 0.0f),new Vector2(0.0f, 0.0f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, 0.0f),new Vector2(0.6f, -1.0f),new Vector2(0.6f, -1.0f),new Vector2(0.3f, -0.5f)};
				points[82] = new Vector2[]{new Vector2(0.0f, 0.0f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, 0.0f),new Vector2(0.0f, 0.0f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -0.5f),new Vector2(0.6f, 0.0f),new Vector2(0.6f, -0.5f),new Vector2(0.15f, -0.5f),new Vector2(0.6f, -1.0f)};
				points[83] = new Vector2[]{new Vector2(0.0f, 0.0f),new Vector2(0.6f, 0.0f),new Vector2(0.0f, 0.0f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -0.5f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -1.0f),new Vector2(0.6f, -0.5f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f)};
				points[84] = new Vector2[]{new Vector2(0.6f, 0.0f),new Vector2(0.0f, 0.0f),new Vector2(0.3f, -1.0f),new Vector2(0.3f, 0.0f)};
				points[85] = new Vector2[]{new Vector2(0.0f, 0.0f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, 0.0f),new Vector2(0.6f, -1.0f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f)};
				points[86] = new Vector2[]{new Vector2(0.3f, -1.0f),new Vector2(0.0f, 0.0f),new Vector2(0.3f, -1.0f),new Vector2(0.6f, 0.0f)};
				points[87] = new Vector2[]{new Vector2(0.0f, 0.0f),new Vector2(0.0f, -1.0f),new Vector2(0.0f, -1.0f),new Vector2(0.3f, -0.5f),new Vector2(0.6f, -1.0f),new Vector2(0.3f, -0.5f),new Vector2(0.6f, 0.0f),new Vector2(0.6f, -1.0f)};
				points[88] = new Vector2[]{new Vector2(0.6f, -1.0f),new Vector2(0.0f, 0.0f),new Vector2(0.6f, 0.0f),new Vector2(0.0f, -1.0f)};
				points[89] = new Vector2[]{new Vector2(0.0f, 0.0f),new Vector2(0.3f, -0.5f),new Vector2(0.6f, 0.0f),new Vector2(0.3f, -0.5f),new Vector2(0.3f, -1.0f),new Vector2(0.3f, -0.5f)};
				points[90] = new Vector2[]{new Vector2(0.6f, 0.0f),new Vector2(0.0f, 0.0f),new Vector2(0.6f, 0.0f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f)};
				points[91] = new Vector2[]{new Vector2(0.4f, 0.0f),new Vector2(0.1f, 0.0f),new Vector2(0.1f, -1.0f),new Vector2(0.4f, -1.0f),new Vector2(0.1f, -1.0f),new Vector2(0.1f, 0.0f)};
				// One pair, from (0.6,-1.0) to (0,0). It is the mirror of slot 47, which runs from
				// (0.6,0) to (0,-1.0).
				points[92] = new Vector2[]{new Vector2(0.6f, -1.0f),new Vector2(0.0f, 0.0f)};
				points[93] = new Vector2[]{new Vector2(0.2f, 0.0f),new Vector2(0.5f, 0.0f),new Vector2(0.2f, -1.0f),new Vector2(0.5f, -1.0f),new Vector2(0.5f, 0.0f),new Vector2(0.5f, -1.0f)};
				points[94] = new Vector2[]{new Vector2(0.0f, -0.5f),new Vector2(0.3f, 0.0f),new Vector2(0.6f, -0.5f),new Vector2(0.3f, 0.0f)};
				// The widest entry: x reaches 0.8 here, while every other slot stops at 0.6. Any
				// width taken as 0.6 would leave this pair extending 0.2 past it.
				points[95] = new Vector2[]{new Vector2(0.0f, -1.0f),new Vector2(0.8f, -1.0f)};
				points[96] = new Vector2[]{new Vector2(0.5f, -0.3f),new Vector2(0.3f, 0.0f)};
				points[97] = new Vector2[]{new Vector2(0.6f, -0.5f),new Vector2(0.0f, -0.5f),new Vector2(0.0f, -0.75f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, -0.5f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -0.75f),new Vector2(0.6f, -0.75f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f)};
				points[98] = new Vector2[]{new Vector2(0.0f, 0.0f),new Vector2(0.0f, -1.0f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -0.5f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, -1.0f),new Vector2(0.6f, -1.0f),new Vector2(0.6f, -0.5f)};
				points[99] = new Vector2[]{new Vector2(0.6f, -0.5f),new Vector2(0.0f, -0.5f),new Vector2(0.0f, -1.0f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f)};
				points[100] = new Vector2[]{new Vector2(0.6f, -0.5f),new Vector2(0.0f, -0.5f),new Vector2(0.0f, -1.0f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, -1.0f),new Vector2(0.6f, 0.0f)};
				points[101] = new Vector2[]{new Vector2(0.6f, -0.5f),new Vector2(0.0f, -0.5f),new Vector2(0.0f, -1.0f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -0.5f),new Vector2(0.6f, -0.75f),new Vector2(0.0f, -0.75f),new Vector2(0.6f, -0.75f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f)};
				points[102] = new Vector2[]{new Vector2(0.15f, -1.0f),new Vector2(0.15f, -0.25f),new Vector2(0.45f, 0.0f),new Vector2(0.3f, 0.0f),new Vector2(0.15f, -0.25f),new Vector2(0.3f, 0.0f),new Vector2(0.45f, -0.5f),new Vector2(0.15f, -0.5f)};
				// Points at y = -1.25 reach below the -1.0 line that most slots use as their
				// lowest value. Slots 103, 106, 112, 113 and 121 all do this, so a height taken as
				// 1.0 leaves them extending a further 0.25.
				points[103] = new Vector2[]{new Vector2(0.0f, -0.5f),new Vector2(0.6f, -0.5f),new Vector2(0.0f, -1.25f),new Vector2(0.6f, -1.25f),new Vector2(0.6f, -1.25f),new Vector2(0.6f, -0.5f),new Vector2(0.0f, -1.0f),new Vector2(0.0f, -0.5f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, -1.0f)};
				points[104] = new Vector2[]{new Vector2(0.0f, 0.0f),new Vector2(0.0f, -1.0f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -0.5f),new Vector2(0.6f, -1.0f),new Vector2(0.6f, -0.5f)};
				// Two vertical pairs on x = 0.3: a long one from -1.0 to -0.5, and a short one
				// from -0.25 to -0.15. This leaves a gap of 0.25 between them.
				points[105] = new Vector2[]{new Vector2(0.3f, -1.0f),new Vector2(0.3f, -0.5f),new Vector2(0.3f, -0.25f),new Vector2(0.3f, -0.15f)};
				points[106] = new Vector2[]{new Vector2(0.3f, -0.25f),new Vector2(0.3f, -0.15f),new Vector2(0.3f, -1.25f),new Vector2(0.3f, -0.5f),new Vector2(0.0f, -1.25f),new Vector2(0.3f, -1.25f)};
				points[107] = new Vector2[]{new Vector2(0.0f, -1.0f),new Vector2(0.0f, 0.0f),new Vector2(0.0f, -0.75f),new Vector2(0.3f, -0.5f),new Vector2(0.0f, -0.75f),new Vector2(0.6f, -1.0f)};
				// Holds the same two points as slot 49, but in a separate array instance, so
				// editing one slot's points leaves the other unchanged.
				points[108] = new Vector2[]{new Vector2(0.3f, -1.0f),new Vector2(0.3f, 0.0f)};
				points[109] = new Vector2[]{new Vector2(0.45f, -0.5f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -0.75f),new Vector2(0.45f, -0.5f),new Vector2(0.6f, -0.75f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f),new Vector2(0.0f, -0.5f),new Vector2(0.3f, -1.0f),new Vector2(0.3f, -0.5f)};
				points[110] = new Vector2[]{new Vector2(0.45f, -0.5f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -0.75f),new Vector2(0.45f, -0.5f),new Vector2(0.6f, -0.75f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f),new Vector2(0.0f, -0.5f)};
				points[111] = new Vector2[]{new Vector2(0.0f, -1.0f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -0.5f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, -1.0f),new Vector2(0.6f, -0.5f)};
				points[112] = new Vector2[]{new Vector2(0.6f, -0.5f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, -1.0f),new Vector2(0.6f, -0.5f),new Vector2(0.0f, -1.25f),new Vector2(0.0f, -0.5f)};
				points[113] = new Vector2[]{new Vector2(0.6f, -0.5f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f),new Vector2(0.0f, -1.0f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -1.25f),new Vector2(0.6f, -0.5f)};
				points[114] = new Vector2[]{new Vector2(0.0f, -1.0f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -0.5f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -0.75f),new Vector2(0.6f, -0.5f)};
				points[115] = new Vector2[]{new Vector2(0.6f, -0.5f),new Vector2(0.0f, -0.5f),new Vector2(0.0f, -0.75f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -0.75f),new Vector2(0.0f, -0.75f),new Vector2(0.6f, -0.75f),new Vector2(0.6f, -1.0f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f)};
				points[116] = new Vector2[]{new Vector2(0.3f, -1.0f),new Vector2(0.3f, -0.25f),new Vector2(0.45f, -0.5f),new Vector2(0.15f, -0.5f),new Vector2(0.3f, -1.0f),new Vector2(0.45f, -1.0f)};
				points[117] = new Vector2[]{new Vector2(0.0f, -1.0f),new Vector2(0.0f, -0.5f),new Vector2(0.6f, -1.0f),new Vector2(0.6f, -0.5f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f)};
				points[118] = new Vector2[]{new Vector2(0.3f, -1.0f),new Vector2(0.0f, -0.5f),new Vector2(0.3f, -1.0f),new Vector2(0.6f, -0.5f)};
				points[119] = new Vector2[]{new Vector2(0.15f, -1.0f),new Vector2(0.0f, -0.5f),new Vector2(0.3f, -0.75f),new Vector2(0.15f, -1.0f),new Vector2(0.3f, -0.75f),new Vector2(0.45f, -1.0f),new Vector2(0.45f, -1.0f),new Vector2(0.6f, -0.5f)};
				points[120] = new Vector2[]{new Vector2(0.6f, -1.0f),new Vector2(0.0f, -0.5f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, -0.5f)};
				// The first pair, (0,-1.25)-(0.6,-0.5), is a full diagonal. The second pair starts
				// at that diagonal's midpoint, since (0+0.6)/2 = 0.3 and (-1.25-0.5)/2 = -0.875.
				// From there it runs to (0,-0.5).
				points[121] = new Vector2[]{new Vector2(0.0f, -1.25f),new Vector2(0.6f, -0.5f),new Vector2(0.3f, -0.875f),new Vector2(0.0f, -0.5f)};
				points[122] = new Vector2[]{new Vector2(0.6f, -0.5f),new Vector2(0.0f, -0.5f),new Vector2(0.0f, -1.0f),new Vector2(0.6f, -0.5f),new Vector2(0.6f, -1.0f),new Vector2(0.0f, -1.0f)};
				// Returns the freshly filled array, the same reference now held in points. The
				// first caller and all later callers therefore share one table.
				return points;
			}
		}
		
		/// <summary>
		/// Empty constructor: creating an instance builds nothing. The table is built only when
		/// data is read.
		/// </summary>
		public VectorChar()
		{
		}
	}
}
