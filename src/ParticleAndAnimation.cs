/*
 * Restarts every particle system and legacy Animation under this object, inactive ones included,
 * either looping or playing once. Start uses the one-shot mode, and both modes can be run from the
 * component's context menu.
 */
using UnityEngine;

public class ParticleAndAnimation : MonoBehaviour {

    void Start(){
        PlayOnce();
    }

    [ContextMenu("Play Loop")]
	public void PlayLoop()
	{
		ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>(true);
		foreach (ParticleSystem p in particles)
		{
			p.loop = true;
			p.Play();
		}

		Animation[] animations = GetComponentsInChildren<Animation>(true);
		foreach (Animation a in animations)
		{
			a.wrapMode = WrapMode.Loop;
			a.Play();
		}
	}

    [ContextMenu("Play Once")]
	public void PlayOnce()
	{
		ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>(true);
		foreach (ParticleSystem p in particles)
		{
			p.loop = false;
			p.Play();
		}

		Animation[] animations = GetComponentsInChildren<Animation>(true);
		foreach (Animation a in animations)
		{
			a.wrapMode = WrapMode.Once;
			a.Play();
		}
	}
}
