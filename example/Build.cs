using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// What a scene file would hold, made in code: objects, blank art with names, wired buttons.
/// </summary>
public static class Build
{
    /// <summary>
    /// A root starts inactive, so that its components wake only once their inspector values are
    /// set and it is activated; a child starts active under its parent.
    /// </summary>
    public static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, params Type[] types)
    {
        var go = new GameObject(name, Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new[] { typeof(RectTransform) } : new Type[0]);
        if (parent == null)
        {
            go.SetActive(false);
        }
        else
        {
            go.transform.SetParent(parent);
        }
        go.transform.localPosition = new Vector3(x, y, 0);
        foreach (Type type in types)
        {
            if (type != typeof(RectTransform))
            {
                go.AddComponent(type);
            }
        }
        return go;
    }

    /// <summary>
    /// A blank placeholder sprite of the given name.
    /// </summary>
    public static Sprite Sprite(string name)
    {
        return UnityEngine.Sprite.Create(new Texture2D(32, 32) { name = name }, new Rect(0, 0, 32, 32), new Vector2(0.5f, 0.5f), 100);
    }

    public static List<Sprite> Sprites(string name, int count)
    {
        var sprites = new List<Sprite>();
        for (int i = 1; i <= count; i++)
        {
            sprites.Add(Sprite(name + i));
        }
        return sprites;
    }

    /// <summary>
    /// A blank placeholder clip of the given name and length.
    /// </summary>
    public static AudioClip Clip(string name, float seconds)
    {
        return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
    }

    /// <summary>
    /// A button wired to its On-click method, as the inspector would wire it.
    /// </summary>
    public static Button Button(string name, Transform parent, UnityAction onClick = null)
    {
        Button button = Make(name, parent).AddComponent<Button>();
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return button;
    }

    /// <summary>
    /// A button that also shows an icon.
    /// </summary>
    public static Image Icon(string name, Transform parent, UnityAction onClick)
    {
        Button button = Button(name, parent, onClick);
        return button.gameObject.AddComponent<Image>();
    }

    public static Text Text(string name, Transform parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }
}
