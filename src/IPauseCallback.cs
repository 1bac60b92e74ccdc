/*
 * Callbacks for pause settings: sound, music, left-hand aim and sensitivity updates, plus exit and
 * continue.
 */
using UnityEngine;

public interface IPauseCallback {
		void OnUpdateSoundState (bool isOn);
		void OnUpdateMusicState (bool isOn);
		void OnUpdateLeftHandAimState (bool isLeftHand);
		void OnExit ();

		void OnContinue ();

		void OnUpdateSensitivity (float sensitivity);



}
