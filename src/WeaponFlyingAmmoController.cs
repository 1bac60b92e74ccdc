/*
 * Shows a floating "+N" ammo popup. startAnim sets the text and moves the object 20 local units
 * upward over time. It fades the label to transparent during the last third and destroys the
 * object 0.1s after the move ends. Ticking debug in the inspector plays the animation once with 20
 * ammo over 1s.
 */
using UnityEngine;
using System.Collections;

public class WeaponFlyingAmmoController : MonoBehaviour
{
    public UILabel label;
    public bool debug;
	
    IEnumerator dismissDelay (float time, float duration)
    {
        yield return new WaitForSeconds (time);
        TweenAlpha.Begin (label.gameObject, duration, 0);        
    }
    
    // Use this for initialization
    void Start ()
    {
               
    }
	
    public void startAnim (int ammo, float time)
    {
        label.text = "+" + ammo;
        Debug.Log ("StartAnim:" + time);
        iTween.MoveTo (gameObject,
                        iTween.Hash ("position", gameObject.transform.localPosition + new Vector3 (0, 20f, 0),
                                    "time", time,
                                    "islocal", true));
        // The fade starts after two thirds of the time and lasts the remaining third. For example,
        // a time of 1.5 waits 1.0s and then fades for 0.5s.
        StartCoroutine (dismissDelay (time / 3 * 2, time / 3));
        Destroy (gameObject, time + 0.1f);
        
    }
	
    // Update is called once per frame
    void Update ()
    {
        // debug is cleared right away so the test animation fires only once per tick.
        if (debug) {
            startAnim (20, 1f);
            debug = false;
        }
    }
}
