/*
 * Updates and saves the player's coins and starter pack unlock, and clears the buying flag when
 * the store answers.
 */
using UnityEngine;

/// <summary>The player's coins, starter pack and purchase under way.</summary>
public class ShopCharacter : MonoBehaviour {

	public static ShopCharacter instance;
	public static ShopCharacter Instance { get { return instance; } }
	public bool buying;

	private void Awake () {
		instance = this;
	}

	public bool IsStarterPackUnlocked () {
		return GameData.Current.StarterPackUnlocked;
	}

	public void AddCoins (int amount, string reason) {
		GameData.Current.Coins += amount;
		GameData.SaveToDisk ();
		Debug.Log ("+" + amount + " coins (" + reason + ")");
	}

	public void FinishTransaction (string productId, bool paid) {
		buying = false;
		// This is a substring test, so any paid product id containing "starter" unlocks the pack;
		// an unpaid one only clears buying.
		if (paid && productId.Contains ("starter")) {
			GameData.Current.StarterPackUnlocked = true;
			GameData.SaveToDisk ();
		}
	}
}
