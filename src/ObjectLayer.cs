using System.Collections.Generic;

/// <summary>
/// An object group of a map.
/// </summary>
public class ObjectLayer
{
    public string Name;
    public List<ObjectInfor> Items = new List<ObjectInfor>();
}
