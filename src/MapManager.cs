/*
 * Builds the level stored under the "level" preference, placing its tiles, items, enemies, the
 * player and collision polygons, and reusing pooled objects wherever it can. Each time the
 * component is enabled, Init calls Reset to hide the children of every group, reads the level
 * number and calls CreateMap. CreateMap lets the base class load Map, copies its bounds into
 * fields and into the main camera's ProCamera2D boundaries, then dispatches each layer and object
 * group by name. Every placement first takes an inactive child of the target group and
 * instantiates a prefab only when none is free. So Reset must run before a build, and the prefab
 * and group lists must stay index-aligned.
 */
using System;
using System.Collections.Generic;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using UnityEngine.EventSystems;

public class MapManager : MapBase
{
    /// <summary>
    /// Static handle set in Awake; if several MapManagers wake, the last one to run Awake is the
    /// one stored.
    /// </summary>
    public static MapManager Instance;

    public int Width;
    public int Height;
    /// <summary>
    /// Level number read in Init; CreatItem and CreatEnemy branch on it, so the same tile index can
    /// yield a different prefab, offset or nothing at all depending on the level.
    /// </summary>
    public int Lv;
    /// <summary>
    /// Hold the map's Left and Right edges once CreateMap has run.
    /// </summary>
    public float minX, maxX;
     

    /// <summary>
    /// Parent of the pooled collider objects; NewCreateColliderMap tells reusable children apart
    /// only by their names "Cat" and "Ground".
    /// </summary>
    public Transform GColider;
    public Transform GMap;
    /// <summary>
    /// Indexed in parallel with EnemiesPrefab: GEnemies[k] holds the copies of EnemiesPrefab[k], so
    /// both lists must have matching order and length.
    /// </summary>
    public List<Transform> GEnemies;
    /// <summary>
    /// Indexed in parallel with ItemsPrefab in the same way; CreatItem reaches slot 32, so both
    /// lists need at least 33 entries.
    /// </summary>
    public List<Transform> GItems;
    /// <summary>
    /// In this class these groups are only hidden in Reset; nothing here places objects into them.
    /// </summary>
    public List<Transform> GSand;

    public List<GameObject> EnemiesPrefab;
    public List<GameObject> ItemsPrefab;
    public List<GameObject> SandPrefab;

    /// <summary>
    /// Scene player object, moved and activated by tile index 1 of the "monster" layer instead of
    /// being pooled.
    /// </summary>
    public GameObject Player;
    public Transform LimitLeft;

    /// <summary>
    /// Instance is assigned before the base Awake runs, so code reached from that call already sees
    /// this object through Instance.
    /// </summary>
    public override void Awake()
    {
        Instance = this;
        base.Awake();

    }

    /// <summary>
    /// The level is rebuilt on every enable, not just the first, which is why Init starts by hiding
    /// what the previous build placed.
    /// </summary>
    void OnEnable()
    {
        Init();
    }

    void Update()
    {
    }

    /// <summary>
    /// Reset has to come first: it deactivates everything the last build placed, and the Get
    /// methods and the collider builder reuse only inactive children.
    /// </summary>
    public void Init()
    {
        Reset();

        // Falls back to level 1 when no value is stored; a stored 3 gives Lv 3 and loads the map
        // named "level3".
        Lv = PlayerPrefs.GetInt("level", 1);

        CreateMap("level" + Lv);
    }

    /// <summary>
    /// Objects are only deactivated, never destroyed, so they stay under their groups as a pool for
    /// the next build. GColider and GMap are checked for null first, but the three lists are
    /// iterated directly.
    /// </summary>
    internal void Reset()
    {
        if (GColider)
        {
            for (int i = 0; i < GColider.childCount; i++)
            {
                GColider.GetChild(i).gameObject.SetActive(false);
            }
        }

        if (GMap)
        {
            for (int i = 0; i < GMap.childCount; i++)
            {
                GMap.GetChild(i).gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < GEnemies.Count; i++)
        {
            for (int j = 0; j < GEnemies[i].childCount; j++)
            {
                GEnemies[i].GetChild(j).gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < GItems.Count; i++)
        {
            for (int j = 0; j < GItems[i].childCount; j++)
            {
                GItems[i].GetChild(j).gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < GSand.Count; i++)
        {
            for (int j = 0; j < GSand[i].childCount; j++)
            {
                GSand[i].GetChild(j).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Map is read right after the base call, so the base must have filled it for mapName.
    /// Camera.main must carry a ProCamera2DNumericBoundaries component, or proC2d is null and the
    /// boundary assignments throw.
    /// </summary>
    public override void CreateMap(string mapName)
    {
        base.CreateMap(mapName);

        Width = Map.Width;
        Height = Map.Height;
        minX = Map.Left;
        maxX = Map.Right;
        ProCamera2DNumericBoundaries proC2d = Camera.main.GetComponent<ProCamera2DNumericBoundaries>();
        proC2d.TopBoundary = Map.Top;
        proC2d.LeftBoundary = Map.Left;
        proC2d.BottomBoundary = Map.Bottom;
        proC2d.RightBoundary = Map.Right;

        // Layers are matched by exact, case-sensitive name, and any layer whose name is not "map",
        // "item" or "monster" is skipped. Tiles go under GMap through the base CreateLayer using
        // TilePrefab.
        for (int i = 0; i < Map.Layers.Count; i++)
        {
            switch (Map.Layers[i].Name)
            {
                case "map":
                    CreateLayer(ref GMap, Map.Layers[i].Items, TilePrefab);
                    break;
                case ("item"):
                    CreatItem(Map.Layers[i]);
                    break;
                case ("monster"):
                    CreatEnemy(Map.Layers[i]);
                    break;
            }
        }

        // Only object groups named exactly "colider" produce colliders; other groups are ignored.
        for (int i = 0; i < Map.Objects.Count; i++)
        {
            List<ObjectInfor> objects = Map.Objects[i].Items;
            if (Map.Objects[i].Name.Equals("colider"))
            {
                NewCreateColliderMap(objects);
            }
        }

        // Applied after all content is placed, moving this object to z = 1 with x and y at zero.
        transform.position = new Vector3(0, 0, 1);
    }

    /// <summary>
    /// Each map object becomes a PolygonCollider2D under GColider. An object with a "cat" property
    /// gets a trigger named "Cat" tagged "cat"; any other gets a solid one named "Ground". An
    /// inactive child with the right name is reused and reactivated, and a new object is made only
    /// when none is free. A reused collider keeps the tag, layer and trigger setting it was created
    /// with.
    /// </summary>
    void NewCreateColliderMap(List<ObjectInfor> objects)
    {
        foreach (var item in objects)
        {
            GameObject emptyColi = null;
            PolygonCollider2D polyColi = null;

            // Any non-null value counts, so the property's presence alone picks the cat branch
            // whatever its content.
            if (item.GetProperty<string>("cat") != null)
            {
                for (int i = 0; i < GColider.childCount; i++)
                {
                    Transform child = GColider.GetChild(i);
                    if (!child.gameObject.activeSelf && child.name == "Cat")
                    {
                        emptyColi = child.gameObject;
                        polyColi = emptyColi.GetComponent<PolygonCollider2D>();
                        emptyColi.SetActive(true);
                        break;
                    }
                }

                if (emptyColi == null)
                {
                    // Created at the scene root and parented under GColider further down. The
                    // "cat" tag must be defined in the project, since Unity throws when an
                    // undefined tag is assigned.
                    emptyColi = new GameObject();
                    emptyColi.tag = "cat";
                    emptyColi.layer = LayerMask.NameToLayer("Ground");
                    emptyColi.name = "Cat";
                    polyColi = emptyColi.AddComponent<PolygonCollider2D>();
                    // A trigger reports overlaps without blocking movement, unlike the solid
                    // Ground colliders built below.
                    polyColi.isTrigger = true;
                }
            }
            else
            {
                for (int i = 0; i < GColider.childCount; i++)
                {
                    Transform child = GColider.GetChild(i);
                    if (!child.gameObject.activeSelf && child.name == "Ground")
                    {
                        emptyColi = child.gameObject;
                        polyColi = emptyColi.GetComponent<PolygonCollider2D>();
                        emptyColi.SetActive(true);
                        break;
                    }
                }

                if (emptyColi == null)
                {
                    emptyColi = new GameObject();
                    emptyColi.tag = "Ground";
                    emptyColi.layer = LayerMask.NameToLayer("Ground");
                    emptyColi.name = "Ground";
                    polyColi = emptyColi.AddComponent<PolygonCollider2D>();
                }
            }

            // Parenting comes before localPosition so the position is read relative to GColider.
            emptyColi.transform.SetParent(GColider);
            // Path 0 is overwritten, so a reused collider takes the new object's outline; the
            // points are in the collider's local space, offset by item.Position.
            polyColi.SetPath(0, item.Points.ToArray());
            emptyColi.transform.localPosition = item.Position;
        }
    }

    /// <summary>
    /// Maps each tile's index to a prefab and group slot, some only on certain levels; indices with
    /// no case, or a level test that fails, spawn nothing. For example, index 2 on level 8 uses
    /// slot 18 raised by 0.25, while on any other level it uses slot 1 with no offset.
    /// </summary>
    void CreatItem(TileLayer layer)
    {
        List<TileInfor> items = layer.Items;
        int max = items.Count;
        for (int i = 0; i < max; i++)
        {
            switch (items[i].TileIndex)
            {
                case 0:
                    GetItem(ItemsPrefab[0], GItems[0], items[i].TilePosition);
                    break;
                case 2:
                    if (Lv == 8)
                    {
                        GetItem(ItemsPrefab[18], GItems[18], items[i].TilePosition + new Vector2(0, 0.25f));
                    }
                    else
                    {
                        GetItem(ItemsPrefab[1], GItems[1], items[i].TilePosition);
                    }

                    break;
                // Only level 8 places anything for index 3; every other level leaves these tiles
                // empty.
                case 3:
                    if (Lv == 8)
                    {
                        GetItem(ItemsPrefab[8], GItems[8], items[i].TilePosition);
                    }

                    break;
                case 6:
                    if (Lv == 4)
                    {
                        GetItem(ItemsPrefab[8], GItems[8], items[i].TilePosition);
                    }
                    else
                    {
                        GetItem(ItemsPrefab[17], GItems[17], items[i].TilePosition);
                    }

                    break;
                case 12:
                    if (Lv == 12)
                    {
                        GetItem(ItemsPrefab[14], GItems[14], items[i].TilePosition + new Vector2(0, -0.32f));
                    }

                    break;
                case 22:
                    if (Lv == 16)
                    {
                        GetItem(ItemsPrefab[8], GItems[8], items[i].TilePosition);
                    }

                    break;
                case 77:
                    GetItem(ItemsPrefab[14], GItems[14], items[i].TilePosition);
                    break;
                case 7:
                    if (Lv == 4)
                    {
                        GetItem(ItemsPrefab[17], GItems[17], items[i].TilePosition);
                    }

                    break;
                case 26:
                    if (Lv == 12)
                    {
                        GetItem(ItemsPrefab[17], GItems[17], items[i].TilePosition);
                    }

                    break;
                case 13:
                    if (Lv == 12)
                    {
                        GetItem(ItemsPrefab[15], GItems[15], items[i].TilePosition);
                    }

                    break;
                case 78:
                    GetItem(ItemsPrefab[15], GItems[15], items[i].TilePosition);
                    break;
                case 5:
                    GetItem(ItemsPrefab[2], GItems[2], items[i].TilePosition);
                    break;
                case 4:
                    GetItem(ItemsPrefab[3], GItems[3], items[i].TilePosition);
                    break;
                // Three outcomes: level 4 uses slot 13 lifted by 0.2, level 8 uses slot 19, and
                // every other level uses slot 4.
                case 1:
                    if (Lv == 4)
                    {
                        GetItem(ItemsPrefab[13], GItems[13], items[i].TilePosition + new Vector2(0, 0.2f));
                    }
                    else if (Lv == 8)
                    {
                        GetItem(ItemsPrefab[19], GItems[19], items[i].TilePosition);
                    }
                    else
                    {
                        GetItem(ItemsPrefab[4], GItems[4], items[i].TilePosition);
                    }

                    break;
                case 51:
                    GetItem(ItemsPrefab[6], GItems[6], items[i].TilePosition);
                    break;
                case 52:
                    GetItem(ItemsPrefab[5], GItems[5], items[i].TilePosition);
                    break;
                case 39:
                    GetItem(ItemsPrefab[25], GItems[25], items[i].TilePosition);
                    break;
                case 40:
                    GetItem(ItemsPrefab[24], GItems[24], items[i].TilePosition);
                    break;
                case 41:
                    GetItem(ItemsPrefab[26], GItems[26], items[i].TilePosition);
                    break;
                case 50:
                    GetItem(ItemsPrefab[7], GItems[7], items[i].TilePosition);
                    break;
                case 42:
                    GetItem(ItemsPrefab[8], GItems[8], items[i].TilePosition);
                    break;
                case 43:
                    GetItem(ItemsPrefab[29], GItems[29], items[i].TilePosition);
                    break;
                case 44:
                    GetItem(ItemsPrefab[30], GItems[30], items[i].TilePosition);
                    break;
                case 45:
                    GetItem(ItemsPrefab[31], GItems[31], items[i].TilePosition);
                    break;
                // The prefab and offset are chosen per level. A tile at (10, 2) on level 3 puts
                // slot 20 at (10.8, 3.6), and levels matching no branch, such as 4, 8 or 12, get
                // nothing.
                case 37:
                    if (Lv == 1 || Lv == 2 || Lv == 10)
                    {
                        GetItem(ItemsPrefab[9], GItems[9], items[i].TilePosition + new Vector2(-1.7f, 2.5f));
                    }
                    else if (Lv == 3)
                    {
                        GetItem(ItemsPrefab[20], GItems[20], items[i].TilePosition + new Vector2(0.8f, 1.6f));
                    }
                    else if (Lv == 9 || Lv == 13)
                    {
                        GetItem(ItemsPrefab[27], GItems[27], items[i].TilePosition + new Vector2(-2.3f, 1f));
                    }
                    else if (Lv == 5 || Lv == 11)
                    {
                        GetItem(ItemsPrefab[23], GItems[23], items[i].TilePosition + new Vector2(-2.6f, 0.7f));
                    }
                    else if (Lv == 6 || Lv == 7)
                    {
                        GetItem(ItemsPrefab[21], GItems[21], items[i].TilePosition + new Vector2(-3.1f, 1.5f));
                    }
                    else if (Lv == 14 || Lv == 15)
                    {
                        GetItem(ItemsPrefab[22], GItems[22], items[i].TilePosition + new Vector2(-2f, 1.4f));
                    }

                    break;
                case 48:
                    GetItem(ItemsPrefab[16], GItems[16], items[i].TilePosition);
                    break;
                case 55:
                    GetItem(ItemsPrefab[32], GItems[32], items[i].TilePosition);
                    break;
                case 47:
                    GetItem(ItemsPrefab[10], GItems[10], items[i].TilePosition);
                    break;
                // Both 70 and 71 are lowered by 0.29 from their tile position.
                case 70:
                    GetItem(ItemsPrefab[11], GItems[11], items[i].TilePosition + new Vector2(0, -0.29f));
                    break;
                case 71:
                    GetItem(ItemsPrefab[12], GItems[12], items[i].TilePosition + new Vector2(0, -0.29f));
                    break;

                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Takes the first inactive child of group and reactivates it; if every child is active it
    /// instantiates prefab and parents it there. The world position is set last, so reused and new
    /// objects end up in the same place. Unlike PoolManager.GetObj it neither renames a new copy
    /// nor returns the object.
    /// </summary>
    public void GetItem(GameObject prefab, Transform group, Vector2 pos)
    {
        GameObject obj = null;

        for (int i = 0; i < group.childCount; i++)
        {
            Transform child = group.GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                obj = child.gameObject;
                child.gameObject.SetActive(true);
                break;
            }
        }

        if (obj == null)
        {
            obj = Instantiate(prefab);
            obj.transform.SetParent(group);
        }

        obj.transform.position = pos;
    }

    /// <summary>
    /// Works like CreatItem over the "monster" layer, except that index 1 positions the existing
    /// Player instead of spawning anything.
    /// </summary>
    void CreatEnemy(TileLayer layer)
    {
        List<TileInfor> items = layer.Items;
        int max = items.Count;
        for (int i = 0; i < max; i++)
        {
            switch (items[i].TileIndex)
            {
                case 1:
                    // If the layer holds several index-1 tiles, each one moves the player again
                    // and the last one processed decides the start position.
                    Player.transform.position = items[i].TilePosition;
                    Player.SetActive(true);
                    break;
                case 7:
                    GetEnemy(EnemiesPrefab[0], GEnemies[0], items[i].TilePosition);
                    break;
                // On levels 5, 7 and 11 index 8 always places slot 27; on other levels one of
                // three prefabs is picked at random, each with its own vertical offset.
                case 8:
                    if (Lv == 5 || Lv == 7 || Lv == 11)
                    {
                        GetEnemy(EnemiesPrefab[27], GEnemies[27], items[i].TilePosition + new Vector2(0f, 0.09f));
                    }
                    else
                    {
                        // The integer Range excludes its upper bound, so random is 0 to 3; a 3
                        // matches no branch, which leaves about one in four of these tiles without
                        // an enemy.
                        int random = UnityEngine.Random.Range(0, 4);
                        if (random == 0)
                        {
                            GetEnemy(EnemiesPrefab[1], GEnemies[1], items[i].TilePosition + new Vector2(0f, 0.1f));
                        }
                        else if (random == 1)
                        {
                            GetEnemy(EnemiesPrefab[25], GEnemies[25],
                                items[i].TilePosition + new Vector2(0f, -0.05f));
                        }
                        else if (random == 2)
                        {
                            GetEnemy(EnemiesPrefab[26], GEnemies[26], items[i].TilePosition + new Vector2(0f, -0.1f));
                        }
                    }

                    break;
                case 0:
                    if (Lv == 8)
                    {
                        GetEnemy(EnemiesPrefab[12], GEnemies[12], items[i].TilePosition + new Vector2(0f, 0f));
                    }

                    break;
                case 2:
                    if (Lv == 4)
                    {
                        GetEnemy(EnemiesPrefab[9], GEnemies[9], items[i].TilePosition + new Vector2(0f, -0.4f));
                    }

                    break;
                case 23:
                    GetEnemy(EnemiesPrefab[22], GEnemies[22], items[i].TilePosition + new Vector2(0f, -0.05f));
                    break;
                case 11:
                    GetEnemy(EnemiesPrefab[2], GEnemies[2], items[i].TilePosition);
                    break;
                // The prefab depends on the level, but both branches share the same (0.3, 0.5)
                // offset.
                case 24:
                    if (Lv == 12)
                    {
                        GetEnemy(EnemiesPrefab[10], GEnemies[10], items[i].TilePosition + new Vector2(0.3f, 0.5f));
                    }
                    else
                    {
                        GetEnemy(EnemiesPrefab[14], GEnemies[14], items[i].TilePosition + new Vector2(0.3f, 0.5f));
                    }

                    break;
                case 9:
                    GetEnemy(EnemiesPrefab[3], GEnemies[3], items[i].TilePosition);
                    break;
                case 13:
                    GetEnemy(EnemiesPrefab[20], GEnemies[20], items[i].TilePosition);
                    break;
                case 16:
                    GetEnemy(EnemiesPrefab[5], GEnemies[5], items[i].TilePosition);
                    break;
                case 30:
                    GetEnemy(EnemiesPrefab[4], GEnemies[4], items[i].TilePosition);
                    break;
                case 27:
                    GetEnemy(EnemiesPrefab[21], GEnemies[21], items[i].TilePosition);
                    break;
                case 18:
                    GetEnemy(EnemiesPrefab[8], GEnemies[8], items[i].TilePosition);
                    break;
                case 15:
                    GetEnemy(EnemiesPrefab[11], GEnemies[11], items[i].TilePosition);
                    break;
                case 4:
                    GetEnemy(EnemiesPrefab[13], GEnemies[13], items[i].TilePosition);
                    break;
                case 20:
                    GetEnemy(EnemiesPrefab[15], GEnemies[15], items[i].TilePosition + new Vector2(0, 0.2f));
                    break;
                case 21:
                    GetEnemy(EnemiesPrefab[16], GEnemies[16], items[i].TilePosition);
                    break;
                case 31:
                    GetEnemy(EnemiesPrefab[24], GEnemies[24], items[i].TilePosition);
                    break;
                case 25:
                    GetEnemy(EnemiesPrefab[6], GEnemies[6], items[i].TilePosition);
                    break;
                case 10:
                    GetEnemy(EnemiesPrefab[17], GEnemies[17], items[i].TilePosition);
                    break;
                case 12:
                    GetEnemy(EnemiesPrefab[18], GEnemies[18], items[i].TilePosition);
                    break;
                case 34:
                    GetEnemy(EnemiesPrefab[23], GEnemies[23], items[i].TilePosition + new Vector2(0, 0.1f));
                    break;
                case 22:
                    GetEnemy(EnemiesPrefab[19], GEnemies[19], items[i].TilePosition);
                    break;
                case 17:
                    GetEnemy(EnemiesPrefab[7], GEnemies[7], items[i].TilePosition);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Same reuse-then-instantiate steps as GetItem, applied to an enemy group: the first inactive
    /// child is reactivated, otherwise a new copy of prefab is parented under group, and then the
    /// world position is set.
    /// </summary>
    public void GetEnemy(GameObject prefab, Transform group, Vector2 pos)
    {
        GameObject obj = null;

        for (int i = 0; i < group.childCount; i++)
        {
            Transform child = group.GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                obj = child.gameObject;
                child.gameObject.SetActive(true);
                break;
            }
        }

        if (obj == null)
        {
            obj = Instantiate(prefab);
            obj.transform.SetParent(group);
        }

        obj.transform.position = pos;
    }
}
