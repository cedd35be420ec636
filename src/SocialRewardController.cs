/*
 * Grants a one-time coin reward for visiting each configured social network. At startup it builds
 * the per-network info table and fetches button and label references from the GUI controller. It
 * shows buttons only for networks whose reward is not saved as claimed, and asks the native bridge
 * whether each one's app is installed. A click opens the network URL; if the device is online, the
 * claim is saved and the code waits for the app to become active again. On return, a thanks dialog
 * appears and coins are added, with particles played once the dialog completes.
 */
using UnityEngine;
using System.Collections.Generic;

public class SocialRewardController : MonoBehaviour {
	
	/// <summary>
	/// Coins granted per network; the same value is written into each unclaimed network's reward
	/// label.
	/// </summary>
	[SerializeField]
	private int coinsReward = 200;
	[SerializeField]
	private GameObject rewardClaimedParticles;
	private Dictionary<string, SocialNetworkInfo> socialNetworkDictionary;
	private Dictionary<string, UILabel> socialNetworkLabelRewards;
	private Dictionary<string, GameObject> socialNetworkButtons;
	private static string facebookPackageId = "com.facebook.katana";
	private static string twitterPackageId = "com.twitter.android";
	private static string googlePlusPackageId = "com.google.android.apps.plus";
	private static string facebookPackageUrl = "fb://facewebmodal/f?href=https://www.facebook.com/ExampleGamesStudio";

	/// <summary>
	/// The order matters: the table and GUI references must exist before
	/// enableSocialNetworksButtons indexes them by network name.
	/// </summary>
	void Start () {
		rewardClaimedParticles.SetActive (false);
		initSocialNetworkDictionary ();
		getGuiObjectsReferences ();
		enableSocialNetworksButtons ();
	}

	private void enableSocialNetworksButtons () {
		LabCave.Bridge.addEventListener("PACKAGE_INSTALLED");
		LabCave.Bridge.OnPackageInstalled += this.checkPackageInstalled;
		foreach(string socialNetworkName in socialNetworkDictionary.Keys){
			// This button is hidden on every non-Android platform without checking its claim state
			// or asking about installation.
			if(socialNetworkName == "GooglePlus" && Application.platform != RuntimePlatform.Android)
				socialNetworkButtons["GooglePlus"].SetActive (false);
			else
				initGuiFor (socialNetworkName);
		}
	}

	private void OnDestroy () {
		LabCave.Bridge.OnPackageInstalled -= this.checkPackageInstalled;
	}

	/// <summary>
	/// Receives answers to CheckIsPackageInstalled; a matching package with a true result notifies
	/// its SocialNetworkInfo, and false results are ignored.
	/// </summary>
	private void checkPackageInstalled (string packageId, bool result) {
		foreach(string key in socialNetworkDictionary.Keys){
			if(socialNetworkDictionary[key].PackageId == packageId && result) {
				socialNetworkDictionary[key].PackageIsInstalled();
			}
		}
	}

	/// <summary>
	/// The claim is saved to disk at click time, before the player returns, so the button stays
	/// hidden on later starts.
	/// </summary>
	private void disableButtonOf(string socialNetworkName) {
		socialNetworkButtons[socialNetworkName].SetActive(false);
		GameData.SocialNetworkRewardClaimed(socialNetworkName, true);
		GameData.SaveToDisk();
	}

	#region OnClick
	public void OnClickFacebookButton(){
		onClickSocialNetwork("Facebook");
	}

	public void OnClickTwitterButton(){
		onClickSocialNetwork("Twitter");
	}

	public void OnClickGoogleButton(){
		onClickSocialNetwork("GooglePlus");
	}

	private void onClickSocialNetwork(string socialNetworkName) {
		Debug.Log(socialNetworkDictionary[socialNetworkName].Url);
		LabCave.Bridge.openUrl(socialNetworkDictionary[socialNetworkName].Url);
		// When offline, the URL still opens but nothing is claimed or subscribed, so the button
		// remains for another try.
		if(deviceHasInternetConnection) {
			disableButtonOf(socialNetworkName);
			rewardClaimedParticles.SetActive(false);
			// This is a one-shot subscription, because onPlayerReturnedFromSocialNetwork removes
			// itself.
			AppEventHandler.Instance.OnApplicationDidBecameActive += this.onPlayerReturnedFromSocialNetwork;
		}
	}

	/// <summary>
	/// Coins are added as soon as the player returns, not when the dialog is answered; the dialog
	/// only triggers the sound and particles.
	/// </summary>
	private void onPlayerReturnedFromSocialNetwork () {
		TranslationsManager translationsManager = TranslationsManager.Instance;
		Dialog.Create(translationsManager.GetTranslationWithFullId("TEXTOS/SOCIAL_REWARD_TITLE"),
		              translationsManager.GetTranslationWithFullId("TEXTOS/SOCIAL_REWARD_THANKS"),
		              translationsManager.GetTranslationWithFullId("TEXTOS/SOCIAL_REWARD_CLAIM_BUTTON"), string.Empty)
			.OnComplete += onSocialRewardClaimed;
		AppEventHandler.Instance.OnApplicationDidBecameActive -= this.onPlayerReturnedFromSocialNetwork;
		ShopCharacter.instance.AddCoins(coinsReward, "SocialReward");
	}
	
	/// <summary>
	/// dialogAccepted is not read, so any completion plays the click sound and shows the particles.
	/// </summary>
	private void onSocialRewardClaimed(bool dialogAccepted) {
		SoundManager.Instance.Play ("BuyClick");
		rewardClaimedParticles.SetActive(true);
	}
	#endregion

	private bool deviceHasInternetConnection {
		get {return (Application.internetReachability != NetworkReachability.NotReachable);}
	}

	private void getGuiObjectsReferences () {
		socialNetworkButtons = GUIController.instance.GetSocialButtons ();
		socialNetworkLabelRewards = GUIController.instance.GetSocialRewardLabels ();
	}

	/// <summary>
	/// A claimed network gets no reward label text and no install check, and its button is hidden.
	/// </summary>
	private void initGuiFor (string socialNetworkName) {
		bool isRewardClaimed = GameData.IsSocialNetworkRewardClaimed(socialNetworkName);
		if(!isRewardClaimed){
			socialNetworkLabelRewards[socialNetworkName].text = coinsReward.ToString ();
			LabCave.Bridge.CheckIsPackageInstalled(socialNetworkDictionary[socialNetworkName].PackageName);
		}
		socialNetworkButtons[socialNetworkName].SetActive(!isRewardClaimed);
	}

	/// <summary>
	/// These keys are the network names used to index the GUI button and label dictionaries and the
	/// saved claim state, so each must exist in those or the indexers throw.
	/// </summary>
	private void initSocialNetworkDictionary () {
		socialNetworkDictionary = new Dictionary<string, SocialNetworkInfo>();
		socialNetworkDictionary.Add ("Facebook", new SocialNetworkInfo ("https://www.facebook.com/ExampleGamesStudio", facebookPackageId, "com.facebook.katana", facebookPackageUrl));
		socialNetworkDictionary.Add ("Twitter", new SocialNetworkInfo ("https://twitter.com/ExampleGamesStudio", twitterPackageId, "com.twitter.android", "twitter://user?user_id=1000000001"));
		socialNetworkDictionary.Add ("GooglePlus", new SocialNetworkInfo ("https://plus.google.com/100000000000000000001", googlePlusPackageId, "com.google.android.apps.plus", "https://plus.google.com/100000000000000000001"));
	}
}
