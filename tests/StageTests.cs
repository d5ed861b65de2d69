/*
 * Enters a stage through Play.Stage, with one unit of each item saved. It checks the map
 * MapManager builds from the saved level's tiles, items, enemies and collider objects, and that
 * Init reuses its existing children. It also covers the level's background and camera colour,
 * Skip, enemy knock-outs, the shield, clouds, effects and sound sources. Positions are compared
 * through Near because they come from float steps of 0.32.
 */
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageTests
{
    /// <summary>
    /// Checks x and y separately and ignores z; a Vector2 such as a velocity converts to Vector3 on
    /// the way in.
    /// </summary>
    static void Near(float x, float y, Vector3 position, float tolerance = 0.01f)
    {
        Assert.InRange(position.x, x - tolerance, x + tolerance);
        Assert.InRange(position.y, y - tolerance, y + tolerance);
    }

    static Vector3 At(string name)
    {
        return GameObject.Find(name).transform.position;
    }

    [Fact]
    public void StageIsBuiltFromTheSavedLevelsMap()
    {
        Play.Stage(2);
        MapManager map = MapManager.Instance;
        Assert.Equal(2, map.Lv);
        // GMap keeps one child object per placed tile.
        Assert.Equal(32, map.GMap.childCount);
        // The first tile sits at its centre, half of 0.32 in from the origin on each axis.
        Near(0.16f, 0.16f, map.GMap.GetChild(0).position);
        Assert.Equal("tileset_1", map.GMap.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("tileset_0", map.GMap.GetChild(1).GetComponent<SpriteRenderer>().sprite.name);
        Near(1.12f, 0.48f, At("Coin(Clone)"));
        Near(5.92f, 0.19f, At("Item11(Clone)"));
        Near(3.36f, 0.48f, At("E44Bottom(Clone)"));
        Near(6.56f, 0.68f, At("Enemy15(Clone)"));
        Near(0.48f, 0.48f, At("Player"));
        // GEnemies holds one parent per enemy prefab kind, and the boss clone sits under kind 4.
        Assert.Equal("BossCs(Clone)", map.GEnemies[4].GetChild(0).name);

        GameObject cat = GameObject.Find("Cat"), ground = GameObject.Find("Ground");
        Assert.Equal("cat", cat.tag);
        Assert.True(cat.GetComponent<PolygonCollider2D>().isTrigger);
        // The cat is a trigger tagged "cat" but placed on the Ground physics layer.
        Assert.Equal(LayerMask.NameToLayer("Ground"), cat.layer);
        Near(3.84f, 0.64f, cat.transform.position);
        Assert.Equal("Ground", ground.tag);
        Assert.False(ground.GetComponent<PolygonCollider2D>().isTrigger);
        // The third path point is the lower right corner of the ground strip, matching the map's
        // polygon points.
        Near(10.24f, -0.32f, ground.GetComponent<PolygonCollider2D>().GetPath(0)[2]);

        var bounds = Camera.main.GetComponent<ProCamera2DNumericBoundaries>();
        // The camera is limited to the same left, right, top and bottom edges as the map.
        Assert.Equal(new[] { 0f, 10.24f, 0.96f, 0f }, new[] { bounds.LeftBoundary, bounds.RightBoundary, bounds.TopBoundary, bounds.BottomBoundary });
    }

    [Fact]
    public void ResetAndCreateMapReuseFreeObjectsOfTheRightKind()
    {
        Play.Stage(1);
        MapManager map = MapManager.Instance;
        GameObject enemy = GameObject.Find("E44Bottom(Clone)");
        map.Init();
        // Init runs twice on a live stage; the enemy keeps its object and the tile and collider
        // counts do not grow, so existing children are reused.
        map.Init();
        Assert.Same(enemy, GameObject.Find("E44Bottom(Clone)"));
        Assert.Equal(32, map.GMap.childCount);
        Assert.Equal(2, map.GColider.childCount);
        for (int i = 0; i < map.GEnemies.Count; i++)
        {
            foreach (Transform child in map.GEnemies[i])
            {
                // Each child under parent i must be a clone of prefab i, so reuse never mixes
                // kinds.
                Assert.Equal(map.EnemiesPrefab[i].name + "(Clone)", child.name);
            }
        }
        Assert.Equal(1, map.GEnemies[13].childCount);
    }

    [Theory]
    [InlineData(1, 0.6f)]
    [InlineData(4, 0.1f)]
    [InlineData(6, 0.9f)]
    [InlineData(7, 0.5f)]
    public void BackgroundAndCameraColourFollowTheLevel(int level, float red)
    {
        Play.Stage(level);
        Assert.Equal("background" + level, Play.Get<RawImage>("Background").texture.name);
        // The colour is compared exactly, so each level must set these red values as given.
        Assert.Equal(red, Camera.main.backgroundColor.r);
    }

    [Fact]
    public void SkipOpensMenuWithoutSaving()
    {
        Play.Stage(3);
        // The score raised during the stage is not written on Skip: score stays 0 from the cleared
        // start and the level stays 3.
        UiManager.Instance.Score = 40;
        Play.Do("click Skip");
        Assert.Equal("MainMenu", Play.Scene);
        Assert.Equal(3, PlayerPrefs.GetInt("level"));
        Assert.Equal(0, PlayerPrefs.GetInt("score"));
    }

    [Theory]
    [InlineData("playerwepon")]
    [InlineData("boomerangPlayer")]
    public void EnemyIsKnockedOutByWeaponOrBoomerang(string tag)
    {
        Play.Stage(1);
        // Both tags must give the same knock-out.
        Play.Do("enter E44Bottom(Clone) " + tag);
        GameObject enemy = GameObject.Find("E44Bottom(Clone)");
        Assert.Equal("NotCol", enemy.tag);
        // The enemy is flipped upside down, made a trigger, given gravity 4 and launched at (2,
        // 3), and a hit sound is printed.
        Assert.Equal(180, enemy.transform.eulerAngles.z, 1);
        Assert.True(enemy.GetComponent<CircleCollider2D>().isTrigger);
        Assert.Equal(4, enemy.GetComponent<Rigidbody2D>().gravityScale);
        Near(2, 3, enemy.GetComponent<Rigidbody2D>().velocity);
        Assert.Contains("[sound] hit", Play.Output.ToString());
    }

    [Fact]
    public void EnemyIsRemovedOnlyByAShieldedPlayer()
    {
        Play.Stage(1);
        Assert.True(PlayerControl.Instance.IsProtect);
        // The stage starts shielded; after 10.1 s the shield is gone and touching the enemy leaves
        // it in place.
        Play.Do("wait 10.1", "enter E44Bottom(Clone) Player");
        Assert.NotNull(GameObject.Find("E44Bottom(Clone)"));
        PlayerControl.Instance.IsProtect = true;
        // With IsProtect set again, the same touch removes the enemy.
        Play.Do("enter E44Bottom(Clone) Player");
        Assert.Null(GameObject.Find("E44Bottom(Clone)"));
    }

    [Fact]
    public void CloudsBobSwayAndDropAfterThePlayersTouch()
    {
        Play.Stage(1);
        Play.Do("wait 1");
        // Cloud1 bobs 2 × sin(time) above and below its tile y of 0.8, and Cloud3 sways 3 ×
        // sin(time) around x 3.68.
        Near(1.76f, 0.8f + 2 * Mathf.Sin(Time.time), At("Cloud1(Clone)"));
        Near(3.68f + 3 * Mathf.Sin(Time.time), 0.8f, At("Cloud3(Clone)"));
        Play.Do("wait 1");
        Near(2.72f, 0.8f, At("Cloud2(Clone)"));
        // After the player's touch, Cloud2 stays put for 0.4 s, then after 2.2 s more it has
        // dropped 3 units, from 0.8 to -2.2.
        Play.Do("collide Cloud2(Clone) Player", "wait 0.4");
        Near(2.72f, 0.8f, At("Cloud2(Clone)"));
        Play.Do("wait 2.2");
        Near(2.72f, -2.2f, At("Cloud2(Clone)"));
    }

    [Fact]
    public void ShieldProtectsForTenSecondsTrailingThePlayerThenDriftsUp()
    {
        Play.Stage(1);
        Play.Do("wait 1");
        Assert.True(PlayerControl.Instance.Tien);
        // (-0.52, 1.48) is one unit left of and above the player's start (0.48, 0.48).
        Near(-0.52f, 1.48f, At("Shield(Clone)"));
        Play.Do("wait 9");
        // At 10 s in, both the protection and the Tien flag have ended.
        Assert.False(PlayerControl.Instance.IsProtect);
        Assert.False(PlayerControl.Instance.Tien);
        float y = At("Shield(Clone)").y;
        Play.Do("wait 1");
        // Once free, the shield rises about 5 units in 1 s, so the tolerance here is wider at 0.2.
        Near(-0.52f, y + 5, At("Shield(Clone)"), 0.2f);
    }

    [Fact]
    public void CoinEffectAndEffectOffHandTheirObjectBack()
    {
        Play.Stage(1);
        Play.Do("send Coin(Clone) Hide");
        Assert.Null(GameObject.Find("Coin(Clone)"));
        // The coin is deactivated but stays under its item parent, slot 0 of GItems.
        Assert.False(MapManager.Instance.GItems[0].GetChild(0).gameObject.activeSelf);
        Assert.NotNull(GameObject.Find("Effect(Clone)"));
        Play.Do("wait 1");
        Assert.Null(GameObject.Find("Effect(Clone)"));
        // After 1 s the effect is no longer found active, and GItems[3] holds exactly one child.
        Assert.Equal(1, MapManager.Instance.GItems[3].childCount);
    }

    [Fact]
    public void ChangeSortLayerSetsChildrenCrouchesAndEndsTheCatAttack()
    {
        Play.Stage(1);
        // Children of the player, such as Head, render on the Player sorting layer.
        Assert.Equal("Player", Play.Get<MeshRenderer>("Head").sortingLayerName);
        Play.Do("send Player ChangeAni");
        // ChangeAni switches the player's animator to the crouch2 state.
        Assert.Equal("crouch2", Play.Get<Animator>("Player").state);
        PlayerControl.Instance.IsCatAttack = true;
        // AffterAttack ends a cat attack started by hand above.
        Play.Do("send Player AffterAttack");
        Assert.False(PlayerControl.Instance.IsCatAttack);
    }

    [Fact]
    public void SoundEffectReusesAnIdleSourceAndAddsOneWhenAllAreBusy()
    {
        Play.Start();
        ManagerSound sound = ManagerSound.Instance;
        sound.PlaySoundEffect(Sounds.Fruit);
        sound.PlaySoundEffect(Sounds.Dinosaurs);
        sound.PlaySoundEffect(Sounds.Atk);
        // Three effects played at once each need a source of their own.
        Assert.Equal(3, sound.Sources.Count);
        Play.Do("wait 0.6");
        sound.PlaySoundEffect(Sounds.Hit);
        // After 0.6 s an idle source exists, so Hit reuses source 0 instead of adding a fourth.
        Assert.Equal(3, sound.Sources.Count);
        Assert.Equal("hit", sound.Sources[0].clip.name);
        // The printed clip names show the effect mapping: Fruit is eat, Dinosaurs is eatKL, Atk is
        // fire and Hit is hit. Carriage returns are dropped so the check works with either line
        // ending.
        Assert.Contains("[sound] eat\n[sound] eatKL\n[sound] fire\n[sound] hit", Play.Output.ToString().Replace("\r", ""));
    }
}
