/*
 * Plays the alarm clip once on a help request, but only when player sound is enabled.
 */
using UnityEngine;

public class Alarm : MonoBehaviour {

		public AudioClip alarmSound;
		
		public void OnGetHelp (){
        if (GameSetting.GetInstance().playerConfiguration.isSoundOn)
                audio.PlayOneShot (alarmSound);
		}
}
