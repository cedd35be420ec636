using UnityEngine;

/// <summary>Loads the saved game at start; the shop waits until it has.</summary>
public class PatternSystem : MonoBehaviour {

	public static PatternSystem instance;
	private bool loadingComplete;

	private void Awake () {
		instance = this;
		GameData.LoadFromDisk ();
		loadingComplete = true;
	}

	public bool GetLoadingComplete () {
		return loadingComplete;
	}
}
