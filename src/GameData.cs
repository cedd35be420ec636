/*
 * Holds coins, the starter pack unlock and the claimed social rewards in one static object;
 * LoadFromDisk replaces it, with defaults when no file exists, and SaveToDisk writes it back whole
 * as XML.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>The saved game, a file in Application.persistentDataPath.</summary>
public class GameData {

	public static GameData Current = new GameData ();
	public int Coins;
	public bool StarterPackUnlocked;
	public List<string> ClaimedSocialNetworkRewards = new List<string> ();

	/// <summary>
	/// Read on each use, so a persistentDataPath changed later takes effect.
	/// </summary>
	private static string path { get { return Path.Combine (Application.persistentDataPath, "GameData.xml"); } }

	public static void LoadFromDisk () {
		Current = new GameData ();
		if (File.Exists (path))
			using (FileStream file = File.OpenRead (path))
				Current = (GameData)new XmlSerializer (typeof (GameData)).Deserialize (file);
	}

	public static void SaveToDisk () {
		using (FileStream file = File.Create (path))
			new XmlSerializer (typeof (GameData)).Serialize (file, Current);
	}

	public static bool IsSocialNetworkRewardClaimed (string socialNetworkName) {
		return Current.ClaimedSocialNetworkRewards.Contains (socialNetworkName);
	}

	/// <summary>
	/// Remove then an optional Add keeps at most one entry per name; this changes memory only and
	/// reaches disk at the next SaveToDisk.
	/// </summary>
	public static void SocialNetworkRewardClaimed (string socialNetworkName, bool claimed) {
		Current.ClaimedSocialNetworkRewards.Remove (socialNetworkName);
		if (claimed)
			Current.ClaimedSocialNetworkRewards.Add (socialNetworkName);
	}
}
