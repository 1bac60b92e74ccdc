using UnityEngine;

/// <summary>
/// Each bool carries the new on or off state of that setting.
/// </summary>
public interface IPauseCallback {
		void OnUpdateSoundState (bool flag);
		void OnUpdateMusicState (bool flag);
		void OnUpdateLeftHandAimState (bool flag);
		void OnExit ();

		void OnContinue ();

		void OnUpdateSensitivity (float v);



}
