/*
 * Registers for the bridge's transaction event at Awake and hands each result to ShopCharacter
 * first, so purchase state is updated before OnTransactionFinished listeners run; an unpause is
 * raised as OnApplicationDidBecameActive.
 */
using System;
using UnityEngine;

/// <summary>Hands the store's answers and the app's return on to the game.</summary>
public class AppEventHandler : MonoBehaviour {

	public static AppEventHandler Instance;
	public event Action<bool> OnTransactionFinished;
	public event Action OnApplicationDidBecameActive;

	private void Awake () {
		Instance = this;
		LabCave.Bridge.addEventListener ("TRANSACTION_FINISHED");
		LabCave.Bridge.OnTransactionFinished += this.transactionFinished;
	}

	private void transactionFinished (string productId, bool paid) {
		ShopCharacter.instance.FinishTransaction (productId, paid);
		OnTransactionFinished?.Invoke (paid);
	}

	private void OnApplicationPause (bool paused) {
		if (!paused)
			OnApplicationDidBecameActive?.Invoke ();
	}
}
