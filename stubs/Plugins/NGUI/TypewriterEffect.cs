// Stand-in for NGUI's TypewriterEffect with this project's ShowText, isFinished and finishLabel: types a text
// into the UILabel on the same object, charsPerSecond characters a second.
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 40;
	string mText;
	int mOffset = 0;
	float mNextChar = 0f;

	UILabel label { get { return GetComponent<UILabel>(); } }

	public void ShowText(string text) {
		mText = text ?? "";
		mOffset = 0;
		mNextChar = RealTime.time;
		label.text = "";
	}

	public bool isFinished() { return mText == null || mOffset >= mText.Length; }

	public void finishLabel() {
		if (mText == null) return;
		mOffset = mText.Length;
		label.text = mText;
	}

	void Update() {
		if (isFinished() || charsPerSecond <= 0) return;
		while (mOffset < mText.Length && mNextChar <= RealTime.time) {
			++mOffset;
			mNextChar += 1f / charsPerSecond;
		}
		label.text = mText.Substring(0, mOffset);
	}
}
