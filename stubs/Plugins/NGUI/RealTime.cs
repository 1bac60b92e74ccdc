// Stand-in for NGUI's RealTime: the unscaled time of the frame and its change since the previous frame.
using UnityEngine;

public static class RealTime
{
	static int sFrame = -1;
	static float sTime, sDelta;

	public static float time { get { Step(); return sTime; } }
	public static float deltaTime { get { Step(); return sDelta; } }

	// The change is only known when the previous frame read the time too; otherwise it is 0.
	static void Step() {
		if (sFrame == Time.frameCount) return;
		float now = Time.realtimeSinceStartup;
		sDelta = sFrame == Time.frameCount - 1 ? now - sTime : 0f;
		sFrame = Time.frameCount;
		sTime = now;
	}
}
