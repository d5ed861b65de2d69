/*
 * Drives the game through Play to check its core pieces. It checks the stage 1 map data and how
 * the player takes shop choices, or keeps defaults when GameScene is loaded directly. It also
 * covers the GamePool spawn and recycle lists, the GetChildren snapshot and the angle from
 * Bulletboss.CallAngle. The pooling test clears Pooled's lists by hand first, because Play.Start
 * resets saved values and output but not those lists.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CoreTests
{
    /// <summary>
    /// An empty component type, so the pool test has a GamePool of its own to fill and empty.
    /// </summary>
    public class Pooled : GamePool<Pooled>
    {
    }

    [Fact]
    public void MapBaseReadsTilesObjectsAndProperties()
    {
        Play.Stage(1);
        MapInfor map = MapManager.Instance.Map;
        // The bounds checked next follow from these counts at 0.32 per tile: 32 × 0.32 = 10.24
        // wide and 3 × 0.32 = 0.96 high, with the origin at the lower left.
        Assert.Equal(new[] { 32, 3 }, new[] { map.Width, map.Height });
        Assert.Equal(new[] { 0f, 10.24f, 0.96f, 0f }, new[] { map.Left, map.Right, map.Top, map.Bottom });
        Assert.Equal(new[] { "map", "item", "monster" }, map.Layers.Select(l => l.Name));
        TileLayer items = map.Layers[1];
        // Assert.Equal compares the sequences element by element, so the tiles must come back in
        // the layer's own order, zero index included.
        Assert.Equal(new[] { 52, 51, 50, 0, 5, 4, 70 }, items.Items.Select(t => t.TileIndex));
        Assert.Equal(new Vector2(1.76f, 0.8f).ToString(), items.Items[0].TilePosition.ToString());
        // The monster layer's tile left of x 0.5 is looked up by position rather than by its place
        // in the list.
        Assert.Equal(1, map.Layers[2].Items.Find(t => t.TilePosition.x < 0.5f).TileIndex);

        ObjectLayer colliders = map.Objects.Single(o => o.Name == "colider");
        ObjectInfor ground = colliders.Items[0], cat = colliders.Items[1];
        Assert.Equal("(0.00, 0.32)", ground.Position.ToString());
        // Points are relative to the object's position (0, 0.32), describing a 10.24 by 0.32 strip
        // that hangs down from there.
        Assert.Equal(new[] { (0f, 0f), (10.24f, 0f), (10.24f, -0.32f), (0f, -0.32f) }, ground.Points.Select(p => (p.x, p.y)));
        // One property reads as either string or int; a missing one gives the type's default, null
        // for string and 0 for int.
        Assert.Equal("1", cat.GetProperty<string>("cat"));
        Assert.Equal(1, cat.GetProperty<int>("cat"));
        Assert.Null(ground.GetProperty<string>("cat"));
        Assert.Equal(0, ground.GetProperty<int>("cat"));
    }

    [Fact]
    public void PlayerTakesTheShopsChoiceOrKeepsItsDefaults()
    {
        // Shop choices Fire and Hammer are clicked before the stage starts, and the player reports
        // them as ID 2 with a weapon but no boomerang.
        Play.Stage(1, "click Fire", "click Hammer");
        Assert.Equal(2, PlayerControl.Instance.ID);
        Assert.True(PlayerControl.Instance.haveWepon);
        Assert.False(PlayerControl.Instance.haveBoomerang);
        Assert.True(PlayerControl.Instance.isPlaying);

        // GameScene is loaded straight after start, with no shop visit, so no choice was ever
        // made.
        Play.Start();
        SceneManager.LoadScene("GameScene");
        // Lets 0.04 s of game time run so the freshly loaded scene is up before its player is
        // read.
        Play.Do("wait 0.04");
        Assert.True(PlayerControl.Instance.isPlaying);
        Assert.Equal(0, PlayerControl.Instance.ID);
        Assert.False(PlayerControl.Instance.haveWepon);
    }

    [Fact]
    public void GamePoolSpawnsRecyclesAndReuses()
    {
        Play.Start();
        // Clears both lists so objects left by another test cannot be handed out here.
        Pooled.PooledObjects.Clear();
        Pooled.SpawnedObjects.Clear();
        Pooled template = new GameObject("Pooled").AddComponent<Pooled>();
        Pooled first = template.Spawn();
        // Spawn returns a copy, never the template itself.
        Assert.NotSame(template, first);
        first.Recycle();
        Assert.False(first.gameObject.activeSelf);
        Assert.Equal(new[] { first }, Pooled.PooledObjects);
        Assert.Empty(Pooled.SpawnedObjects);
        // With one object pooled, Spawn hands that same object back and reactivates it instead of
        // making another.
        Assert.Same(first, template.Spawn());
        Assert.True(first.gameObject.activeSelf);
        Pooled second = template.Spawn();

        // The static RecycleAll2 moves every spawned object into the pool in spawn order, first
        // then second.
        Pooled.RecycleAll2();
        Assert.Equal(new[] { first, second }, Pooled.PooledObjects);
        Assert.False(second.gameObject.activeSelf);
        template.Spawn();
        // The instance form is called on an already active object and must leave SpawnedObjects
        // empty.
        first.RecycleAll();
        Assert.Empty(Pooled.SpawnedObjects);
        Assert.Equal(new[] { second }, Pooled.PooledObjects);
        Assert.False(first.gameObject.activeSelf);
    }

    [Fact]
    public void GetChildrenListsTheChildrenAtTheCall()
    {
        Play.Start();
        var parent = new GameObject("Parent");
        Assert.Empty(parent.GetChildren());
        new GameObject("A").transform.SetParent(parent.transform);
        new GameObject("B").transform.SetParent(parent.transform);
        // The list is taken now: C, parented after the call, must not appear in it.
        var children = parent.GetChildren();
        new GameObject("C").transform.SetParent(parent.transform);
        Assert.Equal(new[] { "A", "B" }, children.Select(c => c.name));
    }

    [Fact]
    public void CallAngleIsDegreesCounterclockwiseFromRight()
    {
        Play.Start();
        Transform from = new GameObject("From").transform;
        from.position = new Vector3(1, 1);
        // From (1, 1), the point (1, 3) is straight up, giving 90; (-2, 1) is straight left,
        // giving 180; (2, 0) is down and right, giving -45. Angles below the horizontal come out
        // negative. The last argument is the number of decimal places compared.
        Assert.Equal(90, Bulletboss.CallAngle(from, new Vector2(1, 3)), 3);
        Assert.Equal(180, Bulletboss.CallAngle(from, new Vector2(-2, 1)), 3);
        Assert.Equal(-45, Bulletboss.CallAngle(from, new Vector2(2, 0)), 3);
    }
}
