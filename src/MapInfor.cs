using System.Collections.Generic;

/// <summary>
/// A loaded map: its size in tiles, its edges in world units, its tile layers and object groups.
/// </summary>
public class MapInfor
{
    public int Width, Height;
    public float Left, Right, Top, Bottom;
    public List<TileLayer> Layers = new List<TileLayer>();
    public List<ObjectLayer> Objects = new List<ObjectLayer>();
}
