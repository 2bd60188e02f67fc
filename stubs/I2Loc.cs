// Stand-in of the I2 Localization plug-in (I2.Loc), written from the game's calls: terms in the
// current language, read from the game's own terms file, Localization.csv, beside the program.
using System;
using System.IO;
using UnityEngine;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		private static string[][] terms;

		public static string CurrentLanguage = "English";

		/// <summary>
		/// The term in the current language; null when the term or the language is not in the file.
		/// </summary>
		public static string GetTermTranslation(string pTerm)
		{
			if (terms == null)
			{
				terms = Array.ConvertAll(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Localization.csv")), pLine => pLine.Split(','));
			}
			int column = Array.IndexOf(terms[0], CurrentLanguage);
			string[] row = Array.Find(terms, pRow => pRow[0] == pTerm);
			return column > 0 && row != null ? row[column] : null;
		}
	}

	public class Localize : MonoBehaviour
	{
	}
}
