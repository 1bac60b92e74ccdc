// Stand-in for NGUI's UIDrawCall: only its clipping modes, used by UIPanel.
public class UIDrawCall
{
	public enum Clipping { None, HardClip, AlphaClip, SoftClip }
}
