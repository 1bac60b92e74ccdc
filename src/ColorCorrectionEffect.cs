using UnityEngine;

/// <summary>
/// 角色转换为丧尸后，整个游戏合成所用设色（发绿）的效果并不是一个贴图，而是自动打开的一个类。
/// 这个类挂在Main Camera上。
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Color Correction (Ramp)")]
public class ColorCorrectionEffect : ImageEffectBase
{
    /// <summary>
    /// 这个效果对应的贴图。
    /// </summary>
    public Texture textureRamp;

    /// <summary>
    /// Graphics.Blit是Image Effect的其中一种使用方法。同样还有ImageEffectOpaque特性等
    /// </summary>
    /// <param name="source"></param>
    /// <param name="destination"></param>
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        material.SetTexture("_RampTex", textureRamp);
        Graphics.Blit(source, destination, material);
    }
}
