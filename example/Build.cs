using System;
using UnityEngine;

// The host's part of loading a level or prefab, in code: plain objects with the components and field values
// that the game's scripts use. No art: sprites are names, labels are text.
public static class Build
{
    public static GameObject Obj(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.layer = parent.gameObject.layer;
            go.transform.parent = parent;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
        }
        return go;
    }

    public static T Add<T>(string name, Transform parent) where T : Component
    {
        return Obj(name, parent).AddComponent<T>();
    }

    public static UILabel Label(Transform parent, string name, string text = "")
    {
        UILabel label = Add<UILabel>(name, parent);
        label.text = text;
        return label;
    }

    public static UISprite Sprite(Transform parent, string name, string spriteName = "")
    {
        UISprite sprite = Add<UISprite>(name, parent);
        sprite.spriteName = spriteName;
        return sprite;
    }

    // A button: a collider that takes touches and a UIButtonMessage that sends function to target.
    public static GameObject Button(Transform parent, string name, GameObject target, string function)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<BoxCollider>().size = new Vector3(100f, 40f, 1f);
        UIButtonMessage message = go.AddComponent<UIButtonMessage>();
        message.target = target;
        message.functionName = function;
        return go;
    }

    // A popup's root on the UI layer, with its cover.
    public static T Popup<T>(string name) where T : Component
    {
        GameObject go = Obj(name);
        go.layer = LayerMask.NameToLayer("NGUI");
        Cover(go.transform);
        return go.AddComponent<T>();
    }

    // A full-screen cover, behind the popup's buttons by depth, that takes the touches, and the back key's ray, meant for
    // the screen behind it.
    public static void Cover(Transform popup, float depth = 1f)
    {
        GameObject cover = Obj("Cover", popup);
        cover.transform.localPosition = new Vector3(0f, 0f, depth);
        cover.AddComponent<BoxCollider>().size = new Vector3(960f, 640f, 1f);
    }

    // Lays a popup's buttons in a row at its foot, 200 apart: each in a place of its own.
    public static void ButtonRow(params GameObject[] buttons)
    {
        for (int i = 0; i < buttons.Length; i++)
            buttons[i].transform.localPosition = new Vector3(200f * i - 100f * (buttons.Length - 1), -100f, 0f);
    }

    // A bar that only shows a value takes no touch; a slider a player moves is given its collider where it is built.
    public static UISlider Slider(Transform parent, string name)
    {
        GameObject go = Obj(name, parent);
        UISlider slider = go.AddComponent<UISlider>();
        slider.foreground = Sprite(go.transform, "Foreground", "bar").transform;
        slider.fullSize = new Vector2(200f, 20f);
        return slider;
    }

    // The NGUI root: 640 units high, with its orthographic UI camera.
    public static Transform Root(string name = "UI Root")
    {
        GameObject root = Obj(name);
        root.layer = LayerMask.NameToLayer("NGUI");
        UIRoot uiRoot = root.AddComponent<UIRoot>();
        uiRoot.manualHeight = 640;
        root.transform.localScale = Vector3.one * (2f / 640f);
        Camera camera = Add<Camera>("Camera", root.transform);
        camera.orthographic = true;
        camera.orthographicSize = 1f;
        camera.nearClipPlane = -2f;
        camera.farClipPlane = 10f;
        camera.cullingMask = 1 << root.layer;
        camera.gameObject.AddComponent<UICamera>().eventReceiverMask = 1 << root.layer;
        Add<UIPanel>("Panel", camera.transform);
        return camera.transform.Find("Panel");
    }

    public static Camera MainCamera(Transform parent = null)
    {
        Camera camera = Add<Camera>("Main Camera", parent);
        camera.gameObject.tag = "MainCamera";
        return camera;
    }
}
