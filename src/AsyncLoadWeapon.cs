/*
 * On enable, loads the weapon prefab named after this GameObject from the Resources weapon folder
 * and parents it here. It swaps its Mobile/Diffuse materials for blink materials, which it hands
 * to the WeaponUIBlink on the same object. Disabling destroys those materials and the model.
 */
using UnityEngine;

public class AsyncLoadWeapon : MonoBehaviour
{
    GameObject model;
    void OnEnable()
    {
        // Unity's equality treats a destroyed model as null, so after OnDisable the next OnEnable
        // loads a fresh copy.
        if (model == null)
        {
            model = Instantiate(Resources.Load("weapon/" + name)) as GameObject;

            model.transform.parent = gameObject.transform;
            model.transform.localPosition = new Vector3(0, 0, 0);
            model.transform.localScale = new Vector3(1, 1, 1);

            Renderer[] renderers = model.GetComponentsInChildren<Renderer>();
            System.Collections.Generic.List<Material> mats = new System.Collections.Generic.List<Material>();
            foreach (Renderer childRenderer in renderers)
            {
                // Only renderers using this shader are swapped; the others keep their shared
                // material and do not blink.
                if (childRenderer.sharedMaterial.shader.name == "Mobile/Diffuse")
                {
                    Debug.Log("r.name:" + childRenderer.gameObject.name);
                    Material blinkMaterial = new Material(Shader.Find("Custom/WeaponBlinkSurface"));
                    blinkMaterial.SetTexture("_MainTex", childRenderer.sharedMaterial.GetTexture("_MainTex"));
                    // Assigning .material changes only this renderer and leaves the prefab's
                    // shared material untouched.
                    childRenderer.material = blinkMaterial;
                    mats.Add(blinkMaterial);
                }
            }
            // Needs a WeaponUIBlink on this object, which receives only the swapped materials.
            GetComponent<WeaponUIBlink>().mats = mats.ToArray();
        }
    }
    void OnDisable()
    {
        if (model != null)
        {
            // The blink materials are this object's own, so they go with the model.
            foreach (Material mat in GetComponent<WeaponUIBlink>().mats)
                Destroy(mat);
            Destroy(model);
        }
    }
	void Start ()
    {
	
	}
	
	void Update ()
    {
	
	}
}
