using UnityEngine;

/// <summary>
/// One tile of a layer: its number inside its tileset, 0 for the first tile, and the world
/// position of its centre.
/// </summary>
public class TileInfor
{
    public int TileIndex;
    public Vector2 TilePosition;
}
