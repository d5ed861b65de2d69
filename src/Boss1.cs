/*
 * Drives a boss that patrols in front of the camera and, after every five seconds of walking,
 * stops to release one of two pooled child enemies. It can only be damaged after both children are
 * out. Update calls Move while CanMove is set. Move hands off to CheckCanSpawn, which either
 * spawns through SpawnChild or just waits, and both paths resume walking after one second through
 * MoveContinue. ChildBoss1 sets Canspawn again when it dies. Hit, Die and BossDie end the fight
 * and load the Map scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Boss1 : MonoBehaviour
{
    public int Hp;
    public int MaxHp;
    public GameObject Child1;
    public GameObject Child2;
    public GameObject Child1Pre;
    public GameObject Child2Pre;
    /// <summary>
    /// Cleared when a child is released and set back to true by ChildBoss1.Die, so a later pause
    /// spawns nothing until the previous child has died.
    /// </summary>
    public bool Canspawn;
    public bool IsLeft;
    public float Speed;
    public float Timemove;
    /// <summary>
    /// 3 before any child is released, 2 after the first, 1 after the second; only at 1 does
    /// CheckBull apply damage and Move widen the patrol.
    /// </summary>
    public int Status;
    public bool CanMove;
    public Transform PosChild1;
    public Transform PosChild2;
    public LayerMask LayerLimit;
    public Spine.Unity.SkeletonAnimation Ske;
    public LayerMask LayerBullPlay;
    public bool IsHit;
    public bool IsDie;
    public Rigidbody2D Rigd;
    /// <summary>
    /// Resets every fight field and the skin, so a re-enabled boss restarts at Status 3 with full
    /// Hp.
    /// </summary>
    private void OnEnable()
    {
        StopAllCoroutines();
        Status = 3;
        Canspawn = true;
        IsLeft = true;
        Timemove = 0;
        CanMove = true;
        IsHit = false;
        IsDie = false;
        Ske.loop = true;
        Ske.Skeleton.SetColor(Color.white);
        Ske.initialSkinName = "skin1";
        Ske.Initialize(true);
        AnimMove();
        gameObject.tag = "boss";
        Hp = MaxHp;
    }
    /// <summary>
    /// Started repeatedly by ChildBoss1.Die after the last child dies; the Move invoked 0.6 s later
    /// restores the Move animation.
    /// </summary>
    public void Jump()
    {
        Rigd.AddForce(new Vector2(0, 300));
        Ske.loop = false;
        Ske.AnimationName = "Jump";
        Invoke("Move", 0.6f);
    }
    void Update()
    {
        if (IsHit)
        {
            return;
        }
        if (IsDie)
        {
            return;
        }
        if (CanMove) Move();
        CheckBull();
    }
    public void Move()
    {
        AnimMove();
        // While children remain, the boss bounces between the camera's x and five units right of
        // it; at Status 1 the range is five units either side. Example: with the camera at 10, a
        // boss at 9.8 sets IsLeft false and walks right.
        if (Status > 1)
        {
            if (transform.position.x < Camera.main.transform.position.x)
            {
                IsLeft = false;
            }
            else if (transform.position.x > Camera.main.transform.position.x + 5)
            {
                IsLeft = true;
            }
        }
        else
        {
            if (transform.position.x < Camera.main.transform.position.x - 5)
            {
                IsLeft = false;
            }
            else if (transform.position.x > Camera.main.transform.position.x + 5)
            {
                IsLeft = true;
            }
        }
        // Timemove sums walking time; past 5 seconds walking stops until MoveContinue zeroes it.
        if (Timemove < 5f)
        {
            Timemove += Time.deltaTime;
            if (IsLeft == true)
            {
                transform.Translate(Vector2.left * Time.deltaTime * Speed);
            }
            else
            {
                transform.Translate(Vector2.right * Time.deltaTime * Speed);
            }
        }
        else
        {
            CanMove = false;
            CheckCanSpawn();
        }
    }
    public void CheckCanSpawn()
    {
        AnimStand();
        if (Canspawn)
        {
            Canspawn = false;
            SpawnChild();
        }
        else
        {
            Invoke("MoveContinue", 1f);
        }
    }
    public void MoveContinue()
    {
        CanMove = true;
        Timemove = 0;
        AnimMove();
    }
    public void SpawnChild()
    {
        // Status 3 swaps the attached Child1 for pooled object 0 at PosChild1, and Status 2 does
        // the same with Child2 and object 1. At Status 1 nothing spawns and walking just resumes.
        if (Status == 3)
        {
            Child1.SetActive(false);
            Status--;
            var obj = PoolManager.Instance.GetObj(0, PosChild1.position);
            obj.GetComponent<ChildBoss1>().Parent = this;
        }
        else if (Status == 2)
        {
            Child2.SetActive(false);
            Status--;
            var obj = PoolManager.Instance.GetObj(1, PosChild2.position);
            obj.GetComponent<ChildBoss1>().Parent = this;
        }
        Invoke("MoveContinue", 1f);
    }

    public void AnimMove()
    {
        Ske.loop = true;
        Ske.AnimationName = "Move";
    }
    public void AnimStand()
    {
        Ske.loop = true;
        Ske.AnimationName = "Stand";
    }
    public void AnimHit()
    {
        Ske.loop = false;
        Ske.AnimationName = "Hit";
    }
    public void AnimDie()
    {
        Ske.loop = false;
        Ske.AnimationName = "Die-skin2";
    }
    IEnumerator Hit()
    {
        IsHit = true;
        // Hp is already decremented, so with MaxHp 20 the skin changes on the tenth hit, when Hp
        // reaches 10.
        if (Hp == MaxHp / 2)
        {
            Ske.initialSkinName = "skin2";
            Ske.Initialize(true);
        }
        AnimHit();
        // Update skips CheckBull while IsHit is set, so hits land at most once per 0.1 s.
        yield return new WaitForSeconds(0.1f);
        IsHit = false;
        if (Hp <= 0)
        {
            Die();
            yield break;
        }
        AnimMove();
    }
    public void CheckBull()
    {
        if (Status == 1)
        {
            RaycastHit2D _hit = Physics2D.CircleCast(transform.position, 1, Vector2.zero, 1, LayerBullPlay);
            if (_hit.collider != null)
            {
                if (_hit.collider.tag == "boomerangPlayer" || _hit.collider.tag == "playerwepon")
                {
                    if (Hp > 0)
                    {
                        Hp--;
                        StartCoroutine(Hit());
                    }
                }
            }
        }
    }
    public void Die()
    {
        IsDie = true;
        AnimDie();
        gameObject.tag = "NotCol";
        Ske.Skeleton.SetColor(Color.white);
        StopCoroutine(BossDie());
        StartCoroutine(BossDie());
        StopCoroutine(Nhapnhay());
        StartCoroutine(Nhapnhay());
    }
    IEnumerator Nhapnhay()
    {
        // Ten clear and white cycles of 0.2 s each blink for 2 seconds, then leave the boss
        // invisible.
        for (int i = 0; i < 10; i++)
        {
            Ske.Skeleton.SetColor(Color.clear);
            yield return new WaitForSeconds(0.1f);
            Ske.Skeleton.SetColor(Color.white);
            yield return new WaitForSeconds(0.1f);
        }
        Ske.Skeleton.SetColor(Color.clear);
    }
    /// <summary>
    /// Stops play and destroys every object tagged danboss. After 2 seconds it records the win in
    /// PlayerPrefs: one weapon counter, one counter chosen by player ID 1 to 3, the score, and
    /// level plus one (2 if none was stored). It loads Map one second later.
    /// </summary>
    IEnumerator BossDie()
    {
        PlayerControl.Instance.isPlaying = false;
        GameObject[] dan = GameObject.FindGameObjectsWithTag("danboss");
        for (int i = 0; i < dan.Length; i++)
        {
            Destroy(dan[i]);
        }
        yield return new WaitForSeconds(2);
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
        PlayerPrefs.SetInt("score", UiManager.Instance.Score);
        PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level", 1) + 1);
        yield return new WaitForSeconds(1);
        StopAllCoroutines();
        SceneManager.LoadScene("Map");
    }
}
