using UnityEngine;

[ExecuteInEditMode]
public class AlphaImageEffect : ImageEffectBase
{
    public float alpha=0;

    // Called by the camera to apply the image effect
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        // Alpha is pushed on every render, so changes apply immediately, even in edit mode.
        material.SetFloat("_Alpha", alpha);
        Graphics.Blit(source, destination, material);
    }

	void Start ()
    {
	
	}
	
	void Update ()
    {
	
	}
}
