using UnityEngine;

public class AsyncLoadWeapon : MonoBehaviour
{
    GameObject g;
    void OnEnable()
    {
        if (g == null)
        {
            // The prefab path comes from this object's name under Resources/weapon.
            g = Instantiate(Resources.Load("weapon/" + name)) as GameObject;

            g.transform.parent = gameObject.transform;
            g.transform.localPosition = new Vector3(0, 0, 0);
            g.transform.localScale = new Vector3(1, 1, 1);

            Renderer[] r = g.GetComponentsInChildren<Renderer>();
            System.Collections.Generic.List<Material> mats = new System.Collections.Generic.List<Material>();
            foreach (Renderer i in r)
            {
                // Only Mobile/Diffuse renderers get the blink material; the others keep theirs.
                if (i.sharedMaterial.shader.name == "Mobile/Diffuse")
                {
                    Debug.Log("r.name:" + i.gameObject.name);
                    Material m = new Material(Shader.Find("Custom/WeaponBlinkSurface"));
                    // Copying the main texture keeps the weapon looking the same under the new
                    // shader.
                    m.SetTexture("_MainTex", i.sharedMaterial.GetTexture("_MainTex"));
                    i.material = m;
                    mats.Add(m);
                }
            }
            // A WeaponUIBlink component must be on this object, or this line throws.
            GetComponent<WeaponUIBlink>().mats = mats.ToArray();
        }
    }
    void OnDisable()
    {
        if (g != null)
        {
            // The blink materials are this object's own, so they go with the model.
            foreach (Material m in GetComponent<WeaponUIBlink>().mats)
                Destroy(m);
            Destroy(g);
        }
    }
	void Start ()
    {
	
	}
	
	void Update ()
    {
	
	}
}
