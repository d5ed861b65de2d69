using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// A map object: its world position, its polygon's points relative to it, and its properties.
/// </summary>
public class ObjectInfor
{
    public Vector2 Position;
    public List<Vector2> Points = new List<Vector2>();
    public Dictionary<string, string> Properties = new Dictionary<string, string>();

    /// <summary>
    /// The property converted to T, or default(T) when the object does not have it.
    /// </summary>
    public T GetProperty<T>(string name)
    {
        string value;
        if (!Properties.TryGetValue(name, out value))
        {
            return default(T);
        }
        return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
    }
}
