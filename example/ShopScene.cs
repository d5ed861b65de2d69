/*
 * Builds Shop: an ItemManager with the level pictures, and a Canvas holding the preview skeleton,
 * the mount and weapon panels, a hidden loading panel and Play. All fields are set while both
 * roots sleep; then the manager wakes first and the canvas second.
 */
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop: ItemManager with the level pictures, the mounts on ItemDinosaurs, the weapons on
/// ItemWeapon, the player's preview, and the Play button that shows the hidden loading panel.
/// </summary>
public static class ShopScene
{
    public static void Create()
    {
        // Has no components of its own; it stays inactive until the end, so nothing under it wakes
        // early.
        GameObject canvas = Build.Make("Canvas");
        GameObject keeper = Build.Make("ItemManager", null, 0, 0, typeof(ItemManager));
        ItemManager items = keeper.GetComponent<ItemManager>();
        items.DemoImg = Build.Make("Demo", canvas.transform, 0, 0, typeof(Image)).GetComponent<Image>();
        items.LstSpriteDemo = Build.Sprites("demo", 16);
        // Three bonus counts, all zero.
        items.LsBonus = new List<int> { 0, 0, 0 };

        GameObject preview = Build.Make("Preview", canvas.transform, 0, 0, typeof(SkeletonAnimation), typeof(PlayerShopAnimation));
        preview.GetComponent<PlayerShopAnimation>().Ske = preview.GetComponent<SkeletonAnimation>();
        // The preview starts on the Idle animation.
        preview.GetComponent<SkeletonAnimation>().AnimationName = "Idle";

        ItemDinosaurs mounts = Build.Make("Dinosaurs", canvas.transform, 0, 0, typeof(ItemDinosaurs)).GetComponent<ItemDinosaurs>();
        mounts.Player = preview;
        // These three buttons have no listeners here.
        mounts.SandKl = Build.Button("Sand", mounts.transform);
        mounts.FireKl = Build.Button("Fire", mounts.transform);
        mounts.NormalKl = Build.Button("Normal", mounts.transform);
        mounts.NumKlSand = Build.Text("SandCount", mounts.transform);
        mounts.NumKlFire = Build.Text("FireCount", mounts.transform);
        mounts.NumKlNormal = Build.Text("NormalCount", mounts.transform);
        // Three dot objects, Dot0 to Dot2, in that order.
        mounts.LstDot = new List<GameObject> { Build.Make("Dot0", mounts.transform), Build.Make("Dot1", mounts.transform), Build.Make("Dot2", mounts.transform) };

        ItemWeapon weapons = Build.Make("Weapons", canvas.transform, 0, 0, typeof(ItemWeapon)).GetComponent<ItemWeapon>();
        weapons.Hammer = Build.Button("Hammer", weapons.transform, weapons.BtnHammerOnClick);
        weapons.Boomerang = Build.Button("Boomerang", weapons.transform, weapons.BtnBoomerangOnClick);
        weapons.NumHammer = Build.Text("HammerCount", weapons.transform);
        weapons.NumBoomer = Build.Text("BoomerangCount", weapons.transform);
        weapons.HammerSprite = Build.Sprite("hammer");
        weapons.BoomerSprite = Build.Sprite("boomerang");
        weapons.Wepon = Build.Make("Weapon", weapons.transform, 0, 0, typeof(SpriteRenderer));
        // WeaponImg is the SpriteRenderer on the Wepon object.
        weapons.WeaponImg = weapons.Wepon.GetComponent<SpriteRenderer>();

        GameObject loading = Build.Make("LoadingPanel", canvas.transform);
        Build.Make("Slider", loading.transform, 0, 0, typeof(Slider), typeof(Loading));
        // Hidden before the canvas wakes, so Loading stays asleep until Play is pressed.
        loading.SetActive(false);
        // The lambda captures the panel, so a press such as "click Play" shows it and wakes
        // Loading.
        Build.Button("Play", canvas.transform, () => loading.SetActive(true));

        // The manager wakes before the canvas.
        keeper.SetActive(true);
        canvas.SetActive(true);
    }
}
