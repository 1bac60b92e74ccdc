/*
 * Full-screen image effect that blits the camera image through the base material, setting _Rate,
 * which grows by speed per second and is clamped at 1, and the _Mask texture. Start needs a UIRoot
 * on the parent.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GamePanelCameraEffect : ImageEffectBase
{
	public float rate;

	public Texture2D mask;

	public UIRoot root;

	private float cutRate;

	public float speed = 1f;

	private void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		if (rate > 1f)
		{
			rate = 1f;
		}
		base.material.SetFloat("_Rate", rate);
		base.material.SetTexture("_Mask", mask);
		Graphics.Blit(source, destination, base.material);
	}

	private void Start()
	{
		rate = 0f;
		root = base.transform.parent.GetComponent<UIRoot>();
		float fixedWidth = root.GetFixedWidth();
		float activeHeight = root.activeHeight;
	}

	private void Update()
	{
		rate += speed * Time.deltaTime;
	}
}
