/*
 * Plays the boss fights of levels 1, 2 and 3 through Play, which stages a level, optionally after
 * shop clicks, and then runs string commands such as wait, enter, exit, collide and click that
 * name scene objects. After each step a test reads the boss's own fields, the PlayerControl and
 * UiManager singletons and PlayerPrefs to check phases, damage, shots and rewards. Fight and
 * AssertRewardsSaved work as a pair: Fight sets the score to 25 before the fight, so that the
 * score saved after the win can be checked. All shared state sits in statics, which the tests read
 * and set directly.
 */
using Spine.Unity;
using UnityEngine;
using Xunit;

public class BossTests
{
    static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    /// <summary>
    /// The boss of the level, with a Normal mount and the hammer chosen in the shop and a score
    /// of 25 reached.
    /// </summary>
    static T Fight<T>(int level, string name)
    {
        Play.Stage(level, "click Normal", "click Hammer");
        // AssertRewardsSaved expects to find this score of 25 saved.
        UiManager.Instance.Score = 25;
        return Find(name).GetComponent<T>();
    }

    /// <summary>
    /// Checks the outcome of a won fight. Play has stopped and the Map scene is loaded. The next
    /// level is unlocked, so level 1 saves 2. One Riu and one Normal dinosaur are saved, along with
    /// the score that Fight set.
    /// </summary>
    static void AssertRewardsSaved(int level)
    {
        Assert.False(PlayerControl.Instance.isPlaying);
        Assert.Equal("Map", Play.Scene);
        Assert.Equal(level + 1, PlayerPrefs.GetInt("level"));
        Assert.Equal(25, PlayerPrefs.GetInt("score"));
        Assert.Equal(1, PlayerPrefs.GetInt("NumRiu"));
        Assert.Equal(1, PlayerPrefs.GetInt("NumNormalDinosaurs"));
    }

    [Fact]
    public void Boss1ReleasesItsMinionsAndIsBeatenOnceBothAreOut()
    {
        Boss1 boss = Fight<Boss1>(1, "Boss1(Clone)");
        // By 5.1 s the boss is at status 2 and Child1 is still hidden; a single weapon hit then
        // leaves Hp at 5.
        Play.Do("wait 5.1");
        Assert.Equal(2, boss.Status);
        Assert.False(boss.Child1.activeSelf);
        Play.Do("enter Boss1(Clone) playerwepon");
        Assert.Equal(5, boss.Hp);
        // Two hits 0.3 s apart put out a minion, which lets the boss spawn again; 6 s later it is
        // back at status 1 and Minion1 is gone.
        Play.Do("enter Minion1 playerwepon", "wait 0.3", "enter Minion1 playerwepon", "wait 0.3");
        Assert.True(boss.Canspawn);
        Play.Do("wait 6");
        Assert.Equal(1, boss.Status);
        Assert.Null(Find("Minion1"));
        Play.Do("enter Minion2 playerwepon", "wait 0.3", "enter Minion2 playerwepon", "wait 0.3");
        // With both minions out, the boss slows to 1.5, and five more hits, starting from Hp 5,
        // kill it with the skin2 death.
        Assert.Equal(1.5f, boss.Speed);
        for (int i = 0; i < 5; i++)
        {
            Play.Do("enter Boss1(Clone) playerwepon", "wait 0.2");
        }
        Assert.True(boss.IsDie);
        Assert.Equal("Die-skin2", boss.Ske.AnimationName);
        Play.Do("wait 3");
        AssertRewardsSaved(1);
    }

    [Fact]
    public void BossCsAttacksInCyclesOnceThePlayerLeavesAndIsBeaten()
    {
        BossCs boss = Fight<BossCs>(2, "BossCs(Clone)");
        // A hit while the player is still inside the boss's trigger leaves health at 100; the
        // attacks start only after the exit.
        Play.Do("enter BossCs(Clone) playerwepon");
        Assert.Equal(100, boss.healthboss);
        Play.Do("exit BossCs(Clone) Player", "wait 4");
        Assert.True(PlayerControl.Instance.haveboss);
        // Counted from the exit, Bull1 exists by 6 s and Bull2 by 9 s, dem is 2 at 16 s, and at
        // 17.1 s the boss stands 4 left of pos and 1.5 below it.
        Play.Do("wait 2");
        Assert.NotNull(Find("Bull1(Clone)"));
        Play.Do("wait 3");
        Assert.NotNull(Find("Bull2(Clone)"));
        Play.Do("wait 7");
        Assert.Equal(2, boss.dem);
        Play.Do("wait 1.1");
        Assert.Equal(boss.pos + new Vector3(-4, -1.5f), boss.transform.position);
        // Three hits switch the skeleton to skin2. Two more bring health to 0 or below, which
        // removes Bull1 and disables the boss's circle collider.
        Play.Do("enter BossCs(Clone) playerwepon", "enter BossCs(Clone) playerwepon", "enter BossCs(Clone) playerwepon");
        Assert.Equal("skin2", boss.Ske.Skeleton.skin);
        Play.Do("enter BossCs(Clone) playerwepon", "enter BossCs(Clone) playerwepon");
        Assert.True(boss.healthboss <= 0);
        Assert.Null(Find("Bull1(Clone)"));
        Assert.False(boss.GetComponent<CircleCollider2D>().enabled);
        Play.Do("wait 1");
        AssertRewardsSaved(2);
    }

    [Fact]
    public void BossCsDamageFollowsTheMountAndTheBoomerang()
    {
        Play.Stage(2);
        BossCs boss = Find("BossCs(Clone)").GetComponent<BossCs>();
        Play.Do("exit BossCs(Clone) Player", "wait 4");
        // Damage by mount ID, from 0 to 5, is 10, 20, 20, 20, 10 and 0, which is 80 in all; the
        // loop sets the ID before each hit and compares health before and after it.
        int[] damage = { 10, 20, 20, 20, 10, 0 };
        for (int id = 0; id < damage.Length; id++)
        {
            PlayerControl.Instance.ID = id;
            int before = boss.healthboss;
            Play.Do("enter BossCs(Clone) playerwepon");
            Assert.Equal(before - damage[id], boss.healthboss);
        }
        Assert.Equal("skin2", boss.Ske.Skeleton.skin);
        // After those six hits, one boomerang hit must bring health to exactly 5.
        Play.Do("enter BossCs(Clone) boomerangPlayer");
        Assert.Equal(5, boss.healthboss);
    }

    [Fact]
    public void BossFlowerTakesTurnsSharesItsHealthAndIsBeaten()
    {
        BossFlower boss = Fight<BossFlower>(3, "BossFlower(Clone)");
        // Two Active enters wake the boss. Ske1 stands, attacks at 3 s and has a FlowerBullet out
        // by 3.5 s. By 5.1 s the turn has passed to Id 1.
        Play.Do("enter BossFlower(Clone) Active", "enter BossFlower(Clone) Active");
        Assert.Equal("Stand-a", boss.Ske1.AnimationName);
        Play.Do("wait 3");
        Assert.Equal("Attack-a", boss.Ske1.AnimationName);
        Play.Do("wait 0.5");
        Assert.NotNull(Find("FlowerBullet(Clone)"));
        Play.Do("wait 1.6");
        Assert.Equal(1, boss.Id);
        // Four weapon hits spread over the flowers switch the shared material to shader S1. A
        // boomerang on Flower3 then leaves the shared health at 50, with every skeleton standing
        // as b or c.
        Play.Do("enter Flower1 playerwepon", "enter Flower2 playerwepon", "enter Flower3 playerwepon", "enter Flower2 playerwepon");
        Assert.Equal("S1", boss.material.shader.name);
        Play.Do("enter Flower3 boomerangPlayer");
        Assert.Equal(50, boss.Healthbossflow);
        Assert.All(boss.LstSke, ske => Assert.Contains(ske.AnimationName, new[] { "Stand-b", "Stand-c" }));
        Play.Do("wait 3");
        Assert.Contains(boss.Ske2.AnimationName, new[] { "Attack-b", "Attack-c" });
        Play.Do("wait 0.5");
        // By 7 s the next attack has cleared the FlowerBullet and the shader is S2; five hits on
        // Flower1 then put a flower into its b or c death.
        Assert.Null(Find("FlowerBullet(Clone)"));
        Assert.Equal("S2", boss.material.shader.name);
        for (int i = 0; i < 5; i++)
        {
            Play.Do("enter Flower1 playerwepon");
        }
        Assert.Contains(boss.Ske1.AnimationName, new[] { "Die-b", "Die-c" });
        Play.Do("wait 1.6", "enter Flower2 playerwepon");
        // Length + 2 equal to 5 means that exactly three EffectOff components are found on active
        // objects.
        Assert.Equal(5, Object.FindObjectsOfType<EffectOff>().Length + 2);
        Play.Do("wait 3");
        AssertRewardsSaved(3);
    }

    [Fact]
    public void BossShotsFlyTheirWays()
    {
        Play.Stage(2);
        BossCs boss = Find("BossCs(Clone)").GetComponent<BossCs>();
        // After one 0.02 s frame, Bull1 flies with an x velocity of -offset.x × 30 ×
        // fixedDeltaTime, that is -0.6 × offset.x. For example, a boss 5 units right of the player
        // gives -3, checked to 3 decimals.
        boss.Boss1Bullet();
        Play.Do("wait 0.02");
        Vector3 offset = boss.transform.position - Find("Player").transform.position;
        Assert.Equal(-offset.x * 30 * Time.fixedDeltaTime, Find("Bull1(Clone)").GetComponent<Rigidbody2D>().velocity.x, 3);

        boss.Boss2Bullet();
        Transform burst = Find("Bull2(Clone)").transform;
        Play.Do("wait 1");
        // After 1 s the burst sits at -100 degrees about z. eulerAngles wraps angles into 0 to
        // 360, so this reads as 260, compared after rounding to whole degrees.
        Assert.Equal(360 - 100, burst.eulerAngles.z, 0);
        // At 2.1 s the burst hides its own sprite and shows six active children. In the next 0.5 s
        // the first child moves 3.5 units farther from the centre, and 4 s after that the burst is
        // gone.
        Play.Do("wait 1.1");
        Assert.False(burst.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(6, burst.gameObject.GetChildren().FindAll(t => t.activeSelf).Count);
        float distance = (burst.GetChild(0).position - burst.position).magnitude;
        Play.Do("wait 0.5");
        Assert.Equal(distance + 3.5f, (burst.GetChild(0).position - burst.position).magnitude, 1);
        Play.Do("wait 4");
        Assert.Null(Find("Bull2(Clone)"));

        // With health set to 50, Boss2Bullet makes a Bull2toa, which rises about one unit in 1 s.
        boss.healthboss = 50;
        boss.Boss2Bullet();
        Vector3 start = Find("Bull2toa(Clone)").transform.position;
        Play.Do("wait 1");
        Assert.Equal(start.y + 1, Find("Bull2toa(Clone)").transform.position.y, 1);
    }

    [Fact]
    public void FlowerShotsFollowDemAndTurnIntoSauOnTheGround()
    {
        Play.Stage(3);
        // With dem at 4, the shot found at 3.5 s sits, 0.9 s later, 1.5 left of Flower1's start
        // and 2 below it. It is destroyed 2.1 s after that.
        PlayerControl.Instance.dem = 4;
        Play.Do("enter BossFlower(Clone) Active", "wait 3.5");
        Transform shot = Find("FlowerBullet(Clone)").transform;
        Vector3 start = Find("Flower1").transform.position;
        Play.Do("wait 0.9");
        Assert.Equal(start.x - 1.5f, shot.position.x, 1);
        Assert.Equal(start.y - 2, shot.position.y, 1);
        Play.Do("wait 2.1");
        Assert.Null(Find("FlowerBullet(Clone)"));
        // A BullBossHoa exists 7.1 s later; when it collides with the Ground it is removed and a
        // Sau appears at exactly its position.
        Play.Do("wait 7.1");
        Vector3 seed = Find("BullBossHoa(Clone)").transform.position;
        Play.Do("collide BullBossHoa(Clone) Ground");
        Assert.Null(Find("BullBossHoa(Clone)"));
        Assert.Equal(seed, Find("Sau(Clone)").transform.position);
    }

    [Fact]
    public void RewardIsTheWeaponBeforeTheBoomerangAndOneMountByID()
    {
        // The Sand click sets mount ID 3 and the Boomerang click sets haveBoomerang. haveWepon is
        // set by hand so that the player holds both, and five hits then end the fight.
        Play.Stage(2, "click Sand", "click Boomerang");
        Assert.Equal(3, PlayerControl.Instance.ID);
        Assert.True(PlayerControl.Instance.haveBoomerang);
        PlayerControl.Instance.haveWepon = true;
        BossCs boss = Find("BossCs(Clone)").GetComponent<BossCs>();
        Play.Do("exit BossCs(Clone) Player", "wait 4");
        for (int i = 0; i < 5; i++)
        {
            Play.Do("enter BossCs(Clone) playerwepon");
        }
        // The weapon reward goes to NumRiu, which reaches 2, and not to NumBoomerang. Mount ID 3
        // adds one Sand and one Fire dinosaur.
        Assert.Equal(2, PlayerPrefs.GetInt("NumRiu"));
        Assert.Equal(0, PlayerPrefs.GetInt("NumBoomerang"));
        Assert.Equal(1, PlayerPrefs.GetInt("NumSandDinosaurs"));
        Assert.Equal(1, PlayerPrefs.GetInt("NumFireDinosaurs"));
    }
}
