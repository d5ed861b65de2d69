/*
 * Runs a three-headed flower boss whose heads report hits through the OnFight delegate wired in
 * Start. Each hit costs 10 health and flashes the shared material by swapping shaders. An "Active"
 * trigger starts BossFlowerAttack, which gives each head a turn in order 0→1→2 and picks
 * animations by health band. Above half health the heads use variant A, and only that attack fires
 * a bullet through the head's child. At or below half they use a random B or C. At zero,
 * BossDieFlow plays the death animations and effects, saves rewards and the next level, and loads
 * the Map scene.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BossFlower : MonoBehaviour
{
    /// <summary>
    /// S2 is the resting shader, and DoimauGameObj switches to S1 briefly for the hit flash.
    /// </summary>
    public Shader S1, S2;
    public Color Red;
    public delegate void FireDelegate();

    public FireDelegate Fire;
    public Spine.Unity.SkeletonAnimation Ske1, Ske2, Ske3;
    public GameObject Flower1S, Flower2S, Flower3S;
    /// <summary>
    /// Index of the head whose turn it is, 0 to 2; it selects Ske1 to Ske3, the matching flower
    /// collider and the child transform.
    /// </summary>
    public int Id;
    public int Healthbossflow, MaxHealthbossflow;
    public GameObject BossDieEffect;
    // Use this for initialization
   public int Lv;
   /// <summary>
   /// Indexed 0 to 2 when all heads change at once, so it needs three entries.
   /// </summary>
   public List<Spine.Unity.SkeletonAnimation> LstSke;

   public Material material;
    public bool IsAtk;
    void Start()
    {
        Lv = PlayerPrefs.GetInt("level",1);
        Healthbossflow = MaxHealthbossflow;
        Id = 0;
        material.shader = S2;
        for (int i = 0; i < 3; i++)
        {
            // Each of the first three children must hold a BossFlowerChild on itself or below;
            // that head's hit reports go to OnFight here.
            transform.GetChild(i).GetComponentInChildren<BossFlowerChild>().OnFight = () => { OnFight(); };
        }
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        // The first entry by an "Active"-tagged collider starts the attack loop, which then
        // restarts itself; IsAtk keeps later entries from starting another.
        if (collision.tag == "Active" && !IsAtk)
        {
            IsAtk = true;
            StartCoroutine(BossFlowerAttack());
        }
    }

    void ABCD(int x, string s)
    {
        
    }

    void OnFight()
    {
        // Once health is gone the death sequence runs, and later hits change nothing.
        if (Healthbossflow <= 0)
        {
            return;
        }
        StartCoroutine(DoimauGameObj());
        Healthbossflow -= 10;
        // Runs only when health lands exactly on half. With a maximum of 100, the fifth hit (60 →
        // 50) switches all three heads to a random B or C stand.
        if (Healthbossflow == MaxHealthbossflow/2 && Healthbossflow > 0)
        {
            for (int i = 0; i < 3; i++)
            {
                int b = UnityEngine.Random.Range(0, 2);
                if (b == 0)
                {
                    AnimStandB(LstSke[i]);
                }
                else if (b == 1)
                {
                    AnimStandC(LstSke[i]);
                }
            }
        }
        else if (Healthbossflow <= 0)
        {
            // Stopping all coroutines ends the attack loop and any flash, and S2 restores the
            // resting look before the death sequence.
            StopAllCoroutines();
            material.shader = S2;
            StartCoroutine(BossDieFlow());
        }
    }

    /// <summary>
    /// Swaps shaders every 0.1 s in the order S1 (white), S2, S1, S2, S1, then settles on S2, about
    /// 0.5 s in total.
    /// </summary>
    IEnumerator DoimauGameObj()
    {
        var check = false;
        var count = 5;
        while (true)
        {
            if (count <= 0)
            {
                material.shader = S2;
                break;
            }
            if (check)
            {
                material.shader = S2;
            }
            else
            {
                material.shader = S1;
                material.color = Color.white;
            }
            check = !check;
            count--;
            yield return new WaitForSeconds(.1f);
        }
    }

    /// <summary>
    /// Death sequence of about 4.6 s. Each head gets a random B or C die animation, and the three
    /// flower sprites rise 2 units over 1 s. Five death effects appear 0.4 s apart around the
    /// centre, then after 2 s rewards, score and level are saved, and after another 1 s Map loads.
    /// </summary>
    IEnumerator BossDieFlow()
    {   
        for (int i = 0; i < 3; i++)
        {
            int b = UnityEngine.Random.RandomRange(0, 2);
            if (b == 0)
            {
                AnimDieB(LstSke[i]);
            }
            else if (b == 1)
            {
                AnimDieC(LstSke[i]);
            }
        }
        
        PlayerControl.Instance.isPlaying = false;
        // Only the head whose turn it was has its pending Bullet cancelled.
        transform.GetChild(Id).GetComponent<BossFlowerChild>().Die();
        Flower1S.transform.DOMove(Flower1S.transform.position + new Vector3(0, 2), 1f);
        Flower2S.transform.DOMove(Flower2S.transform.position + new Vector3(0, 2), 1f);
        Flower3S.transform.DOMove(Flower3S.transform.position + new Vector3(0, 2), 1f);
        Instantiate(BossDieEffect, transform.position, transform.rotation);
        yield return new WaitForSeconds(0.4f);
        Instantiate(BossDieEffect, transform.position + new Vector3(-0.5f, 0.2f, 0), transform.rotation);
        yield return new WaitForSeconds(0.4f);
        Instantiate(BossDieEffect, transform.position + new Vector3(0.5f, -0.2f, 0), transform.rotation);
        yield return new WaitForSeconds(0.4f);
        Instantiate(BossDieEffect, transform.position + new Vector3(0.5f, 0.2f, 0), transform.rotation);
        yield return new WaitForSeconds(0.4f);
        Instantiate(BossDieEffect, transform.position + new Vector3(-0.5f, -0.2f, 0), transform.rotation);
        yield return new WaitForSeconds(2f);
        
        // Same reward rules as the other boss: haveWepon wins over haveBoomerang, and IDs 1 to 3
        // each bump their own counter.
        if (PlayerControl.Instance.haveWepon)
        {
            PlayerPrefs.SetInt("NumRiu", PlayerPrefs.GetInt("NumRiu") + 1);
        }
        else if (PlayerControl.Instance.haveBoomerang)
        {
            PlayerPrefs.SetInt("NumBoomerang", PlayerPrefs.GetInt("NumBoomerang") + 1);
        }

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

        PlayerPrefs.SetInt("level", Lv + 1);
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("Map");

    }


    /// <summary>
    /// One turn of 5 s for head Id: stand, wait 3 s, attack, wait 1 s, stand, wait 1 s, then pass
    /// the turn 0→1→2→0 and restart. All three heads take 15 s.
    /// </summary>
    IEnumerator BossFlowerAttack()
    {
        // n is 0 or 1 because the upper bound is exclusive. It is drawn once per turn, so the
        // stand, attack and return pose all use the same B or C variant.
        int n = UnityEngine.Random.Range(0, 2);
        // Health above half and up to the maximum uses variant A, and half down to 1 uses B or C.
        // Outside both bands no animation changes.
        if (Healthbossflow <= MaxHealthbossflow && Healthbossflow > MaxHealthbossflow / 2)
        {
            if (Id == 0)
            {
                AnimStandA(Ske1);
            }
            else if (Id == 1)
            {
                AnimStandA(Ske2);
            }
            else if (Id == 2)
            {
                AnimStandA(Ske3);
            }
        }
        else if (Healthbossflow <= MaxHealthbossflow / 2 && Healthbossflow > 0)
        {
            if (Id == 0)
            {
                if (n == 0)
                {
                    AnimStandB(Ske1);
                }
                else if (n == 1)
                {
                    AnimStandC(Ske1);
                }
            }
            else if (Id == 1)
            {
                if (n == 0)
                {
                    AnimStandB(Ske2);
                }
                else if (n == 1)
                {
                    AnimStandC(Ske2);
                }
            }
            else if (Id == 2)
            {
                if (n == 0)
                {
                    AnimStandB(Ske3);
                }
                else if (n == 1)
                {
                    AnimStandC(Ske3);
                }
            }
        }

        yield return new WaitForSeconds(3);
        // The Flower1S collider is enabled on every turn; in the A band the current head's
        // collider is enabled as well.
        Flower1S.GetComponent<CircleCollider2D>().enabled = true;
        if (Healthbossflow <= MaxHealthbossflow && Healthbossflow > MaxHealthbossflow / 2)
        {
            if (Id == 0)
            {
                Flower1S.GetComponent<CircleCollider2D>().enabled = true;
                AnimAtkA(Ske1);
            }
            else if (Id == 1)
            {
                Flower2S.GetComponent<CircleCollider2D>().enabled = true;
                AnimAtkA(Ske2);
            }
            else if (Id == 2)
            {
                Flower3S.GetComponent<CircleCollider2D>().enabled = true;
                AnimAtkA(Ske3);
            }
        }
        else if (Healthbossflow <= MaxHealthbossflow / 2 && Healthbossflow > 0)
        {
            if (Id == 0)
            {
                if (n == 0)
                {
                    AnimAtkB(Ske1);
                }
                else if (n == 1)
                {
                    AnimAtkC(Ske1);
                }
            }
            else if (Id == 1)
            {
                if (n == 0)
                {
                    AnimAtkB(Ske2);
                }
                else if (n == 1)
                {
                    AnimAtkC(Ske2);
                }
            }
            else if (Id == 2)
            {
                if (n == 0)
                {
                    AnimAtkB(Ske3);
                }
                else if (n == 1)
                {
                    AnimAtkC(Ske3);
                }
            }
        }

        yield return new WaitForSeconds(1);
        if (Healthbossflow <= MaxHealthbossflow && Healthbossflow > MaxHealthbossflow / 2)
        {
            if (Id == 0)
            {
                AnimStandA(Ske1);
            }
            else if (Id == 1)
            {
                AnimStandA(Ske2);
            }
            else if (Id == 2)
            {
                AnimStandA(Ske3);
            }
        }
        else if (Healthbossflow <= MaxHealthbossflow / 2 && Healthbossflow > 0)
        {
            if (Id == 0)
            {
                if (n == 0)
                {
                    AnimStandB(Ske1);
                }
                else if (n == 1)
                {
                    AnimStandC(Ske1);
                }
            }
            else if (Id == 1)
            {
                if (n == 0)
                {
                    AnimStandB(Ske2);
                }
                else if (n == 1)
                {
                    AnimStandC(Ske2);
                }
            }
            else if (Id == 2)
            {
                if (n == 0)
                {
                    AnimStandB(Ske3);
                }
                else if (n == 1)
                {
                    AnimStandC(Ske3);
                }
            }
        }

        yield return new WaitForSeconds(1);
        if (Id == 0)
        {
            Id = 1;
        }
        else if (Id == 1)
        {
            Id = 2;
        }
        else if (Id == 2)
        {
            Id = 0;
        }

        StartCoroutine(BossFlowerAttack());
    }


    /// <summary>
    /// Stand poses loop, while attack and die animations play once.
    /// </summary>
    public void AnimStandA(Spine.Unity.SkeletonAnimation ske)
    {
        ske.loop = true;
        ske.AnimationName = "Stand-a";
    }

    public void AnimStandB(Spine.Unity.SkeletonAnimation ske)
    {
        ske.loop = true;
        ske.AnimationName = "Stand-b";
    }

    public void AnimStandC(Spine.Unity.SkeletonAnimation ske)
    {
        ske.loop = true;
        ske.AnimationName = "Stand-c";
    }

    /// <summary>
    /// Only the A attack shoots: 0.4 s after it starts, FireBull makes the current head's child
    /// spawn a bullet. B and C attacks only animate.
    /// </summary>
    public void AnimAtkA(Spine.Unity.SkeletonAnimation ske)
    {
        ske.loop = false;
        ske.AnimationName = "Attack-a";
        Invoke("FireBull",0.4f);
    }
    /// <summary>
    /// Id is read when the invoke fires, and the turn advances only 2 s after the attack, so it
    /// still names the attacking head. That child must hold BossFlowerChild directly.
    /// </summary>
    public void FireBull()
    {
        transform.GetChild(Id).GetComponent<BossFlowerChild>().Fire();
    }
    public void AnimAtkB(Spine.Unity.SkeletonAnimation ske)
    {
        ske.loop = false;
        ske.AnimationName = "Attack-b";
    }
    public void AnimAtkC(Spine.Unity.SkeletonAnimation ske)
    {
        ske.loop = false;
        ske.AnimationName = "Attack-c";
    }

    public void AnimDieA(Spine.Unity.SkeletonAnimation ske)
    {
        ske.loop = false;
        ske.AnimationName = "Die-a";
    }
    public void AnimDieB(Spine.Unity.SkeletonAnimation ske)
    {
        ske.loop = false;
        ske.AnimationName = "Die-b";
    }
    public void AnimDieC(Spine.Unity.SkeletonAnimation ske)
    {
        ske.loop = false;
        ske.AnimationName = "Die-c";
    }
}
