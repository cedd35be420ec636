/*
 * Reads all lines on first use of the class, splitting at the first '=' only, so texts may contain
 * '='; a line without '=' or a repeated id throws there.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>The game's texts, read from Translations.txt: one SHEET/KEY=text a line.</summary>
public class TranslationsManager {

	public static readonly TranslationsManager Instance = new TranslationsManager ();
	private Dictionary<string, string> translations = File.ReadAllLines (Path.Combine (Application.streamingAssetsPath, "Translations.txt"))
		.Select (line => line.Split ('=', 2)).ToDictionary (idAndText => idAndText[0], idAndText => idAndText[1]);

	public string GetTranslationWithFullId (string fullId) {
		return translations[fullId];
	}
}
