// Stand-in for NGUI's UILabel: holds the text; its size is measured from the text, no font.
using UnityEngine;

public class UILabel : UIWidget
{
	public string text = "";
	public int lineWidth;

	// Width: the longest line's characters at half the font size each; height: the number of lines.
	public override Vector2 relativeSize {
		get {
			string[] lines = (text ?? "").Split('\n');
			int longest = 0;
			foreach (string l in lines) if (l.Length > longest) longest = l.Length;
			return new Vector2(longest * 0.5f, lines.Length);
		}
	}
}
