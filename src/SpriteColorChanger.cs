/*
 * Copies the public color onto the attached UISprite every frame, including in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SpriteColorChanger : MonoBehaviour
{


	void Start()
	{
        sprite = gameObject.GetComponent <UISprite>();
	}

	void Update()
	{
		sprite.color = color;
    }

    public Color color;

    private UISprite sprite;
}
