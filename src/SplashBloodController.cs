using UnityEngine;
using System.Collections.Generic;

public class SplashBloodController : MonoBehaviour
{
	public SplashBlood[] bloods;
	public void SplashBlood(){
		List<SplashBlood> t = new List<SplashBlood> ();
		for (int i = 0; i<bloods.Length; i++) {
			if(!bloods[i].isShowing()){
				t.Add(bloods[i]);
			}
		}
		if (t.Count > 0) {
			SplashBlood b = t [Random.Range (0, t.Count)];
			if (b != null) {
				b.ShowBlood ();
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
