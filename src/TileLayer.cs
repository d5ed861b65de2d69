using System.Collections.Generic;

/// <summary>
/// A tile layer of a map; empty cells give no item.
/// </summary>
public class TileLayer
{
    public string Name;
    public List<TileInfor> Items = new List<TileInfor>();
}
