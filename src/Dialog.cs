/*
 * Keeps the scene's single Dialog in a static field set at Awake, so Create works only after that
 * Awake. Create fills the four labels, drops every earlier OnComplete subscriber and shows the
 * window; the caller subscribes on the returned instance, and accepting hides the window and
 * reports true.
 */
using System;
using UnityEngine;

/// <summary>The scene's one dialog box: a title, a text and its buttons.</summary>
public class Dialog : MonoBehaviour {

	public event Action<bool> OnComplete;
	private static Dialog instance;
	[SerializeField]
	private GameObject window;
	[SerializeField]
	private UILabel titleLabel;
	[SerializeField]
	private UILabel textLabel;
	[SerializeField]
	private UILabel acceptLabel;
	[SerializeField]
	private UILabel cancelLabel;

	private void Awake () {
		instance = this;
		window.SetActive (false);
	}

	public static Dialog Create (string title, string text, string acceptText, string cancelText) {
		instance.titleLabel.text = title;
		instance.textLabel.text = text;
		instance.acceptLabel.text = acceptText;
		instance.cancelLabel.text = cancelText;
		instance.OnComplete = null;
		instance.window.SetActive (true);
		return instance;
	}

	public void OnAcceptClicked () {
		window.SetActive (false);
		OnComplete?.Invoke (true);
	}
}
