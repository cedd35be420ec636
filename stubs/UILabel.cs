// Stand-in for NGUI's label.
/// <summary>A text on the screen.</summary>
public class UILabel {
	public string text;
}
