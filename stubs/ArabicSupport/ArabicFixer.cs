// Stand-in for the ArabicSupport library: shapes Arabic letters for a renderer that lays text out
// left to right.
using System;

namespace ArabicSupport {
	public static class ArabicFixer {
		/// <summary>
		/// How many Presentation Forms-B shapes each code point from U+0621 to U+064A has, in order
		/// from U+FE80: isolated, final, initial, medial. 0 for those that have none.
		/// </summary>
		const string Shapes = "122224242444442222444444440000004444444224";

		static int ShapeCount(char c) {
			return c >= '\u0621' && c <= '\u064A' ? Shapes[c - '\u0621'] - '0' : 0;
		}

		/// <summary>
		/// Gives each Arabic letter its contextual shape from its neighbours, then reverses the text.
		/// </summary>
		public static string Fix(string text) {
			char[] shaped = text.ToCharArray();
			for (int i = 0; i < text.Length; i++) {
				int count = ShapeCount(text[i]);
				if (count == 0) continue;
				int first = 0xFE80;
				for (char c = '\u0621'; c < text[i]; c++) first += ShapeCount(c);
				bool joinsPrevious = count > 1 && i > 0 && ShapeCount(text[i - 1]) == 4;
				bool joinsNext = count == 4 && i + 1 < text.Length && ShapeCount(text[i + 1]) > 1;
				shaped[i] = (char)(first + (joinsNext ? (joinsPrevious ? 3 : 2) : (joinsPrevious ? 1 : 0)));
			}
			Array.Reverse(shaped);
			return new string(shaped);
		}
	}
}
