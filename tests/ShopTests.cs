/*
 * Drives a fresh scene through Program, as typed lines would, and checks the printed screen, the
 * console output and the saved coins. Each test gets a new instance and so a new empty save
 * folder, reset device settings and bridge flags, and a captured console; building the scene again
 * reloads the save from disk, which is how the tests check what survives a restart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ShopTests {

	private StringWriter console = new StringWriter ();
	private Dictionary<string, MonoBehaviour> scene;

	public ShopTests () {
		Application.persistentDataPath = Directory.CreateTempSubdirectory ().FullName;
		Application.platform = RuntimePlatform.Android;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		LabCave.Bridge.InstalledPackages.Clear ();
		LabCave.Bridge.PayPurchases = false;
		Console.SetOut (console);
	}

	private string shown (string item) {
		return Program.Screen (scene)[item];
	}

	[Fact]
	public void BannerShowsStarterPackWithOfferPriceThenShopPrice () {
		scene = Program.BuildScene ();
		// The starter pack is shown at the $1.99 offer price and the boost pack hidden at $2.99.
		// The amount labels follow field order: the starter contents, then the boost contents of
		// PurchasesManager's packs.
		Assert.Equal ("shown hidden $1.99 $2.99", string.Join (" ", new[] { "starterPack", "boostPack", "starterPackPrice", "boostPackPrice" }.Select (field => shown ("ShopBoostBannerController." + field))));
		Assert.Equal ("X5 X3 X2 X5000 X20 X10 X8 X6 X2500 X15", string.Join (" ", Program.Screen (scene).Where (item => item.Key.EndsWith ("Amount")).Select (item => item.Value)));
		// Setting offerMinutes to 0 expires the offer at once, since the current time is never
		// earlier than start plus zero minutes; resending OnEnable then shows the shop price.
		typeof (TimerOfferController).GetField ("offerMinutes", BindingFlags.NonPublic | BindingFlags.Instance).SetValue (scene["TimerOfferController"], 0);
		Program.Send (scene, "ShopBoostBannerController.OnEnable");
		Assert.Equal ("$4.99", shown ("ShopBoostBannerController.starterPackPrice"));
	}

	[Fact]
	public void UnpaidPurchaseChangesNothingAndPaidOneSwapsInTheBoostPackForGood () {
		scene = Program.BuildScene ();
		Program.Send (scene, "ShopBoostBannerController.OnStarterPackClicked");
		Assert.Equal ("shown", shown ("ShopBoostBannerController.starterPack"));
		LabCave.Bridge.PayPurchases = true;
		Program.Send (scene, "ShopBoostBannerController.OnStarterPackClicked");
		Assert.Equal ("hidden", shown ("ShopBoostBannerController.starterPack"));
		// The rebuild reloads the save, so the boost pack showing proves the unlock was written to
		// disk.
		scene = Program.BuildScene ();
		Assert.Equal ("shown", shown ("ShopBoostBannerController.boostPack"));
	}

	[Fact]
	public void StartHidesClaimedButtonsAndGooglePlusOffAndroid () {
		Program.Send (Program.BuildScene (), "SocialRewardController.OnClickFacebookButton");
		// The click alone, in a scene then thrown away, is enough to keep Facebook hidden after a
		// rebuild; the platform switch hides Google Plus.
		Application.platform = RuntimePlatform.IPhonePlayer;
		scene = Program.BuildScene ();
		Assert.Equal ("hidden shown hidden 200", string.Join (" ", new[] { "facebookButton", "twitterButton", "googlePlusButton", "twitterRewardLabel" }.Select (field => shown ("GUIController." + field))));
	}

	[Fact]
	public void ClaimOpensTheAppAndPaysOnceOnReturn () {
		LabCave.Bridge.InstalledPackages.Add ("com.twitter.android");
		scene = Program.BuildScene ();
		Program.Send (scene, "SocialRewardController.OnClickTwitterButton");
		Assert.Equal ("hidden", shown ("GUIController.twitterButton"));
		// Two returns from the app still pay 200 coins only once, as the final check shows.
		Program.Send (scene, "AppEventHandler.OnApplicationPause false");
		Program.Send (scene, "AppEventHandler.OnApplicationPause false");
		Assert.Equal ("Thank you!", shown ("Dialog.titleLabel"));
		Program.Send (scene, "Dialog.OnAcceptClicked");
		Assert.Contains ("Opened twitter://user?user_id=1000000001", console.ToString ());
		Assert.Contains ("Sound: BuyClick", console.ToString ());
		Assert.Equal ("shown", shown ("SocialRewardController.rewardClaimedParticles"));
		Assert.Equal (200, GameData.Current.Coins);
	}

	[Fact]
	public void ClickWithoutInternetOpensTheWebPageAndClaimsNothing () {
		Application.internetReachability = NetworkReachability.NotReachable;
		scene = Program.BuildScene ();
		Program.Send (scene, "SocialRewardController.OnClickFacebookButton");
		Program.Send (scene, "AppEventHandler.OnApplicationPause false");
		Assert.Contains ("Opened https://www.facebook.com/ExampleGamesStudio", console.ToString ());
		Assert.Equal (0, GameData.Current.Coins);
		scene = Program.BuildScene ();
		Assert.Equal ("shown", shown ("GUIController.facebookButton"));
	}
}
