// Stand-in for Unity Standard Assets' ImageEffectBase: holds the effect's shader and the material made from it.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	Material m_Material;

	protected virtual void Start()
	{
		if (shader == null) enabled = false;
	}

	protected Material material
	{
		get {
			if (m_Material == null) m_Material = new Material(shader);
			return m_Material;
		}
	}

	protected virtual void OnDisable()
	{
		if (m_Material != null) DestroyImmediate(m_Material);
	}
}
