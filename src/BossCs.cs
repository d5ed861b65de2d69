/*
 * Runs a two-form boss that attacks in a self-restarting cycle once the player leaves its trigger.
 * Boss2Attack teleports it between three slots in turn and flashes its Spine skeleton into view.
 * It then fires two aimed shots and one large shot, hides, and starts again. Trigger hits from
 * player weapons lower healthboss, but only after the first cycle sets Attack. Maxhealthboss / 2
 * picks the animation, skin and large-shot prefab. At zero health BossDie saves rewards, score and
 * the next level to PlayerPrefs and loads the Map scene.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BossCs : MonoBehaviour
{
    /// <summary>
    /// Level read from the "level" preference at Start, 1 when unset; BossDie stores levl + 1.
    /// </summary>
    public int levl;
    /// <summary>
    /// Position slot for the attack cycle, 1 to 3; Boss2Attack places the boss by it and advances
    /// it 1→2→3→1 at the end of each cycle.
    /// </summary>
    public int dem;
    public enum Boss
    {
        Boss1,
        Boss2
    };

    public Boss boss;
    /// <summary>
    /// Maxhealthboss / 2 is integer division and marks the half-health threshold; for example, 101
    /// gives 50.
    /// </summary>
    public int healthboss, Maxhealthboss;
    public Animator ani;
    /// <summary>
    /// False until the first cycle reaches its attack phase, so hits while the boss is still
    /// appearing do no damage; nothing here sets it back to false.
    /// </summary>
    bool Attack;
    public GameObject bullet, Boss2bullet, Boss2bullet2;
    public GameObject BossDieEffect;

    // Use this for initialization

    private void Start()
    {
        dem = 1;
        levl = PlayerPrefs.GetInt("level",1);
        Attack = false;
        healthboss = Maxhealthboss;
        // Anchor for the three attack slots, captured once so the slot offsets never add up.
        pos = this.transform.position;
        Ske.initialSkinName = "skin1";
        Ske.Initialize(true);
        AnimStand();
        // AnimStand has just made the skeleton white; clearing it afterwards keeps the boss
        // invisible until a flash shows it.
        Ske.Skeleton.SetColor(Color.clear);
        IsAtk = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public Vector3 pos;

    /// <summary>
    /// One cycle takes about 16 s: flash at the current slot, wait 1 s, show the skeleton, wait 3
    /// s, take a pose, fire for 5 s, fire one large shot, wait 3 s, flash, wait 4 s, then move to
    /// the next slot, hide and restart.
    /// </summary>
    IEnumerator Boss2Attack()
    {
        StopCoroutine(nhapnhay());
        StartCoroutine(nhapnhay());
        if (dem == 1)
        {
            transform.position = pos;
        }
        else if (dem == 2)
        {
            // Slot 2 sits 4 units left of pos and 1.5 below it; slot 3 mirrors it to the right.
            transform.position = pos + new Vector3(-4, -1.5f);
        }
        else if (dem == 3)
        {
            transform.position = pos + new Vector3(4, -1.5f);
        }

        yield return new WaitForSeconds(1);
        Ske.gameObject.SetActive(true);
        if (healthboss <= Maxhealthboss / 2)
        {
            StopCoroutine(nhapnhay());
            StartCoroutine(nhapnhay());
        }
        else
        {
            StopCoroutine(nhapnhay());
            StartCoroutine(nhapnhay());
        }

        yield return new WaitForSeconds(3);
        if (healthboss <= Maxhealthboss / 2)
        {
            ani.Play("Boss2_50");
        }
        else
        {
            AnimStand();
        }

        // Trigger hits count from here on, and PlayerControl is told that a boss fight is running.
        Attack = true;
        PlayerControl.Instance.haveboss = true;
        // The first shot comes after 2 s and then one every 2 s; cancelling at 5 s leaves exactly
        // two shots, at 2 s and 4 s. The method is named by string, so renaming Boss1Bullet breaks
        // this call.
        InvokeRepeating("Boss1Bullet", 2, 2);

        yield return new WaitForSeconds(5);
        CancelInvoke("Boss1Bullet");

        Boss2Bullet();

        yield return new WaitForSeconds(3);
        if (healthboss <= Maxhealthboss / 2)
        {
            StopCoroutine(nhapnhay());
            StartCoroutine(nhapnhay());
        }
        else
        {
            StopCoroutine(nhapnhay());
            StartCoroutine(nhapnhay());
        }

        yield return new WaitForSeconds(4);
        if (dem == 1)
        {
            dem = 2;
        }
        else if (dem == 2)
        {
            dem = 3;
        }
        else if (dem == 3)
        {
            dem = 1;
        }

        // The skeleton GameObject is hidden before the restart, so the next cycle reappears at the
        // new slot.
        Ske.gameObject.SetActive(false);
        StartCoroutine(Boss2Attack());
    }

    /// <summary>
    /// Raises the boss 5 units over 0.8 s and removes every object tagged "danboss". It stops play,
    /// cancels shooting and disables the collider so no more hits arrive. It then records rewards
    /// and progress and, after 1 s, loads the Map scene.
    /// </summary>
    IEnumerator BossDie()
    {
        AnimMove();
        transform.DOMove(transform.position + new Vector3(0, 5), 0.8f);
        GameObject[] dan = GameObject.FindGameObjectsWithTag("danboss");
        for (int i = 0; i < dan.Length; i++)
        {
            Destroy(dan[i]);
        }

        PlayerControl.Instance.isPlaying = false;
        CancelInvoke("Boss1Bullet");
        GetComponent<CircleCollider2D>().enabled = false;
        if (PlayerControl.Instance.haveWepon)
        {
            // Only one weapon counter grows, and haveWepon wins when both flags are set.
            PlayerPrefs.SetInt("NumRiu", PlayerPrefs.GetInt("NumRiu") + 1);
        }
        else if (PlayerControl.Instance.haveBoomerang)
        {
            PlayerPrefs.SetInt("NumBoomerang", PlayerPrefs.GetInt("NumBoomerang") + 1);
        }

        // IDs 1 to 3 each bump their own counter; any other ID records nothing here.
        if (PlayerControl.Instance.ID == 1)
        {
            PlayerPrefs.SetInt("NumNormalDinosaurs", PlayerPrefs.GetInt("NumNormalDinosaurs") + 1);
        }
        else if (PlayerControl.Instance.ID == 2)
        {
            PlayerPrefs.SetInt("NumFireDinosaurs", PlayerPrefs.GetInt("NumFireDinosaurs") + 1);
        }
        else if (PlayerControl.Instance.ID == 3)
        {
            PlayerPrefs.SetInt("NumSandDinosaurs", PlayerPrefs.GetInt("NumSandDinosaurs") + 1);
        }

        PlayerControl.Instance.isPlaying = false;
        PlayerPrefs.SetInt("score", UiManager.Instance.Score);

        PlayerPrefs.SetInt("level", levl + 1);
        yield return new WaitForSeconds(1);
        StopAllCoroutines();
        SceneManager.LoadScene("Map");
    }

    public void Boss1Bullet()
    {
        Instantiate(bullet, transform.position, transform.rotation);
    }

    public void Boss2Bullet()
    {
        // At or below half health the second large-shot prefab is used; with a maximum of 100 and
        // health 50, Boss2bullet2 is spawned.
        if (healthboss <= Maxhealthboss / 2)
        {
            Instantiate(Boss2bullet2, transform.position, transform.rotation);
        }
        else
        {
            Instantiate(Boss2bullet, transform.position, transform.rotation);
        }
    }

    /// <summary>
    /// Weapon damage depends on PlayerControl ID: 0 or 4 take 10, and 1 to 3 take 20. Any other ID
    /// takes 0 but still flashes, and boomerangs take 15. For example, 100 health at ID 2 reaches 0
    /// on the fifth hit.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D col)
    {
        if (Attack)
        {
            if (col.tag == "playerwepon")
            {
                if (PlayerControl.Instance.ID == 0 || PlayerControl.Instance.ID == 4)
                {
                    healthboss -= 10;
                }
                else if (PlayerControl.Instance.ID == 1 || PlayerControl.Instance.ID == 2 || PlayerControl.Instance.ID == 3)
                {
                    healthboss -= 20;
                }

                AnimHit();
                if (healthboss <= 0)
                {
                    // Stopping all coroutines ends the attack loop and any flash, so BossDie runs
                    // on its own.
                    StopAllCoroutines();
                    StartCoroutine(BossDie());
                }
            }
            else if (col.tag == "boomerangPlayer")
            {
                healthboss -= 15;
                AnimHit();
                if (healthboss <= 0)
                {
                    StopAllCoroutines();
                    StartCoroutine(BossDie());
                }
            }
        }
    }

    /// <summary>
    /// Plays the 50 or 100 pose by health band; at zero or below, neither plays.
    /// </summary>
    public void Hits()
    {
        if (healthboss <= Maxhealthboss / 2 && healthboss > 0)
        {
            ani.Play("Boss2_50");
        }
        else if (healthboss > Maxhealthboss / 2)
        {
            ani.Play("Boss2_100");
        }
    }

    public bool IsAtk;
    /// <summary>
    /// Losing contact with the player starts the cycle, and IsAtk lets only the first exit do so
    /// because the cycle restarts itself.
    /// </summary>
    public void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            if (!IsAtk)
            {
                IsAtk = true;
                StartCoroutine(Boss2Attack());
            }
        }
    }

    /// <summary>
    /// Slow blink of four clear/white pairs at 0.1 s each, 0.8 s in total, ending white.
    /// </summary>
    IEnumerator nhapnhay()
    {
        for(int i =0; i<4; i++){
            Ske.Skeleton.SetColor(Color.clear);
            yield return new WaitForSeconds(0.1f);
            Ske.Skeleton.SetColor(Color.white);
            yield return new WaitForSeconds(0.1f);
        }

    }

    public Spine.Unity.SkeletonAnimation Ske;

    /// <summary>
    /// Each Anim method sets the skeleton white and a looping animation by name; the name must
    /// exist in the Spine data.
    /// </summary>
    public void AnimMove()
    {
        StopCoroutine(nhapnhay());
        Ske.Skeleton.SetColor(Color.white);
        Ske.loop = true;
        Ske.AnimationName = "Move";
    }

    public void AnimStand()
    {
        StopCoroutine(nhapnhay());
        Ske.Skeleton.SetColor(Color.white);
        Ske.loop = true;
        Ske.AnimationName = "Stand";
    }

    public void AnimAtk()
    {
        StopCoroutine(nhapnhay());
        Ske.Skeleton.SetColor(Color.white);
        Ske.loop = true;
        Ske.AnimationName = "Attack";
    }

    public void AnimHit()
    {
        // The skin swaps once, on the first hit that takes health to half or below.
        if (healthboss <= Maxhealthboss / 2 && Ske.initialSkinName != "skin2")
        {
            Ske.initialSkinName = "skin2";
            Ske.Initialize(true);
        }
       
        StopCoroutine(nhapnhay());
        Ske.Skeleton.SetColor(Color.white);
        StopCoroutine(nhapnhayHit());
        StartCoroutine(nhapnhayHit());

    }

    /// <summary>
    /// Fast hit blink of four pairs at 0.05 s each, 0.4 s in total, ending white.
    /// </summary>
    IEnumerator nhapnhayHit()
    {
        for(int i =0; i<4; i++){
            Ske.Skeleton.SetColor(Color.clear);
            yield return new WaitForSeconds(0.05f);
            Ske.Skeleton.SetColor(Color.white);
            yield return new WaitForSeconds(0.05f);
        }
    }
}
