using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

/// <summary>
/// Loads Tiled maps (TMX XML with CSV layer data) from Resources/Maps and lays out their tiles.
/// World units are 100 pixels, with y up and the map's bottom left corner at the origin.
/// </summary>
public class MapBase : MonoBehaviour
{
    const float PixelsPerUnit = 100;

    public GameObject TilePrefab;
    public Texture2D TilesetTexture;
    public TilesetInfor Tileset = new TilesetInfor();
    public MapInfor Map;
    protected List<Sprite> TileSprites = new List<Sprite>();

    /// <summary>
    /// Cuts the tileset texture into tile sprites, row by row from the top; each tile is framed
    /// by Padding pixels on every side.
    /// </summary>
    public virtual void Awake()
    {
        int cell = Tileset.TileSize + 2 * Tileset.Padding;
        for (int row = 0; row < Tileset.NumRow; row++)
        {
            for (int col = 0; col < Tileset.NumCol; col++)
            {
                var rect = new Rect(col * cell + Tileset.Padding, TilesetTexture.height - (row + 1) * cell + Tileset.Padding, Tileset.TileSize, Tileset.TileSize);
                Sprite sprite = Sprite.Create(TilesetTexture, rect, new Vector2(0.5f, 0.5f), PixelsPerUnit);
                sprite.name = TilesetTexture.name + "_" + TileSprites.Count;
                TileSprites.Add(sprite);
            }
        }
    }

    /// <summary>
    /// Loads Resources "Maps/" + mapName into Map. A tile's index counts from the first tile of
    /// the tileset that holds it.
    /// </summary>
    public virtual void CreateMap(string mapName)
    {
        XElement root = XDocument.Parse(Resources.Load<TextAsset>("Maps/" + mapName).text).Root;
        float tileWidth = (int)root.Attribute("tilewidth") / PixelsPerUnit;
        float tileHeight = (int)root.Attribute("tileheight") / PixelsPerUnit;
        Map = new MapInfor { Width = (int)root.Attribute("width"), Height = (int)root.Attribute("height") };
        Map.Right = Map.Width * tileWidth;
        Map.Top = Map.Height * tileHeight;
        List<int> firstGids = root.Elements("tileset").Select(t => (int)t.Attribute("firstgid")).OrderBy(g => g).ToList();
        foreach (XElement layer in root.Elements("layer"))
        {
            var tileLayer = new TileLayer { Name = (string)layer.Attribute("name") };
            string[] cells = layer.Element("data").Value.Split(',');
            for (int i = 0; i < cells.Length; i++)
            {
                int gid = int.Parse(cells[i].Trim());
                if (gid != 0)
                {
                    tileLayer.Items.Add(new TileInfor
                    {
                        TileIndex = gid - firstGids.Last(g => g <= gid),
                        TilePosition = new Vector2((i % Map.Width + 0.5f) * tileWidth, Map.Top - (i / Map.Width + 0.5f) * tileHeight)
                    });
                }
            }
            Map.Layers.Add(tileLayer);
        }
        foreach (XElement group in root.Elements("objectgroup"))
        {
            var objectLayer = new ObjectLayer { Name = (string)group.Attribute("name") };
            foreach (XElement element in group.Elements("object"))
            {
                var item = new ObjectInfor { Position = new Vector2((float)element.Attribute("x") / PixelsPerUnit, Map.Top - (float)element.Attribute("y") / PixelsPerUnit) };
                XElement polygon = element.Element("polygon");
                if (polygon != null)
                {
                    foreach (string point in ((string)polygon.Attribute("points")).Split(' '))
                    {
                        string[] xy = point.Split(',');
                        item.Points.Add(new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture) / PixelsPerUnit, -float.Parse(xy[1], CultureInfo.InvariantCulture) / PixelsPerUnit));
                    }
                }
                foreach (XElement property in element.Descendants("property"))
                {
                    item.Properties[(string)property.Attribute("name")] = (string)property.Attribute("value");
                }
                objectLayer.Items.Add(item);
            }
            Map.Objects.Add(objectLayer);
        }
    }

    /// <summary>
    /// Puts a copy of the prefab at each tile with that tile's sprite, reusing inactive children of
    /// the group first, and makes the group when it is missing.
    /// </summary>
    public void CreateLayer(ref Transform group, List<TileInfor> items, GameObject prefab)
    {
        if (group == null)
        {
            group = new GameObject(prefab.name + "s").transform;
            group.SetParent(transform);
        }
        foreach (TileInfor item in items)
        {
            GameObject obj = null;
            foreach (Transform child in group)
            {
                if (!child.gameObject.activeSelf)
                {
                    obj = child.gameObject;
                    obj.SetActive(true);
                    break;
                }
            }
            if (obj == null)
            {
                obj = Instantiate(prefab);
                obj.transform.SetParent(group);
            }
            obj.GetComponent<SpriteRenderer>().sprite = TileSprites[item.TileIndex];
            obj.transform.position = item.TilePosition;
        }
    }
}
