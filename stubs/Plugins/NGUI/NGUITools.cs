// Stand-in for NGUI's NGUITools: sound playing and hierarchy look-ups.
using UnityEngine;

public static class NGUITools
{
	public static float soundVolume = 1f;

	public static AudioSource PlaySound(AudioClip clip) { return PlaySound(clip, 1f, 1f); }

	// Plays on an AudioSource beside the scene's AudioListener (or the main camera).
	public static AudioSource PlaySound(AudioClip clip, float volume, float pitch) {
		volume *= soundVolume;
		if (clip == null || volume <= 0.01f) return null;
		AudioListener listener = Object.FindObjectOfType(typeof(AudioListener)) as AudioListener;
		// With no AudioListener, plays on the main camera without adding one, unlike NGUI, which
		// adds an AudioListener to that camera first.
		GameObject go = listener != null ? listener.gameObject : Camera.main != null ? Camera.main.gameObject : null;
		if (go == null) return null;
		AudioSource source = go.GetComponent<AudioSource>();
		if (source == null) source = go.AddComponent<AudioSource>();
		source.pitch = pitch;
		source.PlayOneShot(clip, volume);
		return source;
	}

	public static GameObject GetRoot(GameObject go) {
		Transform t = go.transform;
		while (t.parent != null) t = t.parent;
		return t.gameObject;
	}

	public static T FindInParents<T>(GameObject go) where T : Component {
		if (go == null) return null;
		for (Transform t = go.transform; t != null; t = t.parent) {
			T comp = t.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}

	public static Camera FindCameraForLayer(int layer) {
		foreach (Camera cam in Camera.allCameras) if ((cam.cullingMask & (1 << layer)) != 0) return cam;
		return null;
	}

	public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }
}
