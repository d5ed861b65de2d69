/*
 * Opens the level map from the menu and checks which level markers exist for the saved level. It
 * also checks how the player marker walks from the previous level to the saved one, and when the
 * scroll view moves. The Play and Back buttons are covered as well.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapTests
{
    [Fact]
    public void MapShowsReachedLevelsWalksThePlayerAndScrollsPastLevelFour()
    {
        // With level 6 saved, markers exist up to Level6 only, and the walk starts at Level5.
        Play.Start(("level", 6));
        Play.Do("click Start", "click Continue");
        Assert.NotNull(GameObject.Find("Level6"));
        Assert.Null(GameObject.Find("Level7"));
        Transform marker = GameObject.Find("Marker").transform;
        Vector3 from = GameObject.Find("Level5").transform.position, to = GameObject.Find("Level6").transform.position;
        Assert.InRange(marker.position.x, from.x, from.x + 10);
        ScrollRect scroll = Play.Get<ScrollRect>("Scroll");
        // 980 / 3548 is about 0.276, where the scroll sits before the walk begins.
        Assert.Equal(980f / 3548, scroll.horizontalNormalizedPosition, 3);
        Play.Do("wait 1");
        // After 1 s the marker is about halfway between the two levels, within 5 units past the
        // midpoint.
        Assert.InRange(marker.position.x, (from.x + to.x) / 2, (from.x + to.x) / 2 + 5);
        Play.Do("wait 1.5");
        Assert.Equal(to.x, marker.position.x, 1);
        // 1200 / 2800 is about 0.429, so after the walk the scroll must lie between about 0.329
        // and 0.429.
        Assert.InRange(scroll.horizontalNormalizedPosition, 1200f / 2800 - 0.1f, 1200f / 2800);
    }

    [Fact]
    public void MapBelowLevelFiveDoesNotScroll()
    {
        Play.Start(("level", 4));
        Play.Do("click Start", "click Continue", "wait 3");
        // At level 4 the walk ends on Level4 after 3 s, and the scroll view never leaves 0.
        Assert.Equal(GameObject.Find("Level4").transform.position.x, GameObject.Find("Marker").transform.position.x, 1);
        Assert.Equal(0, Play.Get<ScrollRect>("Scroll").horizontalNormalizedPosition);
    }

    [Fact]
    public void PlayOpensShopAndBackOpensMenu()
    {
        Play.Start();
        Play.Do("click Start", "click Continue", "click Play");
        Assert.Equal("Shop", Play.Scene);
        Play.Start();
        Play.Do("click Start", "click Continue", "click Back");
        Assert.Equal("MainMenu", Play.Scene);
        Assert.NotNull(GameObject.Find("Start"));
    }
}
