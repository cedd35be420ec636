/*
 * Gives other scripts the three social buttons and their reward labels, looked up by the names
 * "Facebook", "Twitter" and "GooglePlus".
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>The shop screen's social buttons and reward labels.</summary>
public class GUIController : MonoBehaviour {

	public static GUIController instance;
	[SerializeField]
	private GameObject facebookButton;
	[SerializeField]
	private GameObject twitterButton;
	[SerializeField]
	private GameObject googlePlusButton;
	[SerializeField]
	private UILabel facebookRewardLabel;
	[SerializeField]
	private UILabel twitterRewardLabel;
	[SerializeField]
	private UILabel googlePlusRewardLabel;

	private void Awake () {
		instance = this;
	}

	/// <summary>
	/// A new dictionary is built on each call, but its values are the scene's own objects, so
	/// hiding a returned button or writing a returned label changes the screen.
	/// </summary>
	public Dictionary<string, GameObject> GetSocialButtons () {
		return new Dictionary<string, GameObject> { { "Facebook", facebookButton }, { "Twitter", twitterButton }, { "GooglePlus", googlePlusButton } };
	}

	public Dictionary<string, UILabel> GetSocialRewardLabels () {
		return new Dictionary<string, UILabel> { { "Facebook", facebookRewardLabel }, { "Twitter", twitterRewardLabel }, { "GooglePlus", googlePlusRewardLabel } };
	}
}
