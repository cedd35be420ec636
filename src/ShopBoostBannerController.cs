/*
 * Runs a shop banner that shows either a starter pack or a boost pack. When enabled, it picks
 * which pack to show from the starter-pack unlock state, then fills the labels with localized
 * prices and with item counts from the purchases manager. A click subscribes a
 * transaction-finished handler and asks the native bridge to buy the matching product. If that
 * purchase succeeds while the starter pack is showing, the banner swaps to the boost pack.
 */
using UnityEngine;

public class ShopBoostBannerController : MonoBehaviour {
	
	[SerializeField]
	private UILabel starterPackPrice;
	[SerializeField]
	private UILabel boostPackPrice;
	[SerializeField]
	private UILabel starterPackImpulsesAmount;
	[SerializeField]
	private UILabel starterPackShieldsAmount;
	[SerializeField]
	private UILabel starterPackMultipliersAmount;
	[SerializeField]
	private UILabel starterPackCoinsAmount;
	[SerializeField]
	private UILabel starterPackBucksAmount;
	[SerializeField]
	private UILabel boostPackImpulsesAmount;
	[SerializeField]
	private UILabel boostPackShieldsAmount;
	[SerializeField]
	private UILabel boostPackMultipliersAmount;
	[SerializeField]
	private UILabel boostPackCoinsAmount;
	[SerializeField]
	private UILabel boostPackBucksAmount;
	[SerializeField]
	private GameObject starterPack;
	[SerializeField]
	private GameObject boostPack;
	[SerializeField]
	private TimerOfferController starterLimitedOfferController;
	
	/// <summary>
	/// Nothing runs until the pattern system exists and reports loading complete, so the labels
	/// keep their previous text if the banner is enabled earlier. Both SetActive calls use the same
	/// flag, one negated, so exactly one pack is visible.
	/// </summary>
	private void OnEnable () {
		if(PatternSystem.instance != null && PatternSystem.instance.GetLoadingComplete ()){
			starterPack.SetActive(!ShopCharacter.Instance.IsStarterPackUnlocked());
			boostPack.SetActive(ShopCharacter.Instance.IsStarterPackUnlocked());
			setPrices ();
			setStarterPackAmounts();
			setBoostPackAmounts();
		}
	}
	
	private void setPrices () {
		// The starter price depends on the limited offer: after the timer offer expires the
		// regular shop id is priced, otherwise the offer id. OnStarterPackClicked makes the same
		// choice, so the price shown is the product bought.
		starterPackPrice.text = LabCave.Bridge.getProductLocalizedPrice(starterLimitedOfferController.OfferHasExpired () ? "com.example.cowboys.horse.racing.field.starterpackshop" : "com.example.cowboys.horse.racing.field.packstarter");
		boostPackPrice.text = LabCave.Bridge.getProductLocalizedPrice("com.example.cowboys.horse.racing.field.boostpack");
	}
	
	private void setStarterPackAmounts () {
		// Contents always come from the regular starter id, even while the offer price is shown.
		// Each count gets an "X" prefix, so a pack with 3 shields reads X3.
		Purchases.Pack starterPack = Purchases.PurchasesManager.Instance.GetPackWithId("com.example.cowboys.horse.racing.field.starterpackshop");
		starterPackImpulsesAmount.text = "X" + starterPack.ImpulsesAmount;
		starterPackShieldsAmount.text = "X" + starterPack.ShieldsAmount;
		starterPackMultipliersAmount.text = "X" + starterPack.MultipliersAmount;
		starterPackBucksAmount.text = "X" + starterPack.BucksAmount;
		starterPackCoinsAmount.text = "X" + starterPack.CoinsAmount;
	}
	
	private void setBoostPackAmounts () {
		Purchases.Pack boostPack = Purchases.PurchasesManager.Instance.GetPackWithId("com.example.cowboys.horse.racing.field.boostpack");
		boostPackImpulsesAmount.text = "X" + boostPack.ImpulsesAmount;
		boostPackShieldsAmount.text = "X" + boostPack.ShieldsAmount;
		boostPackMultipliersAmount.text = "X" + boostPack.MultipliersAmount;
		boostPackBucksAmount.text = "X" + boostPack.BucksAmount;
		boostPackCoinsAmount.text = "X" + boostPack.CoinsAmount;
	}
	
	public void OnStarterPackClicked () {
		buyPack (starterLimitedOfferController.OfferHasExpired () ? "com.example.cowboys.horse.racing.field.starterpackshop" : "com.example.cowboys.horse.racing.field.packstarter");
	}
	
	public void OnBoostPackClicked () {
		buyPack ("com.example.cowboys.horse.racing.field.boostpack");
	}
	
	private void buyPack (string packId) {
		// The handler is attached before the loading check, so it is registered even when no
		// purchase starts.
		AppEventHandler.Instance.OnTransactionFinished += onTransactionFinished;
		if(PatternSystem.instance.GetLoadingComplete()){
			ShopCharacter.instance.buying = true;
			LabCave.Bridge.buyProduct(packId);
		}
	}
	
	/// <summary>
	/// Only a success while the starter pack is visible switches the banner. In every case the
	/// handler detaches itself.
	/// </summary>
	private void onTransactionFinished (bool succeded) {
		if (succeded && starterPack.activeSelf) {
			starterPack.SetActive (false);
			boostPack.SetActive (true);
		}
		AppEventHandler.Instance.OnTransactionFinished -= onTransactionFinished;
	}
}
