// Stand-in for the SA.GoogleDoc localization library: looks a key up in the project's sheet
// (Localization.tsv beside the program: a row a key, a column a language).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SA.GoogleDoc {
	public enum LangCode { en, ar }

	public static class Localization {
		public static LangCode CurrentLanguage = LangCode.en;
		static string[] languages;
		static Dictionary<string, string[]> rows;

		/// <summary>
		/// The key's text in the current language.
		/// </summary>
		public static string Get(string key) {
			if (rows == null) {
				string[][] sheet = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Localization.tsv")).Select(l => l.Split('\t')).ToArray();
				languages = sheet[0];
				rows = sheet.Skip(1).ToDictionary(r => r[0]);
			}
			return rows[key][Array.IndexOf(languages, CurrentLanguage.ToString())];
		}
	}
}
