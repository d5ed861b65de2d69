/*
 * Builds the GameScene objects when Host reports that scene as loaded. It first makes the prefab
 * holder, then the camera with its follow script, the player, the UI, pool and map-creator
 * managers, and MapManager, whose enemy and item prefab lists are filled index by index. Every
 * root from Build.Make starts inactive, so each root's fields are assigned while it sleeps, and
 * the listed roots are activated together at the end, camera first and MapManager last. Prefab,
 * Part, Enemy, Item, Minion and the boss builders put their objects under _prefabs, so Create must
 * set that holder before any of them runs.
 */
using System.Collections.Generic;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// GameScene: the camera, the player, the managers, and MapManager with its groups and prefabs,
/// which builds the stage of the saved level. Prefabs sit under an inactive holder, as assets
/// would; the kinds with no class in src/ are blank placeholders.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Holder that Prefab parents every prefab to; it is set at the start of Create and read by
    /// every builder below.
    /// </summary>
    static Transform _prefabs;

    public static void Create()
    {
        // Made with no parent, so it stays inactive; its children are active themselves but
        // inactive in the hierarchy, so their components do not wake here.
        _prefabs = Build.Make("Prefabs").transform;

        // A root, so it stays inactive until the end of Create; the follow fields below are set
        // while it sleeps.
        GameObject cameraObject = Build.Make("Main Camera", null, 5, 0.5f, typeof(Camera), typeof(ProCamera2DNumericBoundaries), typeof(CameraFollow));
        cameraObject.tag = "MainCamera";
        CameraFollow follow = cameraObject.GetComponent<CameraFollow>();
        follow.Scroll = Build.Make("Background", cameraObject.transform, 0, 0, typeof(RawImage)).GetComponent<RawImage>();
        // Build.Sprites counts from 1, so these are named background1 through background16.
        follow.LstBgSprites = Build.Sprites("background", 16);
        follow.sang = new Color(0.6f, 0.8f, 1f);
        follow.toi = new Color(0.1f, 0.1f, 0.3f);
        follow.lv6 = new Color(0.9f, 0.5f, 0.2f);
        follow.lv7 = new Color(0.5f, 0.2f, 0.5f);

        GameObject player = Build.Make("Player", null, 0, 0, typeof(PlayerControl), typeof(ChangeSortLayer), typeof(Animator));
        player.tag = "Player";
        player.GetComponent<PlayerControl>().dem = 1;
        player.GetComponent<ChangeSortLayer>().SortLayerName = "Player";
        // Body sits at the player's origin and Head 0.3 units above it; both are active children.
        Build.Make("Body", player.transform, 0, 0, typeof(MeshRenderer));
        Build.Make("Head", player.transform, 0, 0.3f, typeof(MeshRenderer));
        // Assigned before the camera is activated, so the follow script has its player when it
        // wakes.
        follow.player = player;

        GameObject ui = Build.Make("UiManager", null, 0, 0, typeof(UiManager));
        GameObject pool = Build.Make("PoolManager", null, 0, 0, typeof(PoolManager));
        // Obj and TrnsObj are both two long and listed in the same order: Minion1 beside Minions1,
        // Minion2 beside Minions2.
        pool.GetComponent<PoolManager>().Obj = new List<GameObject> { Minion("Minion1"), Minion("Minion2") };
        pool.GetComponent<PoolManager>().TrnsObj = new List<Transform> { Build.Make("Minions1", pool.transform).transform, Build.Make("Minions2", pool.transform).transform };
        GameObject creator = Build.Make("CreatMapCs", null, 0, 0, typeof(CreatMapCs));
        // A child of the creator with no listener; nothing is wired to its click here.
        creator.GetComponent<CreatMapCs>().btnSkip = Build.Button("Skip", creator.transform);

        GameObject mapObject = Build.Make("MapManager", null, 0, 0, typeof(MapManager));
        MapManager map = mapObject.GetComponent<MapManager>();
        // The SpriteRenderer is what MapBase.CreateLayer sets on each copy of the tile prefab.
        map.TilePrefab = Prefab("Tile", typeof(SpriteRenderer));
        // Sized so that MapBase.Awake's cutting fills it exactly: each cell is TileSize plus
        // Padding on both sides. For example, TileSize 32, Padding 1 and 10 columns give a width
        // of 340. The values come from the Tileset defaults, and the texture must be set before
        // MapManager is activated at the end, because Awake cuts it then.
        map.TilesetTexture = new Texture2D(map.Tileset.NumCol * (map.Tileset.TileSize + 2 * map.Tileset.Padding), map.Tileset.NumRow * (map.Tileset.TileSize + 2 * map.Tileset.Padding)) { name = "tileset" };
        map.GColider = Build.Make("GColider", mapObject.transform).transform;
        map.GMap = Build.Make("GMap", mapObject.transform).transform;
        map.Player = player;
        map.EnemiesPrefab = new List<GameObject>();
        map.GEnemies = new List<Transform>();
        // Each of the 28 enemy prefabs gets its own group, so EnemiesPrefab[i] and GEnemies[i]
        // share the index i.
        for (int i = 0; i < 28; i++)
        {
            map.EnemiesPrefab.Add(Enemy(i));
            map.GEnemies.Add(Build.Make("GEnemies" + i, mapObject.transform).transform);
        }
        map.ItemsPrefab = new List<GameObject>();
        map.GItems = new List<Transform>();
        // Same pairing for 33 items: ItemsPrefab[i] beside GItems[i].
        for (int i = 0; i < 33; i++)
        {
            map.ItemsPrefab.Add(Item(i));
            map.GItems.Add(Build.Make("GItems" + i, mapObject.transform).transform);
        }
        // The sand lists are left empty, with no prefab or group.
        map.SandPrefab = new List<GameObject>();
        map.GSand = new List<Transform>();

        // SetActive runs each root's Awake at once, so the components wake in this order, and
        // MapManager cuts its tileset last, after the camera, UI, pool and creator.
        cameraObject.SetActive(true);
        ui.SetActive(true);
        pool.SetActive(true);
        creator.SetActive(true);
        mapObject.SetActive(true);
    }

    /// <summary>
    /// Every prefab is a child of the inactive holder, so it is active itself but asleep until
    /// copied.
    /// </summary>
    static GameObject Prefab(string name, params System.Type[] types)
    {
        return Build.Make(name, _prefabs, 0, 0, types);
    }

    /// <summary>
    /// Makes a child holding one component of type T at local (x, y) and returns that component.
    /// </summary>
    static T Part<T>(string name, Transform parent, float x = 0, float y = 0) where T : Component
    {
        return Build.Make(name, parent, x, y, typeof(T)).GetComponent<T>();
    }

    /// <summary>
    /// Indexes 2 to 5 get scripted prefabs; any other index gets a blank one named from it, so 7
    /// gives Enemy7.
    /// </summary>
    static GameObject Enemy(int index)
    {
        switch (index)
        {
            case 2:
                GameObject enemy = Prefab("E44Bottom", typeof(E44Bottom), typeof(Rigidbody2D), typeof(CircleCollider2D));
                // Hands the script the body added to the same prefab.
                enemy.GetComponent<E44Bottom>().Rigd = enemy.GetComponent<Rigidbody2D>();
                return enemy;
            case 3:
                return Boss1();
            case 4:
                return BossCs();
            case 5:
                return BossFlower();
            default:
                return Prefab("Enemy" + index);
        }
    }

    /// <summary>
    /// Indexes 0, 2, 3 and 5 to 7 get scripted prefabs; the rest are blank, so 10 gives Item10.
    /// </summary>
    static GameObject Item(int index)
    {
        switch (index)
        {
            case 0:
                return Prefab("Coin", typeof(CoinEffect));
            case 2:
                return Prefab("Shield", typeof(ItemsScript));
            case 3:
                GameObject effect = Prefab("Effect", typeof(EffectOff));
                effect.GetComponent<EffectOff>().TimeOff = 1;
                return effect;
            case 5:
            case 6:
            case 7:
                // Subtracting 4 turns 5, 6 and 7 into Cloud1 to Cloud3, with id 1 to 3.
                GameObject cloud = Prefab("Cloud" + (index - 4), typeof(CloudScript));
                cloud.GetComponent<CloudScript>().id = index - 4;
                return cloud;
            default:
                return Prefab("Item" + index);
        }
    }

    static GameObject Minion(string name)
    {
        GameObject minion = Prefab(name, typeof(ChildBoss1), typeof(Rigidbody2D));
        ChildBoss1 child = minion.GetComponent<ChildBoss1>();
        child.MaxHp = 2;
        child.Speed = 1;
        // A mask with only the BulletPlayer layer's bit set; if that layer were 9, the mask would
        // be 512. Host.Contact puts its contact object on the same layer.
        child.LayerBullPlay = 1 << LayerMask.NameToLayer("BulletPlayer");
        child.Rigd = minion.GetComponent<Rigidbody2D>();
        // The skeleton sits on its own child, not on the minion object.
        child.Ske = Part<SkeletonAnimation>("Skeleton", minion.transform);
        return minion;
    }

    static GameObject Boss1()
    {
        GameObject boss = Prefab("Boss1", typeof(Boss1), typeof(Rigidbody2D));
        Boss1 script = boss.GetComponent<Boss1>();
        script.MaxHp = 5;
        script.Speed = 1;
        script.LayerBullPlay = 1 << LayerMask.NameToLayer("BulletPlayer");
        script.Rigd = boss.GetComponent<Rigidbody2D>();
        script.Ske = Part<SkeletonAnimation>("Skeleton", boss.transform);
        // The two children sit at (-0.5, 0.5) and (0.5, 0.5), and their target points at x = -2
        // and x = 2, mirrored about the boss.
        script.Child1 = Build.Make("Child1", boss.transform, -0.5f, 0.5f);
        script.Child2 = Build.Make("Child2", boss.transform, 0.5f, 0.5f);
        script.PosChild1 = Build.Make("PosChild1", boss.transform, -2, 0).transform;
        script.PosChild2 = Build.Make("PosChild2", boss.transform, 2, 0).transform;
        return boss;
    }

    static GameObject BossCs()
    {
        GameObject boss = Prefab("BossCs", typeof(BossCs), typeof(CircleCollider2D), typeof(Animator));
        boss.GetComponent<CircleCollider2D>().isTrigger = true;
        BossCs script = boss.GetComponent<BossCs>();
        script.Maxhealthboss = 100;
        script.ani = boss.GetComponent<Animator>();
        script.Ske = Part<SkeletonAnimation>("Skeleton", boss.transform);
        // DieEffect makes a new prefab on each call, so this boss and BossFlower each get their
        // own.
        script.BossDieEffect = DieEffect();
        // Bull1 carries a Rigidbody2D and Bull2 a SpriteRenderer; Bullet tags both and adds
        // Bulletboss.
        script.bullet = Bullet("Bull1", Bulletboss.bullet.bull1, typeof(Rigidbody2D));
        script.Boss2bullet = Bullet("Bull2", Bulletboss.bullet.bull2, typeof(SpriteRenderer));
        Bulletboss burst = script.Boss2bullet.GetComponent<Bulletboss>();
        burst.Bullettoa = new List<GameObject>();
        // Six shots 60 degrees apart: i = 0 points up (0, 1), i = 1 points to (-0.87, 0.5)
        // counterclockwise, and so on up to 300 degrees.
        for (int i = 0; i < 6; i++)
        {
            Bulletboss4 shot = Part<Bulletboss4>("Toa" + (i + 1), burst.transform);
            shot.tag = "danboss";
            shot.Direct = Quaternion.Euler(0, 0, 60 * i) * Vector3.up;
            // Each shot starts inactive, and Bullettoa keeps them in order of their angle.
            shot.gameObject.SetActive(false);
            burst.Bullettoa.Add(shot.gameObject);
        }
        script.Boss2bullet2 = Bullet("Bull2toa", Bulletboss.bullet.bull2toa);
        return boss;
    }

    /// <summary>
    /// Each bullet built here gets the danboss tag and a Bulletboss set to its kind, after the
    /// given components.
    /// </summary>
    static GameObject Bullet(string name, Bulletboss.bullet kind, params System.Type[] types)
    {
        GameObject bullet = Prefab(name, types);
        bullet.tag = "danboss";
        bullet.AddComponent<Bulletboss>().bull = kind;
        return bullet;
    }

    static GameObject DieEffect()
    {
        GameObject effect = Prefab("BossDieEffect", typeof(EffectOff));
        effect.GetComponent<EffectOff>().TimeOff = 1;
        return effect;
    }

    static GameObject BossFlower()
    {
        GameObject boss = Prefab("BossFlower", typeof(BossFlower), typeof(CircleCollider2D));
        boss.GetComponent<CircleCollider2D>().isTrigger = true;
        BossFlower script = boss.GetComponent<BossFlower>();
        script.MaxHealthbossflow = 100;
        // Both shaders are looked up by name, and the material starts from S2.
        script.S1 = Shader.Find("S1");
        script.S2 = Shader.Find("S2");
        script.material = new Material(script.S2);
        script.BossDieEffect = DieEffect();
        GameObject shot = Prefab("FlowerBullet", typeof(FlowerBullet));
        shot.tag = "danboss";
        GameObject seed = Prefab("BullBossHoa", typeof(BullBossHoa), typeof(Rigidbody2D), typeof(CircleCollider2D));
        seed.tag = "danboss";
        // Sau is a blank prefab under the holder.
        seed.GetComponent<BullBossHoa>().Sau = Prefab("Sau");
        var flowers = new List<GameObject>();
        script.LstSke = new List<SkeletonAnimation>();
        // Three flowers at x = -2, 0 and 2, from 2 * i - 2. The first two share the FlowerBullet
        // prefab and the third fires the seed.
        for (int i = 0; i < 3; i++)
        {
            BossFlowerChild flower = Part<BossFlowerChild>("Flower" + (i + 1), boss.transform, 2 * i - 2, 0);
            flower.gameObject.AddComponent<CircleCollider2D>().isTrigger = true;
            flower.Parent = boss;
            flower.Bossbullet = i < 2 ? shot : seed;
            flowers.Add(flower.gameObject);
            // One skeleton child per flower, so LstSke follows the flower order.
            script.LstSke.Add(Part<SkeletonAnimation>("Ske" + (i + 1), flower.transform));
        }
        // The single fields take the same objects as the lists, by index 0 to 2.
        script.Flower1S = flowers[0];
        script.Flower2S = flowers[1];
        script.Flower3S = flowers[2];
        script.Ske1 = script.LstSke[0];
        script.Ske2 = script.LstSke[1];
        script.Ske3 = script.LstSke[2];
        return boss;
    }
}
