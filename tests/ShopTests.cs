/*
 * Opens the shop through the menu and map, then checks mount choices (Sand, Fire, Normal) and
 * weapon choices (Hammer, Boomerang). A choice spends one saved unit, updates its "X" count text
 * and preview, and writes a code to ItemManager.Ins.LsBonus. Slot 1 holds the mount code: Sand
 * gives 3 and Fire gives 2. Slot 2 holds the weapon code: Boomerang gives 2. Picking a second kind
 * for a slot refunds the held kind. Picking the held kind again refunds it and sets the slot back
 * to 0.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    static void OpenShop(params (string, int)[] prefs)
    {
        Play.Start(prefs);
        Play.Do("click Start", "click Continue", "click Play");
    }

    static string Text(string name)
    {
        return Play.Get<Text>(name).text;
    }

    [Fact]
    public void MountChoiceSpendsAUnitShowsItAndIsKeptAcrossScenes()
    {
        // Two Sand units are saved, so the count reads X2 before any choice.
        OpenShop(("NumSandDinosaurs", 2));
        Assert.Equal("X2", Text("SandCount"));
        Play.Do("click Sand");
        Assert.Equal("X1", Text("SandCount"));
        Assert.Equal(1, PlayerPrefs.GetInt("NumSandDinosaurs"));
        Assert.Equal("Sand", Play.Get<SkeletonAnimation>("Preview").AnimationName);
        // Dot1 marks Sand as the chosen mount, while Dot0 stays hidden.
        Assert.NotNull(GameObject.Find("Dot1"));
        Assert.Null(GameObject.Find("Dot0"));
        Play.Do("click Play");
        Assert.Equal("GameScene", Play.Scene);
        // The Sand code 3 is still in slot 1 after GameScene loads.
        Assert.Equal(3, ItemManager.Ins.LsBonus[1]);
    }

    [Fact]
    public void WeaponChoiceSpendsAUnitShowsItAndIsKeptAcrossScenes()
    {
        OpenShop(("NumBoomerang", 1));
        // The Weapon sprite appears only once a weapon is chosen.
        Assert.Null(GameObject.Find("Weapon"));
        Play.Do("click Boomerang");
        Assert.Equal("X0", Text("BoomerangCount"));
        // The -1 default proves the count is written as 0, not deleted.
        Assert.Equal(0, PlayerPrefs.GetInt("NumBoomerang", -1));
        Assert.Equal("boomerang", Play.Get<SpriteRenderer>("Weapon").sprite.name);
        Play.Do("click Play");
        Assert.Equal(2, ItemManager.Ins.LsBonus[2]);
    }

    [Fact]
    public void ShopPictureFollowsTheLevel()
    {
        OpenShop(("level", 5));
        Assert.Equal("demo5", Play.Get<Image>("Demo").sprite.name);
        // Skip leaves the stage for the main menu; the second shop visit still shows the level 5
        // picture.
        Play.Do("click Play", "click Skip", "click Start", "click Continue", "click Play");
        Assert.Equal("demo5", Play.Get<Image>("Demo").sprite.name);
        // Visiting the shop twice still leaves exactly one ItemManager in the scene.
        Assert.Single(Object.FindObjectsOfType<ItemManager>());
    }

    [Fact]
    public void PlayShowsTheLoadingPanelWhichOpensGameScene()
    {
        OpenShop();
        // The loading slider is absent until Play is clicked in the shop.
        Assert.Null(GameObject.Find("Slider"));
        Play.Do("click Play");
        // The "[scene]" line is printed when the load starts, and GameScene is then active.
        Assert.Contains("[scene] GameScene", Play.Output.ToString());
        Assert.Equal("GameScene", Play.Scene);
    }

    [Fact]
    public void MountRulesRefundTheHeldKind()
    {
        // Trace: Sand 1 → 0 with code 3; Fire refunds Sand to 1, Fire 1 → 0, code 2.
        OpenShop(("NumSandDinosaurs", 1), ("NumFireDinosaurs", 1), ("NumNormalDinosaurs", 2));
        Play.Do("click Sand", "click Fire");
        Assert.Equal("X1", Text("SandCount"));
        Assert.Equal("X0", Text("FireCount"));
        Assert.Equal(2, ItemManager.Ins.LsBonus[1]);

        // Normal 2 → 1 refunds Fire; the second Normal click refunds Normal back to 2, clears slot
        // 1 to 0 and returns the preview to Idle.
        Play.Do("click Normal", "click Normal");
        Assert.Equal("X2", Text("NormalCount"));
        Assert.Equal(0, ItemManager.Ins.LsBonus[1]);
        Assert.Equal("Idle", Play.Get<SkeletonAnimation>("Preview").AnimationName);

        // Sand twice spends and refunds, leaving Sand at 1 and slot 1 at 0; Fire then spends its
        // unit again.
        Play.Do("click Sand", "click Sand");
        Assert.Equal("X1", Text("SandCount"));
        Assert.Equal(0, ItemManager.Ins.LsBonus[1]);
        Play.Do("click Fire");
        Assert.Equal("X0", Text("FireCount"));
        Assert.Equal(2, ItemManager.Ins.LsBonus[1]);

        // With ItemManager.Ins cleared, a Normal choice still spends a unit (2 → 1) and shows
        // Dot0.
        ItemManager.Ins = null;
        Play.Do("click Normal");
        Assert.Equal("X1", Text("NormalCount"));
        Assert.NotNull(GameObject.Find("Dot0"));
    }

    [Fact]
    public void WeaponRulesRefundTheHeldKind()
    {
        OpenShop(("NumRiu", 1), ("NumBoomerang", 1));
        // Hammer spends its unit, then Boomerang refunds it back to X1 and writes weapon code 2.
        Play.Do("click Hammer", "click Boomerang");
        Assert.Equal("X1", Text("HammerCount"));
        Assert.Equal(2, ItemManager.Ins.LsBonus[2]);

        // Boomerang again refunds itself, clears slot 2 and removes the Weapon sprite.
        Play.Do("click Boomerang");
        Assert.Equal("X1", Text("BoomerangCount"));
        Assert.Equal(0, ItemManager.Ins.LsBonus[2]);
        Assert.Null(GameObject.Find("Weapon"));

        Play.Do("click Hammer", "click Hammer");
        Assert.Equal("X1", Text("HammerCount"));
        Assert.Equal(0, ItemManager.Ins.LsBonus[2]);
    }

    [Fact]
    public void ItemManagerSetValueBonusRefundsTheHeldMount()
    {
        OpenShop(("NumFireDinosaurs", 0));
        // Code 2 is written while nothing is held, so no refund happens and the Fire count stays
        // 0.
        ItemManager.Ins.SetValueBonus(2);
        Assert.Equal(2, ItemManager.Ins.LsBonus[1]);
        Assert.Equal(0, PlayerPrefs.GetInt("NumFireDinosaurs"));
        // Switching to code 3 refunds the held Fire mount, raising its count from 0 to 1.
        ItemManager.Ins.SetValueBonus(3);
        Assert.Equal(1, PlayerPrefs.GetInt("NumFireDinosaurs"));
        Assert.Equal(3, ItemManager.Ins.LsBonus[1]);
    }
}
