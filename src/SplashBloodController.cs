/*
 * Picks one random splash from bloods that is not currently showing and shows it; when every
 * splash is showing, nothing happens.
 */
using UnityEngine;
using System.Collections.Generic;

public class SplashBloodController : MonoBehaviour
{
	public SplashBlood[] bloods;
	public void SplashBlood(){
		List<SplashBlood> hidden = new List<SplashBlood> ();
		for (int i = 0; i<bloods.Length; i++) {
			if(!bloods[i].isShowing()){
				hidden.Add(bloods[i]);
			}
		}
		if (hidden.Count > 0) {
			SplashBlood blood = hidden [Random.Range (0, hidden.Count)];
			if (blood != null) {
				blood.ShowBlood ();
			}
		}
	}

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{

	}
}
